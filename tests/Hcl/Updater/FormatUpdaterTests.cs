/*
 * Tests how the ribbon's format widgets are refreshed from document state. Each test changes
 * Frame.DocProxy fields, runs actions or sets application properties. It then passes a widget
 * through UpdaterFixture.Refresh and asserts the enabled, checked, value or visibility state it
 * comes back with. Widgets often start in the opposite state, so an assertion proves the updater
 * set the value rather than a default surviving. Static registrations are removed in finally
 * blocks.
 */
using global::Hcl;
using HclAppModule;
using Talretec.Controls;
using Talretec.Controls.Widgets;
using Talretec.Office.Controls.Widgets;
using Talretec.Office.ParameterSet;
using TalretecParameterSetModule;
using Tests.Hcl.Actor;
using Xunit;

namespace Tests.Hcl.Updater
{
    /// <summary>The ribbon's format widgets refreshed on a frame with a new document, after its state is set.</summary>
    [Collection("Hcl")]
    public class FormatUpdaterTests : ActorTest
    {
        private static T Refresh<T>(string command, T widget) where T : Widget
        {
            return UpdaterFixture.Refresh(command, widget);
        }

        /// <summary>The cell format of the selection, with these int items set to 1.</summary>
        private TalretecParameterSet FormatInfoWith(params FormatInfo.FormatItemType[] items)
        {
            // A fresh set replaces any earlier format on each call, so items from a previous call
            // are dropped, as the FitCell test relies on.
            Frame.DocProxy.FormatInfo = new TalretecParameterSet(0);
            foreach (FormatInfo.FormatItemType item in items)
            {
                // Each item is keyed by its enum value cast to uint. The returned set is the
                // proxy's own, so callers can add further entries to it.
                Frame.DocProxy.FormatInfo.SetInt((uint)item, 9, 1);
            }
            return Frame.DocProxy.FormatInfo;
        }

        [Fact]
        public void PlainCommandsAreEnabledWhileADocumentIsOpen()
        {
            // Both buttons start disabled, so passing shows the updater enabled them.
            Assert.True(Refresh("FontDlg", new Button { IsEnabled = false }).IsEnabled);
            Assert.True(Refresh("PivotSelectLabel", new Button { IsEnabled = false }).IsEnabled);
        }

        [Fact]
        public void AToggleIsCheckedAsItsActionRanAndUnderlineShortIsOffForCharts()
        {
            // Executing Bold twice toggles it. The reused widget is checked after the first run
            // and cleared after the second, so the updater resets IsChecked as well as setting it.
            Assert.True(Frame.ExecuteAction(ActionIdOf("Bold")));
            Button bold = Refresh("Bold", new Button { IsChecked = false });
            Assert.True(bold.IsEnabled);
            Assert.True(bold.IsChecked);
            Assert.True(Frame.ExecuteAction(ActionIdOf("Bold")));
            Assert.False(Refresh("Bold", bold).IsChecked);

            Assert.True(Refresh("UnderlineShort", new Button()).IsEnabled);
            // With SelectedChartForm set to 1, the same command is refreshed into a disabled
            // button.
            Frame.DocProxy.SelectedChartForm = 1;
            Assert.False(Refresh("UnderlineShort", new Button()).IsEnabled);
        }

        [Fact]
        public void ADisabledActionDisablesItsWidgetAndLeavesItsState()
        {
            Frame.DocProxy.DisabledActions.Add(ActionIdOf("ParaCenter"));
            // The widget starts checked, so it staying checked shows the disabled path leaves
            // IsChecked alone.
            Button center = Refresh("ParaCenter", new Button { IsChecked = true });
            Assert.False(center.IsEnabled);
            Assert.True(center.IsChecked);
        }

        [Fact]
        public void AnEmptyColourItemIsCheckedWhileItsActionIs()
        {
            // A new button is used each time, so the checked state comes only from whether the
            // CellFillEmpty action has run.
            Assert.False(Refresh("CellFillEmpty", new Button()).IsChecked);
            Assert.True(Frame.ExecuteAction(ActionIdOf("CellFillEmpty")));
            Assert.True(Refresh("CellFillEmpty", new Button()).IsChecked);
        }

        [Fact]
        public void TextFillColourIsDisabledWhileAChartIsSelected()
        {
            Frame.DocProxy.SelectedChartForm = 0;
            Assert.False(Refresh("TextFillColor", new ColorButton()).IsEnabled);
        }

        [Fact]
        public void SolidBrushesShowTransparencyOrNoValue()
        {
            // The fill brush holds a solid sub-set with transparency 0.25, which the SpinCombo
            // shows as 25 (compared to three decimal places). The text brush holds an empty solid
            // sub-set.
            TalretecParameterSet solid = new TalretecParameterSet(0);
            solid.SetFloat((uint)UIHelper.ChartSubParameterType.CHART_PARAMETER_SOLID_TRANSPARENT, 0.25f);
            Frame.DocProxy.Brush = new TalretecParameterSet(0);
            Frame.DocProxy.Brush.SetItemSet((uint)UIHelper.ChartSubParameterType.CHART_PARAMETER_SOLID, solid);
            Frame.DocProxy.TextBrush = new TalretecParameterSet(0);
            Frame.DocProxy.TextBrush.SetItemSet((uint)UIHelper.ChartSubParameterType.CHART_PARAMETER_SOLID, new TalretecParameterSet(0));

            Assert.Equal(25, Refresh("SolidBrush", new SpinCombo()).Value, 3);
            // The combo starts at 10, yet an empty solid set still yields IsDontCare.
            Assert.True(Refresh("TextFillSolidBrush", new SpinCombo { Value = 10 }).IsDontCare);
        }

        [Fact]
        public void TheHatchButtonShowsThePatternOfTheLastHatchCommand()
        {
            // The data source is registered under the key the hatch button reads. It is removed in
            // finally because DataSourceManager is static and outlives the test.
            DataSource patterns = new DataSource();
            Image third = new Image();
            patterns.Add(new Data { Image = new Image() });
            patterns.Add(new Data { Image = new Image() });
            patterns.Add(new Data { Image = third });
            HclApp.DataSourceManager.DataSources["IDD_FormatCellPatterns_SM"] = patterns;
            // Property 113 holds IDM_Cell_HatchStyle_1 + 2, and the button must show the entry at
            // offset 2: the third image added above, checked by reference.
            HclApp.Instance.AppProperty.SetProperty(113, (int)global::Hcl.Updater.HclCommandInfo.Command.IDM_Cell_HatchStyle_1 + 2);
            try
            {
                Assert.Same(third, Refresh("CellHatch", new Button()).Image);
            }
            finally
            {
                HclApp.DataSourceManager.DataSources.Remove("IDD_FormatCellPatterns_SM");
            }
        }

        [Fact]
        public void FontAndSpacingCombosShowTheSelection()
        {
            Frame.DocProxy.FontName = "Arial";
            Frame.DocProxy.SafeFonts.Add("Arial");
            // Font size 1100 is expected as 11 and line spacing 150 as 1.5, so both stored values
            // are a hundred times what the combos show.
            Frame.DocProxy.FontSize = 1100;
            Frame.DocProxy.LineSpacing = 150;

            FontNameCombo name = Refresh("FontNameCombo", new FontNameCombo());
            Assert.Equal("Arial", name.Text);
            Assert.Equal(6, name.TypeIcon);
            Assert.Equal(11, Refresh("FontSizeCombo", new SpinCombo()).Cur, 3);
            Assert.Equal(1.5, Refresh("LineSpaceCombo", new SpinCombo()).Cur, 3);
        }

        [Fact]
        public void DirectionAndRotationTogglesFollowTheCellFormat()
        {
            TalretecParameterSet format = FormatInfoWith();
            // The set returned by FormatInfoWith() is the proxy's FormatInfo, so the direction and
            // rotation entries written here are what the toggles read.
            format.SetUInt((uint)FormatInfo.FormatItemType.TEXT_DIRECTION, (uint)TextDirectionType.TEXT_DIRECTION_RL_TB);
            format.SetUInt((uint)FormatInfo.FormatItemType.TEXT_ROTATION, (uint)RotationAngleType.ROTATION_CLOCKWISE);

            Assert.True(Refresh("TextRightToLeft", new Button()).IsChecked);
            // TextRightToLeft is checked from the cell format alone. Application property 145 is
            // set to the same direction before TextDirectionButton is refreshed.
            HclApp.Instance.AppProperty.SetProperty(145, (int)TextDirectionType.TEXT_DIRECTION_RL_TB);
            Assert.True(Refresh("TextDirectionButton", new Button()).IsChecked);
            Assert.False(Refresh("TextLeftToRight", new Button()).IsChecked);
            Button clockwise = Refresh("AngleClockWise", new Button());
            Assert.True(clockwise.IsChecked);
            Assert.True(clockwise.IsEnabled);
            Assert.False(Refresh("VerticalText", new Button()).IsChecked);
            Assert.True(Refresh("CellTextRotationButton", new Button()).IsEnabled);

            // With an object selected the angle toggles are off, and the rotation button needs a picture or drawing.
            Frame.DocProxy.SelectedObjectTypes.Add(3);
            Assert.False(Refresh("AngleClockWise", new Button()).IsEnabled);
            Assert.False(Refresh("CellTextRotationButton", new Button()).IsEnabled);
        }

        [Fact]
        public void FitToCellIsCheckedForFitWidthAndOffWhenTheSizeFits()
        {
            // Fit width with fit-cell-value gives a checked, enabled toggle. Fit cell with fit
            // size gives an unchecked, disabled one, and that widget starts checked so the
            // clearing is proven.
            FormatInfoWith(FormatInfo.FormatItemType.FIT_ITEM_FIT_WIDTH, FormatInfo.FormatItemType.FIT_ITEM_FIT_CELL_VALUE);
            Button fit = Refresh("FitCell", new Button());
            Assert.True(fit.IsChecked);
            Assert.True(fit.IsEnabled);

            FormatInfoWith(FormatInfo.FormatItemType.FIT_ITEM_FIT_CELL, FormatInfo.FormatItemType.FIT_ITEM_FIT_SIZE);
            fit = Refresh("FitCell", new Button { IsChecked = true });
            Assert.False(fit.IsChecked);
            Assert.False(fit.IsEnabled);
        }

        [Fact]
        public void TextBoxPanelAndChartZonesFollowTheSelectedObjects()
        {
            // With no selected object the panel is disabled. Adding object type 0 together with an
            // ObjectsFormat set enables it, and the zone starting collapsed proves the refresh
            // shows it.
            Assert.False(Refresh("TextBoxPanel", new Linear()).IsEnabled);
            Frame.DocProxy.SelectedObjectTypes.Add(0);
            Frame.DocProxy.ObjectsFormat = new TalretecParameterSet(0);
            Assert.True(Refresh("TextBoxPanel", new Linear()).IsEnabled);
            Assert.Equal(AttrType.Visibility.Visible, Refresh("TextBoxZone", new Linear { Visibility = AttrType.Visibility.Collapsed }).Visibility);

            // SelectedChartForm 1 collapses both zones, while 2 shows the size zone again.
            Frame.DocProxy.SelectedChartForm = 1;
            Assert.Equal(AttrType.Visibility.Collapsed, Refresh("TextBoxZone", new Linear()).Visibility);
            Assert.Equal(AttrType.Visibility.Collapsed, Refresh("SizePropertyZone", new Linear()).Visibility);
            Frame.DocProxy.SelectedChartForm = 2;
            Assert.Equal(AttrType.Visibility.Visible, Refresh("SizePropertyZone", new Linear()).Visibility);
        }

        [Fact]
        public void ConditionalFormatGalleriesShowNoPresetAsPicked()
        {
            // The gallery starts with its only preset selected, and the refresh sets SelectedIndex
            // to -1.
            Combo databars = new Combo();
            databars.Add(new Data("Blue"));
            databars.SelectedIndex = 0;
            Assert.Equal(-1, Refresh("ConditionFormatDatabar", databars).SelectedIndex);
        }
    }
}
