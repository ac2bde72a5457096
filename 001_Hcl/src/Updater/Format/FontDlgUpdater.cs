/*
 * Declares an empty subclass of ShowCellFormatDlgUpdater and a combo updater base from which the
 * font name and size combo updaters derive. The combo base runs HclUpdater's enable check only
 * when both sheet protection queries, with arguments 4 and 1, return false; otherwise it forces
 * the widget enabled and calls OnUpdate directly.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Talretec.Controls;
using Talretec.Controls.Widgets;

using TalretecGeneralModule = Talretec.General;
using TalretecCommonModule = Talretec.Common;

using Talretec.Base.Logging;
using Talretec.Base.Log;

using Talretec.Office.Controls;
using Talretec.Office.Controls.Widgets;
using Talretec.Office.Native.Printing;
using Talretec.Office.Util;

using HclEngineWrapperModule = Hcl.EngineWrapper;

namespace Hcl.Updater.Format
{
    class FontDlgUpdater : ShowCellFormatDlgUpdater
    {

    }
    class FontNameSizeComboUpdater : HclUpdater
    {
        protected override void CheckEnableAndUpdate(HclCommand command, Widget widget, int flag)
        {
            HclAppModule.HclDocProxy pDocProxy = HclApp.Instance.Current?.DocProxy; ;
            if (pDocProxy == null)
            {
                return;
            }
            if (pDocProxy.GetEnableSheetProtection(4) == false && pDocProxy.GetEnableSheetProtection(1) == false)
            {
                base.CheckEnableAndUpdate(command, widget, flag);
            }
            else
            {
                // In this branch the base enable check is bypassed entirely.
                widget.IsEnabled = true;
                OnUpdate(widget, flag);
            }
        }
    }

}
