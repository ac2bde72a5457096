#!/usr/bin/env bash
# Builds everything in the solution and runs the tests under Mono; exits non-zero when either fails.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build FrontEnd.sln -c Release -nologo -v quiet
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
set +e
mono "$runner" tests/bin/Release/net48/Tests.dll -noshadow | tee /tmp/xunit-$$.log
status=${PIPESTATUS[0]}
set -e
# The plain closing line: N passed, N failed.
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' /tmp/xunit-$$.log |
    awk '{ printf "%d passed, %d failed, %d skipped\n", $1 - $2 - $3 - $4, $2 + $3, $4 }'
rm -f /tmp/xunit-$$.log
exit "$status"
