/*
 * Declares an updater with no members of its own, so all its behavior comes from HclUpdater.
 */
using HclEngineWrapper;

using Talretec.Controls;
using Talretec.Controls.Widgets;

namespace Hcl.Updater.Data
{
	class PivotSelectLabelsAndValuesUpdater : HclUpdater
	{
	}
}
