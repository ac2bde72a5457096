/*
 * Fills a transparency spin, colour picker or colour button from the solid part of a brush
 * parameter set, obtained through the virtual GetParameterSet so that subclasses can switch the
 * source set. The widget kind is tested in that order, and only the first match is updated. For
 * colours, it also attaches the chart colour scheme and, when the widget is visible, passes the
 * brush set to SetRecentBrush. A missing frame, helper, brush set or solid item ends the update
 * with the widget unchanged.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Controls.Primitives;

using Talretec.Controls.Widgets;

using Talretec.Office.Util;

using HclDefineModule = Hcl.Define;
using HclEngineWrapperModule = Hcl.EngineWrapper;


namespace Hcl.Updater.Shape
{
    class SolidBrushUpdater : BrushUpdater
    {
        override protected void OnUpdate(Widget widget, int flag)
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

            HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
            {
                return;
            }

            // Comes from the overridable hook, not from the UI helper directly;
            // TextFillSolidBrushUpdater swaps in the text brush set here.
            TalretecParameterSetModule.TalretecParameterSet pChart = GetParameterSet();
            if (pChart == null)
            {
                return;
            }

            if (pChart.ItemExist((uint)HclAppModule.UIHelper.ChartSubParameterType.CHART_PARAMETER_SOLID) == false)
            {
                pChart = null;
                return;
            }

            TalretecParameterSetModule.TalretecParameterSet pSolid = pChart.GetItemSet((uint)HclAppModule.UIHelper.ChartSubParameterType.CHART_PARAMETER_SOLID);
            if (pSolid == null)
            {
                pChart = null;
                return;
            }

            // 투명도
            if (widget is INumberEditable)
            {
                // The INumberEditable test comes first, so a widget that also matched a colour
                // type would be handled as a transparency spin.
                INumberEditable pSpinPanel = widget as INumberEditable;
                if (pSpinPanel != null)
                {
                    float pPercent = 0f;
                    if (pSolid.ItemExist((uint)HclAppModule.UIHelper.ChartSubParameterType.CHART_PARAMETER_SOLID_TRANSPARENT) == true)
                    {
                        // Stored as a fraction and shown as a percentage: 0.25 becomes 25.
                        pPercent = pSolid.GetFloat((uint)HclAppModule.UIHelper.ChartSubParameterType.CHART_PARAMETER_SOLID_TRANSPARENT) * 100;
                        pSpinPanel.Value = Convert.ToDouble(pPercent);
                    }
                    else
                    {
                        // Without a transparency item, the spin's Value is not written and
                        // IsDontCare is set instead.
                        pSpinPanel.IsDontCare = true;
                    }
                }
            }
            // 텍스트 선색, 색, 블록색
            else if (widget is ColorPicker)
            {
                ColorPicker pPanel = widget as ColorPicker;

                ColorInfo pColorInfo = null;
                // When the solid set has no colour item, pColorInfo stays null and the picker's
                // current colour is set to null below.
                if (pSolid.ItemExist((uint)HclAppModule.UIHelper.ChartSubParameterType.CHART_PARAMETER_SOLID_COLOR) == true)
                {
                    TalretecParameterSetModule.TalretecParameterSet pColorSet = pSolid.GetItemSet((uint)HclAppModule.UIHelper.ChartSubParameterType.CHART_PARAMETER_SOLID_COLOR);
                    pColorInfo = ParameterSetUtil.ToColorInfo(pColorSet);
                    pColorSet.Dispose();
                    pColorSet = null;

                    // The chart colour scheme, when available, is attached as a reference on the
                    // converted colour.
                    TalretecParameterSetModule.TalretecParameterSet pColroSchemeSet = uiHelper.GetParameterSet(HclAppModule.ParameterType.CHART_COLOR_SCHEME, -1, -1);
                    if (pColroSchemeSet != null)
                    {
                        ColorScheme pColorScheme = ParameterSetUtil.ToColorScheme(pColroSchemeSet);
                        pColorInfo.ColorSchemeRef = pColorScheme;

                        pColroSchemeSet.Dispose();
                        pColroSchemeSet = null;
                    }

                    // Recorded only for a visible widget, and the whole brush set is passed, not
                    // just the colour.
                    if (widget.IsVisible == true)
                    {
                        SetRecentBrush(pChart);
                    }
                }
                
                // IsEventLock is raised just for this assignment and lowered straight after,
                // including when the colour is null.
                pPanel.IsEventLock = true;
                pPanel.CurrentColor = pColorInfo;
                pPanel.IsEventLock = false;
            }
            else if (widget is ColorButton)
            {
                ColorButton pPanel = widget as ColorButton;

                // Same steps as the picker branch, but the result goes to ColorButton.ColorInfo.
                ColorInfo pColorInfo = null;
                if (pSolid.ItemExist((uint)HclAppModule.UIHelper.ChartSubParameterType.CHART_PARAMETER_SOLID_COLOR) == true)
                {

                    TalretecParameterSetModule.TalretecParameterSet pColorSet = pSolid.GetItemSet((uint)HclAppModule.UIHelper.ChartSubParameterType.CHART_PARAMETER_SOLID_COLOR);
                    pColorInfo = ParameterSetUtil.ToColorInfo(pColorSet);
                    pColorSet.Dispose();
                    pColorSet = null;

                    TalretecParameterSetModule.TalretecParameterSet pColroSchemeSet = uiHelper.GetParameterSet(HclAppModule.ParameterType.CHART_COLOR_SCHEME, -1, -1);
                    if (pColroSchemeSet != null)
                    {
                        ColorScheme pColorScheme = ParameterSetUtil.ToColorScheme(pColroSchemeSet);
                        pColorInfo.ColorSchemeRef = pColorScheme;

                        pColroSchemeSet.Dispose();
                        pColroSchemeSet = null;
                    }

                    if (widget.IsVisible == true)
                    {
                        SetRecentBrush(pChart);
                    }
                }

                pPanel.IsEventLock = true;
                pPanel.ColorInfo = pColorInfo;
                pPanel.IsEventLock = false;
            }

            // Only the solid sub-set is disposed here; each colour branch has already disposed its
            // own colour and scheme sets.
            pSolid.Dispose();
            pSolid = null;
            pChart = null;
        }
    }
}
