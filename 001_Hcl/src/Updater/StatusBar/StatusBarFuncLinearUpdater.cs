/*
 * Passes an update on to a status-bar panel: after the base update, if the widget is a Linear
 * panel, each child is updated with the same flag.
 */
using Hcl.Define;
using Hcl.Status;
using Talretec.Controls;
using Talretec.Controls.Panels;
using Talretec.Controls.Widgets;
using Talretec.Foundation.Owm;

namespace Hcl.Updater.StatusBar
{
    class StatusBarFuncLinearUpdater : HclUpdater
    {
        protected override void OnUpdate(Widget widget, int flag)
        {
            base.OnUpdate(widget, flag);
            Linear linearWidget = widget as Linear;

            if (linearWidget == null)
            {
                return;
            }
            foreach (Widget child in linearWidget.Children)
            {
                child.Update(flag);
            }
        }
    }
}
