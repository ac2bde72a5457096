/*
 * Clears the selection of a selectable panel on each update by setting its SelectedIndex to -1.
 */
using System.Windows;

using Talretec.Controls;
using Talretec.Controls.Widgets;

using Hcl.Define;
using Hcl.Business;

using TalretecGeneralModule = Talretec.General;
using TalretecCommonModule = Talretec.Common;

using Talretec.Base.Native;
using Talretec.Base.Logging;
using Talretec.Base.Function;

using Talretec.Office.Controls;
using Talretec.Office.Controls.Widgets;
using Talretec.Office.Native.Printing;
using Talretec.Office.Util;

using Hcl.Dlg.Dialog;
using Talretec.Foundation.UI.Dialog;

using HclEngineWrapperModule = Hcl.EngineWrapper;

using TalretecPerfDataModule = Talretec.PerfData;
using TalretecHelpModule = Talretec.Help;

namespace Hcl.Updater.Format
{
    class ConditionFormatGradationListUpdater : HclUpdater
    {
        protected override void OnUpdate(Talretec.Controls.Widgets.Widget widget, int flag)
        {
            // A widget that is not ISelectEditable is left as it is; passing this test ensures the
            // as-cast below cannot yield null.
            if (widget is ISelectEditable == false)
            {
                return;
            }
            ISelectEditable pPanel = widget as ISelectEditable;
            // Applied on every update regardless of the current format, so no index survives from
            // one update to the next.
            pPanel.SelectedIndex = -1;
        }
    }
}
