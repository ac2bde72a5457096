/*
 * Enables opening for editing only when the shell associates ".cell" with some other executable
 * that is not a viewer.
 */
using System;
using System.Linq;

using Talretec.Office.Util;
using Talretec.Controls.Native;

namespace Hcl.Updater.File
{
	class OpenToEditModeUpdater : HclFileUpdater
	{
		protected override bool OnIsEnabled()
		{
			if (base.OnIsEnabled() == false)
				return false;

			// Asks the shell for the executable registered to open ".cell" files; with no
			// association the result is empty and the command is disabled.
			var assoc = OfficeUtil.AssocQueryString(ASSOCF.Init_NoRemapCLSID, ASSOCSTR.Executable, ".cell", "open");
			if (string.IsNullOrWhiteSpace(assoc))
				return false;

			// Compares lowercased file names without extension, so "C:\X\Foo.EXE" and an AppName
			// of "foo" match.
			var assocName = System.IO.Path.GetFileNameWithoutExtension(assoc).ToLower();
			var appName = HclApp.PathManager.AppName.ToLower();
			if (assocName == appName)
				return false;

			// Any associated executable whose name contains "viewer" also disables the command.
			if (assocName.Contains("viewer"))
				return false;

			return true;
		}
	}
}
