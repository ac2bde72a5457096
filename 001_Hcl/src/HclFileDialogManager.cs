/*
 * Shows the standard WPF open and save file dialogs for a frame and turns their result into paths,
 * a filter index and read-only flags. OnPopupDialog picks the filter from the dialog type,
 * delegates to GetOpenFilename and packs the outcome into an HclFileDialogInfo. Both getters share
 * ShowDialog, which sets the title and parents the dialog to the WPF window behind the given
 * handle. The getters write their ref outputs only on success and leave them untouched on cancel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Interop;
using Microsoft.Win32;

namespace Hcl
{
    /// <summary>
    /// The spreadsheet's file dialogs: open (also for a recent file and for PDF conversion) and
    /// save as, owned by the frame's window.
    /// </summary>
    internal class HclFileDialogManager
    {
        /// <summary>
        /// Filters are description|pattern pairs, so FilterIndex 1 selects the spreadsheet pair and
        /// 2 the all-files pair.
        /// </summary>
        private const string OpenFilter = "Spreadsheets (*.cell;*.xlsx;*.xls;*.csv)|*.cell;*.xlsx;*.xls;*.csv|All files (*.*)|*.*";
        private const string PdfFilter = "PDF (*.pdf)|*.pdf";
        /// <summary>The open attribute of a file opened read-only.</summary>
        private const uint OpenReadOnly = 0x40;
        private static readonly HclFileDialogManager instance = new HclFileDialogManager();

        /// <summary>
        /// Only PDF_CONVERT changes anything in OnPopupDialog, by switching to the PDF filter; OPEN
        /// and RECENT_FILE both use the spreadsheet filter.
        /// </summary>
        public enum Type
        {
            OPEN,
            RECENT_FILE,
            PDF_CONVERT,
        }

        public static HclFileDialogManager Instance
        {
            get { return instance; }
        }

        /// <summary>Shows the dialog of this type; false when it is cancelled.</summary>
        public bool OnPopupDialog(ref HclFileDialogInfo info, HclAppModule.HclMarker marker, IntPtr owner, Type type, int filterIndex, string title, bool allowMultiSelect)
        {
            List<string> paths = null;
            uint openAttr = 0;
            // FileDialog.FilterIndex is one-based, so a zero-based filterIndex of 0 becomes 1 and
            // selects the first filter pair.
            if (!GetOpenFilename(ref paths, ref openAttr, marker, owner, type == Type.PDF_CONVERT ? PdfFilter : OpenFilter, filterIndex + 1, title, allowMultiSelect))
            {
                return false;
            }
            // CopyOpenChecked is not set here and stays false.
            info = new HclFileDialogInfo { ReadOnlyChecked = (openAttr & OpenReadOnly) != 0, FileNames = paths };
            return true;
        }

        public static bool GetOpenFilename(ref List<string> pathList, ref uint openAttr, HclAppModule.HclMarker marker, IntPtr owner, string fileFilter, int filterIndex, string dialogTitle, bool allowMultiSelect)
        {
            OpenFileDialog dialog = new OpenFileDialog { Filter = string.IsNullOrEmpty(fileFilter) ? OpenFilter : fileFilter, FilterIndex = filterIndex, Multiselect = allowMultiSelect, ShowReadOnly = true };
            if (!ShowDialog(dialog, owner, dialogTitle))
            {
                return false;
            }
            pathList = new List<string>(dialog.FileNames);
            if (dialog.ReadOnlyChecked)
            {
                // The OR keeps any bits the caller already set in openAttr; OnPopupDialog starts
                // it at zero.
                openAttr |= OpenReadOnly;
            }
            return true;
        }

        public static bool GetSaveAsFilename(ref string path, ref uint saveAttr, ref int filterIndex, HclAppModule.HclMarker marker, IntPtr owner, string initialFileName, string fileFilter, string dialogTitle)
        {
            SaveFileDialog dialog = new SaveFileDialog { Filter = string.IsNullOrEmpty(fileFilter) ? OpenFilter : fileFilter, FilterIndex = filterIndex, FileName = initialFileName ?? string.Empty };
            if (!ShowDialog(dialog, owner, dialogTitle))
            {
                return false;
            }
            path = dialog.FileName;
            // Unlike OnPopupDialog, this method passes the index to the dialog unchanged, and it
            // comes back as the dialog's one-based index of the filter left selected.
            filterIndex = dialog.FilterIndex;
            return true;
        }

        /// <summary>Shows the dialog with this title (none keeps the dialog's own) over the owner's window; false when it is cancelled.</summary>
        private static bool ShowDialog(FileDialog dialog, IntPtr owner, string title)
        {
            if (!string.IsNullOrEmpty(title))
            {
                dialog.Title = title;
            }
            System.Windows.Window ownerWindow = owner == IntPtr.Zero ? null : HwndSource.FromHwnd(owner).RootVisual as System.Windows.Window;
            // ShowDialog returns a nullable bool, and comparing it with true turns both cancel and
            // null into false.
            return (ownerWindow == null ? dialog.ShowDialog() : dialog.ShowDialog(ownerWindow)) == true;
        }

        public class HclFileDialogInfo
        {
            public bool ReadOnlyChecked { get; set; }

            public bool CopyOpenChecked { get; set; }

            public IEnumerable<string> FileNames { get; set; }
        }
    }
}
