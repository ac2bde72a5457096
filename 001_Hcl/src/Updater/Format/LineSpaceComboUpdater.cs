/*
 * Shows the current line spacing in a spin combo, converting the UI helper's value into the
 * combo's base unit and ratio. It does nothing when the frame, the SpinCombo or the UI helper is
 * missing.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Talretec.Controls.Native;
using Talretec.Controls.Widgets;

using Hcl.Define;

using HclDefineModule = Hcl.Define;
using HclEngineWrapperModule = Hcl.EngineWrapper;

namespace Hcl.Updater.Format
{
    class LineSpaceComboUpdater : HclUpdater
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
            double lineSpace = uiHelper.GetCurrentLineSpacing();

            // 줄 간격 설정 값을 가져온 후 로직에 맞춰 처리한다.
            lineSpace /= 100;
            // The scaled value is treated as points: a helper value of 1600 becomes 16 points
            // before it is mapped to the combo's unit.
            lineSpace = UnitTypeConverter.ToLogical(lineSpace, UnitType.Point, comboPanel.BaseUnit, comboPanel.Ratio);
            comboPanel.Cur = lineSpace;
        }
    }
}
