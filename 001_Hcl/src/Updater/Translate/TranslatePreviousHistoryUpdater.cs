using Hcl.Define;
using Hcl.Status;
using Hnc.Controls;
using Hnc.Controls.Shapes;
using Hnc.Controls.Widgets;
using Hnc.Foundation.Owm;
using Hnc.Office.UI;
using System.Windows;
using Hnc.Controls.WordUI;
using HncOfficeModule;

namespace Hcl.Updater.Translate
{
    /// <summary>
    /// Enabled only when the translate manager returns a previous temp path that is non-empty and
    /// names a file that still exists. Otherwise it is disabled.
    /// </summary>
    class TranslatePreviousHistoryUpdater : HclUpdater
    {
        protected override bool OnIsEnabled()
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
            {
                return false;
            }
            if (frame.LayoutManager == null)
            {
                return false;
            }

            string prevFilePath = frame.FrameProxy.GetTranslateManager().GetPreviousTempPath();
            if (!string.IsNullOrEmpty(prevFilePath) && System.IO.File.Exists(prevFilePath))
            {
                return true;
            }

            return false;
        }
    }
}
