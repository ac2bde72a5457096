/*
 * Enables a widget only when a named executable can be found, either directly in the application's
 * exe folder or as the shell's registered "open" handler for a document type. OnUpdate first scans
 * the top level of PathManager.ExeDir for ExecutableName plus ".exe"; only if that fails does it
 * ask the nested _FileAssoc helper, which calls Shlwapi's AssocQueryString, for the executable
 * associated with Assoc. Assoc and ExecutableName must be set before OnUpdate runs, since both
 * lookups read them.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

using Talretec.Controls;
using Talretec.Controls.Widgets;
using Talretec.Controls.Views;
using Talretec.Foundation.Interface;
using Talretec.Controls.Manager;

namespace Hcl.Updater.File
{
	/// <summary>
	/// 해당 파일을 실행하는 동일 실행파일이 존재하는지 체크
	/// </summary>
	internal abstract class TypeDocumentBaseUpdater : HclFileUpdater
	{
		/// <summary>
		/// Association key handed to AssocQueryString, such as a file extension.
		/// </summary>
		protected string Assoc
		{
			get; set;
		}
		/// <summary>
		/// Executable file name without ".exe", matched ignoring case.
		/// </summary>
		protected string ExecutableName
		{
			get; set;
		}

		override protected void OnUpdate(Widget widget, int flag)
		{
			bool exist = false;
			// ExeDir is concatenated as is, so it needs a trailing separator: ExeDir "C:\App\"
			// with ExecutableName "Tool" gives "c:\app\tool.exe".
			var exePath = (PathManager.ExeDir + ExecutableName + @".exe").ToLower();

			// EnumerateFiles returns paths that start with the given directory, so the lowercased
			// full path can be compared with exePath directly.
			foreach (string str in Directory.EnumerateFiles(PathManager.ExeDir, "*.exe", SearchOption.TopDirectoryOnly))
			{
				if (str.ToLower().Equals(exePath))
				{
					exist = true;
					break;
				}
			}

			// Fallback: the associated executable counts only if the path is non-empty, the file
			// exists and its name without extension equals ExecutableName ignoring case.
			if (!exist)
			{
				var path = _FileAssoc.Get(Assoc);
				if (!string.IsNullOrEmpty(path) && System.IO.File.Exists(path) && 
					Path.GetFileNameWithoutExtension(path).ToLower().Equals(ExecutableName.ToLower()))
					exist = true;
			}
			// Both outcomes assign IsEnabled, so the widget follows the current state on every
			// update.
			if (exist)
				widget.IsEnabled = true;
			else
				widget.IsEnabled = false;
		}

		/// <summary>
		/// Wraps Shlwapi AssocQueryString to read the executable the shell uses for the "open" verb
		/// of an association.
		/// </summary>
		private class _FileAssoc
		{
			//문서 파일과 연결된 실행파일을 가져옴
			[DllImport("Shlwapi.dll", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
			private static extern uint AssocQueryString(AssocF flags, AssocStr str, string pszAssoc, string pszExtra, [Out] System.Text.StringBuilder sOut, [In, Out] ref uint nOut);

			/// <summary>
			/// Uses the two-call pattern: a first call with a null buffer reports the needed length
			/// in nLength, and a second call fills a StringBuilder of that capacity. Return codes
			/// are ignored, so if no length is reported the builder stays empty and an empty string
			/// is returned, which OnUpdate treats as not found.
			/// </summary>
			public static string Get(string pszAssoc)
			{
				uint nLength = 0;
				AssocQueryString(AssocF.Init_NoRemapCLSID, AssocStr.Executable, pszAssoc, "open", null, ref nLength);
				var sbOut = new System.Text.StringBuilder((int)nLength);
				AssocQueryString(AssocF.Init_NoRemapCLSID, AssocStr.Executable, pszAssoc, "open", sbOut, ref nLength);
				var ret = sbOut.ToString();
				return ret;
			}

			/// <summary>
			/// Flag values passed as ASSOCF; Init_ByExeName and Open_ByExeName share 0x2, and only
			/// Init_NoRemapCLSID is used here.
			/// </summary>
			[Flags]
			public enum AssocF
			{
				Init_NoRemapCLSID = 0x1,
				Init_ByExeName = 0x2,
				Open_ByExeName = 0x2,
				Init_DefaultToStar = 0x4,
				Init_DefaultToFolder = 0x8,
				NoUserSettings = 0x10,
				NoTruncate = 0x20,
				Verify = 0x40,
				RemapRunDll = 0x80,
				NoFixUps = 0x100,
				IgnoreBaseClass = 0x200
			}

			/// <summary>
			/// Values passed as ASSOCSTR; numbering starts at 1, so Executable is 2 by implicit
			/// increment.
			/// </summary>
			public enum AssocStr
			{
				Command = 1,
				Executable,
				FriendlyDocName,
				FriendlyAppName,
				NoOpen,
				ShellNewValue,
				DDECommand,
				DDEIfExec,
				DDEApplication,
				DDETopic
			}
		}
	}
}
