/*
 * Base for colour pickers: each update fills the picker's recent colours from the recent manager,
 * then sets its current colour from GetColorInfo. GetColorInfo reads the colour either by action
 * id through the UI helper or from a parameter set chosen by the constructor, and returns null
 * when there is no frame or helper.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Talretec.Controls.Widgets;

using Hcl.Define;

using Talretec.Office.Util;

using HclDefineModule = Hcl.Define;


namespace Hcl.Updater
{
    abstract class HclColorPickerUpdater : HclUpdater
    {
        /// <summary>
        /// Null selects the action id path; it is set only by the constructors.
        /// </summary>
        HclAppModule.ParameterType? ParamType { get; set; }

        public HclColorPickerUpdater()
            : base()
        {
            ParamType = null;
        }
        public HclColorPickerUpdater(HclAppModule.ParameterType paramType)
            : base()
        {
            ParamType = paramType;
        }

        virtual protected Talretec.Controls.Widgets.ColorInfo GetColorInfo()
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
            {
                return null;
            }

            HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
            {
                return null;
            }

            // With no parameter type, or text colour with no range selected, the colour is read by
            // action id; otherwise the parameter set gives the colour.
            if (ParamType == null ||
                (frame.DocProxy.IsRangeSelected() == false && ParamType == HclAppModule.ParameterType.CF_TEXT))
            {
                uint color = 0;
                if (uiHelper.GetColorRef(ActionId, ref color) == true)
                {
                    // These two values are treated as no colour, so the picker gets null as its
                    // current colour.
                    if (color == 0xdfffffff || color == 0xffffffff)
                    {
                        return null;
                    }
                }
                // Also reached when GetColorRef returns false; color is then converted as it
                // stands, which is 0 unless the call wrote it.
                return new ColorInfo(HclUtil.IntToColor(color), null, null);
            }
            else
            {
                // The set is passed straight to ParameterSetUtil.ToColorInfo, with -1, -1 given as
                // the remaining arguments.
                var set = uiHelper.GetParameterSet(ParamType.Value, -1, -1);
                return ParameterSetUtil.ToColorInfo(set);
            }
        }

        override protected void OnUpdate(Talretec.Controls.Widgets.Widget widget, int flag)
        {
            if (widget == null)
            {
                return;
            }

            Talretec.Controls.Widgets.ColorPicker pPanel = widget as Talretec.Controls.Widgets.ColorPicker;
            if (pPanel == null)
            {
                return;
            }

            pPanel.RecentColors = ((OfficeRecentManager)HclApp.RecentManager).GetColors(HclApp.PathManager.AppName, null);

            pPanel.CurrentColor = GetColorInfo();
        }
    }
}
