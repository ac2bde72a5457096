/*
 * Collapses the widget whenever the UI helper reports a selected chart form other than -1, and
 * shows it when the value is -1. This runs from OnVisible, and with no frame or UI helper the
 * visibility is left unchanged.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Talretec.Controls.Widgets;

using HclDefineModule = Hcl.Define;
using HclEngineWrapperModule = Hcl.EngineWrapper;

namespace Hcl.Updater.Format
{
    class TextBoxZoneUpdater : HclUpdater
    {
        protected override void OnVisible(Widget widget)
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
            {
                return;
            }

            HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
            {
                return;
            }

            if (uiHelper.GetSelectedChartForm() != -1)
            {
                widget.Visibility = Talretec.Controls.AttrType.Visibility.COLLAPSED;
            }
            else
            {
                widget.Visibility = Talretec.Controls.AttrType.Visibility.VISIBLE;
            }
        }
    }
}
