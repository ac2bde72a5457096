/*
 * Enables the previous-translation history command only when a current frame with a layout manager
 * exists, its frame proxy provides a translate manager, and that manager's previous temp path
 * names a file that exists.
 */
using Hcl.Define;
using Hcl.Status;
using Talretec.Controls;
using Talretec.Controls.Shapes;
using Talretec.Controls.Widgets;
using Talretec.Foundation.Owm;
using Talretec.Office.UI;
using System.Windows;
using Talretec.Controls.WordUI;
using TalretecOfficeModule;

namespace Hcl.Updater.Translate
{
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

            HclAppModule.TranslateManager translateManager = frame.FrameProxy.GetTranslateManager();
            if (translateManager == null)
            {
                return false;
            }

            string prevFilePath = translateManager.GetPreviousTempPath();
            // A null or empty path fails before the disk is checked; File.Exists also returns
            // false when the file cannot be accessed.
            if (!string.IsNullOrEmpty(prevFilePath) && System.IO.File.Exists(prevFilePath))
            {
                return true;
            }

            return false;
        }
    }
}
