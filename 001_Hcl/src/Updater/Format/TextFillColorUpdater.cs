/*
 * Passes property id 100 to the colour button base, but disables the widget while the UI helper
 * reports a selected chart form, unless the widget's id is IDS_TextFillColor.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Talretec.Controls.Widgets;

using Hcl.Define;

using HclDefineModule = Hcl.Define;
using HclEngineWrapperModule = Hcl.EngineWrapper;


namespace Hcl.Updater.Format
{
    class TextFillColorUpdater : HclColorButtonUpdater
    {
        public TextFillColorUpdater() : base(100) { }
        protected override void OnUpdate(Widget widget, int flag)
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

            // 그래프를 선택한 경우
            if(uiHelper.GetSelectedChartForm() != -1 && widget.Id != "IDS_TextFillColor")
            {
                widget.IsEnabled = false;
            }
            else
            {
                // Runs the base colour update, which reads property 100, when no chart form is
                // selected or the widget is IDS_TextFillColor.
                base.OnUpdate(widget, flag);
            }
        }
    }
}
