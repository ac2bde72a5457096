/*
 * Checks HclFrame through the frame from the ActorTest base: registration and lookup in HclApp,
 * the window title, save and close, the action gateway, contextual menu tabs, the pivot pane and
 * the voice status label. Tests that need a second frame make it with app.CreateFrame. They remove
 * and dispose it in finally, so the app's frame count returns to its earlier value.
 */
using System.IO;
using global::Hcl;
using Talretec.Controls;
using Talretec.Controls.Views;
using Talretec.Controls.Widgets;
using Talretec.Office.Util;
using TalretecParameterSetModule;
using Xunit;

namespace Tests.Hcl
{
    /// <summary>A frame with a new document, as the app makes it, and the engine's calls on it.</summary>
    [Collection("Hcl")]
    public class HclFrameTests : Actor.ActorTest
    {
        private readonly HclApp app = HclApp.Instance;

        [Fact]
        public void TheAppRegistersItsFramesFindsThemAndFollowsTheActiveOne()
        {
            // Counts are compared relative to the start because the base frame is already
            // registered.
            int count = app.GetFrameCount();
            // CreateFrame(true) gives an automated frame and makes it current; the base frame is
            // not automated.
            HclFrame automated = app.CreateFrame(true);
            try
            {
                Assert.Equal(count + 1, app.GetFrameCount());
                Assert.Same(automated, app.Current);
                Assert.True(automated.FrameWindow.IsAutomated);
                Assert.False(Frame.FrameWindow.IsAutomated);
                Assert.Same(automated, app.GetFrame(automated.FrameProxy));

                // After removal the count drops back, Current is null and lookup by proxy fails.
                // The finally block removes it again so a failed assertion cannot leave it
                // registered.
                app.RemoveFrame(automated);
                Assert.Equal(count, app.GetFrameCount());
                Assert.Null(app.Current);
                Assert.Null(app.GetFrame(automated.FrameProxy));
            }
            finally
            {
                app.RemoveFrame(automated);
                automated.FrameProxy.Dispose();
            }

            // Activating the base frame's window makes it current again and marks its proxy
            // active.
            Frame.FrameWindow.Activate();
            Assert.Same(Frame, app.Current);
            Assert.True(Frame.FrameProxy.Active);

            // A saved document is found by its path; a null path finds no frame.
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "hcl frames")).FullName;
            Assert.True(Frame.SaveDocument(0, Path.Combine(folder, "found.cell")));
            Assert.Same(Frame, app.GetFrame(Frame.GetDocumentPath()));
            Assert.Null(app.GetFrame((string)null));
        }

        [Fact]
        public void TheTitleNamesTheDocumentAndSaveAndCloseGoToTheEngine()
        {
            // An unsaved document is titled Book with the app caption after a dash; AppTitle uses
            // IDS_TaskTitle in place of the caption.
            Frame.UpdateCaption();
            Assert.Same(Frame.FrameProxy.GetDocProxy(), Frame.DocProxy);
            Assert.Equal("Book - " + app.Caption, Frame.FrameWindow.Title);
            Assert.Equal("Book - IDS_TaskTitle", Frame.FrameWindow.AppTitle);

            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "hcl save")).FullName;
            string path = Path.Combine(folder, "saved.cell");
            // The file is deleted first so File.Exists proves this save wrote it; saving also
            // leaves editing mode.
            File.Delete(path);
            Frame.DocProxy.EditingMode = true;
            Assert.True(Frame.SaveDocument(0, path));
            Assert.True(File.Exists(path));
            Assert.False(Frame.DocProxy.EditingMode);
            Assert.Equal(path, Frame.GetDocumentFullName());
            // A saved document's title puts its folder in square brackets after the file name.
            Assert.Equal("saved.cell [" + folder + "] - " + app.Caption, Frame.FrameWindow.Title);

            // Two selected sheets add IDS_TITLE_GROUP before the dash; the count is set back to 1
            // for the checks that follow.
            Frame.DocProxy.SelectedSheets = 2;
            Frame.UpdateCaption();
            Assert.Equal("saved.cell [" + folder + "] IDS_TITLE_GROUP - " + app.Caption, Frame.FrameWindow.Title);
            Frame.DocProxy.SelectedSheets = 1;

            // Closing releases the file's lock entry and returns the title to Book.
            NetfficeUtil.LockedFiles.Add(path);
            Assert.True(Frame.CloseDocument());
            Assert.DoesNotContain(path, NetfficeUtil.LockedFiles);
            Assert.Equal("Book - " + app.Caption, Frame.FrameWindow.Title);

            // While the launcher shows, the title is only the app caption.
            Frame.FrameWindow.Launcher.Show(null, false);
            Frame.UpdateCaption();
            Assert.Equal(app.Caption, Frame.FrameWindow.Title);
        }

        [Fact]
        public void TheActionGatewayRunsActionsAndTheirSetsOnTheFramesDocument()
        {
            // Bold runs and reads as checked. The paper action runs with value 9 under 16392, and
            // GetDefault then reports 9 as well.
            int bold = ActionIdOf("Bold");
            int paper = ActionIdOf("PaperSizeList");
            Assert.True(Frame.ExecuteAction(bold));
            Assert.True(Frame.IsCheckedAction(bold));

            TalretecParameterSet set = new TalretecParameterSet(1035);
            set.SetUInt(16392, 0, 9u);
            Assert.True(Frame.ExecuteSetAction(paper, set));
            Assert.Equal(9u, LastExecuted.Value.GetUInt(16392));
            TalretecParameterSet defaults = new TalretecParameterSet(1035);
            Assert.True(Frame.GetDefault(paper, defaults));
            Assert.Equal(9u, defaults.GetUInt(16392));

            // Disabling Bold makes it report not enabled and refuse to run, while its checked
            // state stays. Executed holds only the two earlier runs.
            Frame.DocProxy.DisabledActions.Add(bold);
            Assert.False(Frame.IsEnabledAction(bold));
            Assert.False(Frame.ExecuteAction(bold));
            Assert.True(Frame.IsCheckedAction(bold));
            Assert.Equal(2, Executed.Count);
        }

        [Fact]
        public void TheSelectionShowsItsContextualTabs()
        {
            // Three contextual tabs are added; the Edit tab is selected first so a move of the
            // selection can be seen.
            MenuBar menu = Frame.FrameWindow.MenuBar;
            MainMenuItem shape = new MainMenuItem { Id = "IDC_Shape", IsObjectItem = true };
            MainMenuItem chart = new MainMenuItem { Id = "IDC_ChartDesign", IsObjectItem = true, ToolBoxId = "IDC_ChartDesignToolBox" };
            menu.Children.Add(shape);
            menu.Children.Add(chart);
            menu.Children.Add(new MainMenuItem { Id = "IDC_ChartFormat", IsObjectItem = true });
            Frame.FrameWindow.SelectMenuTab("IDC_Edit", true, false);

            // Object type 3 with insert-shape mode shows both chart tabs, selects the design tab
            // and styles it as ChartValue.
            Frame.DocProxy.SelectedObjectTypes.Add(3);
            Frame.DocProxy.InsertShapeMode = true;
            Frame.UpdateToolBox();
            Assert.Equal(new[] { "IDC_ChartDesign", "IDC_ChartFormat" }, menu.VisibleTabs);
            Assert.Equal("IDC_ChartDesign", Frame.FrameWindow.SelectedMenuTabId);
            Assert.Equal(MainMenuItemStyle.ChartValue, chart.ItemStyle);

            // A selected pivot table alone shows only its own tab.
            Frame.DocProxy.SelectedObjectTypes.Clear();
            Frame.DocProxy.PivotTableSelected = true;
            Frame.UpdateToolBox();
            Assert.Equal(new[] { "IDC_PivotTable" }, menu.VisibleTabs);
            Assert.Equal("IDC_PivotTable", Frame.FrameWindow.SelectedMenuTabId);

            // Adding object type 2 to the pivot selection also shows the picture and shape tabs,
            // with the shape tab disabled, and moves the selection to the picture tab.
            Frame.DocProxy.SelectedObjectTypes.Add(2);
            Frame.UpdateToolBox();
            Assert.Equal(new[] { "IDC_PivotTable", "IDC_Picture", "IDC_Shape" }, menu.VisibleTabs);
            Assert.False(shape.IsEnabled);
            Assert.Equal("IDC_Picture", Frame.FrameWindow.SelectedMenuTabId);
        }

        [Fact]
        public void ThePivotPaneOpensWhileAnUnprotectedPivotTableIsSelected()
        {
            // The pivot pane is enabled and visible while a pivot table is selected; a
            // SheetProtection value of 8192 disables and hides it.
            WorkspaceItem pane = (WorkspaceItem)Frame.FrameWindow.WorkspaceManager.Find("IDC_PivotWorkspace", true);
            Frame.DocProxy.PivotTableSelected = true;
            Frame.UpdateWorkspace();
            Assert.True(pane.IsEnabled);
            Assert.Equal(AttrType.Visibility.Visible, pane.VisibilityStatus);

            Frame.DocProxy.SheetProtection = 8192;
            Frame.UpdateWorkspace();
            Assert.False(pane.IsEnabled);
            Assert.Equal(AttrType.Visibility.Hidden, pane.VisibilityStatus);
        }

        [Fact]
        public void TheVoiceControlWaitShowsOnlyInTheCurrentFramesStatusBar()
        {
            // The new frame is the current one, so the base frame serves as the other frame.
            HclFrame current = app.CreateFrame();
            try
            {
                // Both status bars are loaded so each has its own IDC_VoiceStatus label. The
                // description is collapsed and the other label given an old caption so the
                // handler's changes can be seen.
                Frame.FrameWindow.StatusBarPanel.LoadCurrent();
                current.FrameWindow.StatusBarPanel.LoadCurrent();
                Label other = (Label)Frame.FrameWindow.StatusBarPanel.Find("IDC_VoiceStatus", true);
                Label voice = (Label)current.FrameWindow.StatusBarPanel.Find("IDC_VoiceStatus", true);
                IView separator = current.FrameWindow.StatusBarPanel.Find("StatusBarVoiceStatusSeparator", true);
                current.FrameWindow.StatusBarPanel.Find("StatusBarDescription", true).Visibility = AttrType.Visibility.Collapsed;
                other.Caption = "[old]";

                // Code 1 from HFK_VC shows the wait text in the current frame, collapses the
                // separator and clears and hides the other frame's label.
                app.FrameEngine.HNetCommunicateHandler(null, 1, "HFK_VC");
                Assert.Equal("[IDS_VoiceControlWait]", voice.Caption);
                Assert.Equal(AttrType.Visibility.Visible, voice.Visibility);
                Assert.Equal(AttrType.Visibility.Collapsed, separator.Visibility);
                Assert.Equal("", other.Caption);
                Assert.Equal(AttrType.Visibility.Hidden, other.Visibility);

                // Code 3 keeps the label shown and code 2 hides it; the following pair of calls,
                // code 1 from HFK_VC and then from HFK_COM, ends with it hidden.
                app.FrameEngine.HNetCommunicateHandler(null, 3, "HFK_VC");
                Assert.Equal(AttrType.Visibility.Visible, voice.Visibility);
                app.FrameEngine.HNetCommunicateHandler(null, 2, "HFK_VC");
                Assert.Equal(AttrType.Visibility.Hidden, voice.Visibility);
                app.FrameEngine.HNetCommunicateHandler(null, 1, "HFK_VC");
                app.FrameEngine.HNetCommunicateHandler(null, 1, "HFK_COM");
                Assert.Equal(AttrType.Visibility.Hidden, voice.Visibility);
            }
            finally
            {
                // Removed and disposed in finally so the extra frame does not outlive the test.
                app.RemoveFrame(current);
                current.FrameProxy.Dispose();
            }
        }
    }
}
