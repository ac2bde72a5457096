using Talretec.Office.Dlg;

namespace Hcl.Dialog
{
    /// <summary>The asset download dialog of the spreadsheet: the shared download dialog, for spreadsheet files.</summary>
    public class HcellContentsDownloadDlg : ContentsDownloadDlg
    {
        public HcellContentsDownloadDlg(Talretec.Controls.Engine engine)
            : base(engine, ".cell")
        {
        }
    }
}
