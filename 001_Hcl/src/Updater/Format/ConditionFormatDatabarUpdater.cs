/*
 * Resets a selectable panel to no selection each time the widget is updated, by writing -1 to its
 * SelectedIndex.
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
    class ConditionFormatDatabarUpdater : HclUpdater
    {
        protected override void OnUpdate(Talretec.Controls.Widgets.Widget widget, int flag)
        {
            // Widgets that do not implement ISelectEditable are left untouched, and this type test
            // also guarantees that the as-cast below gives a non-null panel.
            if (widget is ISelectEditable == false)
            {
                return;
            }
            ISelectEditable pPanel = widget as ISelectEditable;
            // Written on every update without consulting the document.
            pPanel.SelectedIndex = -1;
        }
    }
}
