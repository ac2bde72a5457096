/*
 * Covers view-tab, preview, cloud sign-in, companion-tool and launcher commands, run through the
 * ActorTest base or straight through HclApp.ActorManager. Tests read back the recorded executions
 * and their parameter values, or frame state such as status bar visibility and preview mode.
 * Others read the command log kept by HclApp.Framework, where the chat pane notifications appear.
 */
using System;
using System.IO;
using global::Hcl;
using HclAppModule;
using Talretec.Controls;
using Talretec.Controls.Native;
using Talretec.Controls.Widgets;
using Talretec.Office.Dlg;
using Talretec.Office.Util;
using Xunit;

namespace Tests.Hcl.Actor
{
    [Collection("Hcl")]
    public class ViewAndToolActorTests : ActorTest
    {
        [Fact]
        public void ViewTabCommandsSetTheFrameAndRunThePageActions()
        {
            // The button arrives unchecked, so the status bar is turned off in the frame proxy and
            // its panel is collapsed.
            Assert.True(Run("ToggleStatusBar", new Button { IsChecked = false }));
            Assert.False(Frame.FrameProxy.StatusBarVisible);
            Assert.Equal(AttrType.Visibility.Collapsed, Frame.FrameWindow.StatusBarPanel.Visibility);

            // Five entries make index 3 valid. The value sent under 16392 is the paper number
            // HclPageDef.PaperNumberList gives for index 3, not the index itself.
            Combo paper = new Combo();
            for (int i = 0; i < 5; i++)
            {
                paper.Add(new Data("paper " + i));
            }
            paper.SelectedIndex = 3;
            Assert.True(Run("PaperSizeList", paper));
            Assert.Equal(ActionIdOf("PaperSizeList"), LastExecuted.Key);
            Assert.Equal(1035, LastExecuted.Value.SetId);
            Assert.Equal((uint)global::Hcl.Define.HclPageDef.PaperNumberList.GetPaperNumber(3), LastExecuted.Value.GetUInt(16392));

            Combo width = new Combo();
            width.Add(new Data("2 pages"));
            width.SelectedIndex = 0;
            // The width combo's selected text is sent as a string under 28420.
            Assert.True(Run("PreviewWidthCombo", width));
            Assert.Equal(ActionIdOf("PreviewWidthCombo"), LastExecuted.Key);
            Assert.Equal("2 pages", LastExecuted.Value.GetString(28420));

            // A 2 by 3 grid sends rows under 28672 and columns under 28673. A zero row count is
            // refused, leaving three records: paper, width and grid.
            Assert.True(Run("SelectMultiplePages", new RowCol { RowCount = 2, ColCount = 3 }));
            Assert.Equal(2u, LastExecuted.Value.GetUInt(28672));
            Assert.Equal(3u, LastExecuted.Value.GetUInt(28673));
            Assert.False(Run("SelectMultiplePages", new RowCol { RowCount = 0, ColCount = 3 }));
            Assert.Equal(3, Executed.Count);
        }

        [Fact]
        public void PreviewCommandsRunOnlyInThePreview()
        {
            // Outside print preview these commands are expected to return false and record
            // nothing.
            Assert.False(Run("PreviewZoom150"));
            Assert.False(Run("PreviewNextPage"));
            Assert.Empty(Executed);
        }

        [Fact]
        public void CommandsRunByNameReachTheEngine()
        {
            // Each command runs by name with a null argument and must still record its own action
            // id.
            foreach (string command in new[] { "PageSetupDlg", "FunctionDlg", "FunctionAlways" })
            {
                Assert.True(HclApp.ActorManager.Run(command, null));
                Assert.Equal(ActionIdOf(command), LastExecuted.Key);
            }

            // The engine enters and leaves its preview; the frame's layout switch needs WPF.
            Record.Exception(() => HclApp.ActorManager.Run("PrintPreview", null));
            // Only the engine's preview flag is asserted; whatever Run throws is kept out of the
            // test's outcome.
            Assert.True(Frame.FrameProxy.Preview);
            Record.Exception(() => HclApp.ActorManager.Run("Close", null));
            Assert.False(Frame.FrameProxy.Preview);
        }

        [Fact]
        public void TheCloudSignInTogglesAndTellsTheChatPane()
        {
            // The chat pane is opened first; told holds the command log length, so the sign-in
            // notifications are found by offset from it.
            Assert.True(Run("OfficeTalkWorkspace"));
            NetfficeUtilProxy.SessionOpen = false;
            NetfficeLoginWebViewDlg.NextResult = true;
            int told = HclApp.Framework.ExecutedCommands.Count;

            Assert.True(Run("LogInNetffice"));
            Assert.True(NetfficeUtilProxy.SessionOpen);
            Assert.True(Run("LogInNetffice"));
            Assert.False(NetfficeUtilProxy.SessionOpen);

            // Sign-in and sign-out each log a notification whose value is the new session state as
            // text.
            Assert.Equal("True", HclApp.Framework.ExecutedCommands[told].Value);
            Assert.Equal("False", HclApp.Framework.ExecutedCommands[told + 1].Value);
            Assert.Equal("TalretecChatBot_LogInNetffice", HclApp.Framework.ExecutedCommands[told + 1].Key);

            // With the session open, a URL-type run of LoadNetfficeDlg is expected to log a
            // failure notification with value NetfficeOpen_01.
            NetfficeUtilProxy.SessionOpen = true;
            Assert.True(HclApp.ActorManager.Run(new RunEventArgs { Command = HclApp.CommandManager.GetCommand("LoadNetfficeDlg"), CommandType = CommandType.URL }));
            Assert.Equal("TalretecChatBot_FailExecuteCommand", HclApp.Framework.ExecutedCommands[told + 2].Key);
            Assert.Equal("NetfficeOpen_01", HclApp.Framework.ExecutedCommands[told + 2].Value);
        }

        [Fact]
        public void CompanionToolsOfferTheirAddInAndAssetsStopAtTheRightsCheck()
        {
            // Both tools return false and put their caption string among the offered add-in
            // downloads; the asset command returns false at the rights check.
            Assert.False(Run("SmartInputDlg", new Button { Caption = "IDS_SmartInput" }));
            Assert.False(Run("CloudClipboardDlg"));
            Assert.Contains("IDS_SmartInput", InternalAddin.OfferedDownloads);
            Assert.Contains("IDS_CloudClipboard", InternalAddin.OfferedDownloads);

            Assert.False(Run("DramezaAssetDlg"));
        }

        [Fact]
        public void FileFormatAndLauncherCommands()
        {
            Assert.True(Run("CellHatch"));
            Assert.Equal(ActionIdOf("CellHatch"), LastExecuted.Key);

            // The launcher command shows the launcher with the All body type.
            Assert.True(Run("LauncherViewAllApps"));
            Assert.True(Frame.FrameWindow.Launcher.IsShow());
            Assert.Equal(LauncherBodyType.All, Frame.FrameWindow.Launcher.BodyType);

            // The picture conversion returns false, yet the last OCR request is of cell type.
            Assert.False(Run("ConvertPictureToOfficeDlg"));
            Assert.Equal(OcrConversionSettingsDlg.Type.CELL_TYPE, OcrManager.Instance.Requests[OcrManager.Instance.Requests.Count - 1].Key);

            // Edit mode needs a program associated with .cell: without one it fails, and once
            // /bin/true is registered it succeeds.
            Assert.False(Run("OpenToEditMode"));
            OfficeUtil.Associations[".cell"] = "/bin/true";
            Assert.True(Run("OpenToEditMode"));
        }
    }
}
