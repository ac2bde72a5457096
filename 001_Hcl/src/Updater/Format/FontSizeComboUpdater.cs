/*
 * Shows the current font size in a spin combo, converting it from points into the combo's own base
 * unit and ratio. It does nothing unless the frame, a SpinCombo widget and the UI helper all
 * exist.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Talretec.Controls;
using Talretec.Controls.Native;
using Talretec.Controls.Widgets;

using HclEngineWrapperModule = Hcl.EngineWrapper;

namespace Hcl.Updater.Format
{
    class FontSizeComboUpdater : FontNameSizeComboUpdater
    {
        protected override void OnUpdate(Widget widget, int flag)
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
            {
                return;
            }
            SpinCombo comboPanel = widget as SpinCombo;
            if (comboPanel == null)
            {
                return;
            }

            HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
            {
                return;
            }
            // A helper value of 1050 becomes 10.5, which the conversion below treats as points.
            double height = uiHelper.GetCurrentFontSize() / 100.0;
            height = UnitTypeConverter.ToLogical(height, UnitType.Point, comboPanel.BaseUnit, comboPanel.Ratio);
            comboPanel.Cur = height;
        }
    }


}
