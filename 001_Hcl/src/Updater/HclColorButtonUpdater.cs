/*
 * Base for colour buttons whose colour is kept in an application property. Each update reads the
 * property named by the constructor's id as an RGB integer, converts it with HclUtil.IntToColor
 * and assigns a new ColorInfo to the button. Widgets that are not ColorButtons are ignored.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Controls.Primitives;

using Talretec.Controls.Widgets;

using Hcl.Define;

using HclDefineModule = Hcl.Define;
using HclEngineWrapperModule = Hcl.EngineWrapper;


namespace Hcl.Updater
{
    abstract class HclColorButtonUpdater : HclUpdater
    {
        private uint propertyId;

        public HclColorButtonUpdater(uint propertyId)
        {
            this.propertyId = propertyId;
        }

        protected override void OnUpdate(Talretec.Controls.Widgets.Widget widget, int flag)
        {
            if (widget == null)
            {
                return;
            }

            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
            {
                return;
            }

            // Checked only for presence: without a current frame and UI helper, the button keeps
            // its old colour.
            HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
            {
                return;
            }

            ColorButton pPanel = null;
            if (widget is ColorButton)
            {
                pPanel = widget as ColorButton;
            }
            if (pPanel == null)
            {
                return;
            }

            // Starts at 0, and that is the value converted if GetProperty leaves it unchanged.
            uint lRGB = 0;
            HclApp.Instance.AppProperty.GetProperty(propertyId, ref lRGB);
            System.Windows.Media.Color pColor = HclUtil.IntToColor(lRGB);
            Talretec.Controls.Widgets.ColorInfo pColorInfo = new Talretec.Controls.Widgets.ColorInfo(pColor, null, null);
            pPanel.ColorInfo = pColorInfo;
        }
    }
}
