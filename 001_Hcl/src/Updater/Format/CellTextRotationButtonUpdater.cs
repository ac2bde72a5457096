/*
 * Enables the widget when the current document has a picture or drawing object selected, or has a
 * non-empty selection string, and disables it otherwise. With no current document proxy it returns
 * early and leaves the widget's enabled state as it was.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Talretec.Controls.Widgets;

using HclEngineWrapperModule = Hcl.EngineWrapper;

namespace Hcl.Updater.Format
{
    class CellTextRotationButtonUpdater : HclUpdater
    {
        protected override void OnUpdate(Widget widget, int flag)
        {
            HclAppModule.HclDocProxy docProxy = HclApp.Instance.Current.DocProxy;
            if (docProxy == null)
            {
                return;
            }

            if (docProxy.IsObjectSelected((int)HclAppModule.ObjectType.HCL_OBJECT_PICTURE) == true
                || docProxy.IsObjectSelected((int)HclAppModule.ObjectType.HCL_OBJECT_DRAW) == true
                || !string.IsNullOrEmpty(docProxy.GetSelection(false))
                )
            {
                widget.IsEnabled = true;
            }
            else
            {
                widget.IsEnabled = false;
            }

        }
    }
}
