/*
 * Decides the widget's visibility when it is shown: it is visible when the UI helper reports a
 * selected chart form of 2 or -1 and collapsed for any other value. With no frame or UI helper, it
 * returns and leaves visibility unchanged.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Talretec.Controls.Widgets;

using HclDefineModule = Hcl.Define;
using HclEngineWrapperModule = Hcl.EngineWrapper;

namespace Hcl.Updater.Format
{
    class SizePropertyZoneUpdater : HclUpdater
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

            int index = uiHelper.GetSelectedChartForm();
            if (index == 2 || index == -1)
            {
                widget.Visibility = Talretec.Controls.AttrType.Visibility.VISIBLE;
            }
            else
            {
                widget.Visibility = Talretec.Controls.AttrType.Visibility.COLLAPSED;
            }
        }
    }
}
