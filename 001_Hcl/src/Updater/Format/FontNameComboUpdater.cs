/*
 * Refreshes the font name combo from the UI helper. While its dropdown is closed, it shows the
 * current font and picks a type icon: index 6 when IsSafeFont accepts the name and 13 otherwise.
 * The widget is enabled at the end whenever the frame, the combo and the UI helper all exist.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Talretec.Controls.Native;
using Talretec.Controls.Widgets;

using HclEngineWrapperModule = Hcl.EngineWrapper;

using Talretec.Office.Controls.Widgets;
using Talretec.Base.Function;

namespace Hcl.Updater.Format
{
    class FontNameComboUpdater : FontNameSizeComboUpdater
    {
        const int fontImageIndex = 6;

        protected override void OnUpdate(Widget widget, int flag)
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
            {
                return;
            }

            FontNameCombo comboPanel = widget as FontNameCombo;
            if (comboPanel == null)
            {
                return;
            }

            HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
            {
                return;
            }

            // Stays empty while the dropdown is open, so the combo's text is not replaced and the
            // icon step below is skipped.
            string fontName = "";
            if (comboPanel.IsDropDownOpen == false)
            {
                fontName = uiHelper.GetCurrentFont();
                comboPanel.Text = fontName;
            }

            // TrueType 폰트인 경우 아이콘과 블릿 아이콘을 설정한다.
            if (fontName.Length > 0)
            {
                bool isTrueType = uiHelper.IsSafeFont(fontName);
                if (isTrueType)
                {
                    comboPanel.SetTypeIcon(fontImageIndex);
                }
                else
                {
                    comboPanel.SetTypeIcon(13);
                }
            }

            comboPanel.IsEnabled = true;
        }


    }
}
