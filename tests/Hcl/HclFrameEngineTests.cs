/*
 * Checks what HclFrameEngine sets up: the UX XML control loaders, the workspace pane types a new
 * frame gets, which commands are customisable, and the view event handlers registered on the frame
 * manager. A second engine initialised with the TFOffice option shows how that option changes the
 * command and recent-list setup.
 */
using System;
using System.Collections.Generic;
using global::Hcl;
using Talretec.Controls.Views;
using Talretec.Controls.Widgets;
using Xunit;

namespace Tests.Hcl
{
    [Collection("Hcl")]
    public class HclFrameEngineTests
    {
        private readonly HclApp app = HclApp.Instance;

        /// <summary>
        /// Taking HclStart makes xUnit build the start fixture before these tests run.
        /// </summary>
        public HclFrameEngineTests(HclStart start)
        {
        }

        [Fact]
        public void InitRegistersTheControlsTheWorkspacePanesAndTheCustomisableCommands()
        {
            Assert.Equal(6, HclApp.UxXmlLoader.Loaders.Count);
            Assert.IsType<global::Hcl.Widgets.PivotTreeLoader>(HclApp.UxXmlLoader.Loaders["CONTROL/PivotTree"]);

            // The frame is made only to inspect its panes and is closed in finally, so it is gone
            // before the next checks.
            FrameWindow frame = (FrameWindow)HclApp.FrameManager.CreateFrame(null, false, true, true);
            try
            {
                Assert.IsType<global::Hcl.Workspace.PivotTableWS>(frame.WorkspaceManager.Find("IDC_PivotWorkspace", true));
                Assert.IsType<Talretec.Office.Dlg.ChatBotWS>(frame.WorkspaceManager.Find("IDC_ChatBot", true));
                // Ids without a dedicated type get a plain WorkspaceItem; the exact type is
                // compared, so a subclass would fail.
                Assert.Equal(typeof(WorkspaceItem), frame.WorkspaceManager.Find("IDC_Other", true).GetType());
            }
            finally
            {
                frame.Close();
            }

            Assert.False(HclApp.CommandManager.GetCommand("OfficeTalkWorkspace").IsCustom);
            Assert.True(HclApp.CommandManager.GetCommand("InsertHelperButton").IsCustom);

            // With the TFOffice option, InsertHelperButton is no longer custom and the recent list
            // uses HclRecentManager.
            HclFrameEngine tfOffice = new HclFrameEngine();
            tfOffice.ControlEngine.Framework.Options.Add("TFOffice");
            Assert.True(tfOffice.Init("hoffice", "110", "HCell"));
            Assert.False(tfOffice.CommandManager.GetCommand("InsertHelperButton").IsCustom);
            Assert.IsType<HclRecentManager>(tfOffice.ControlEngine.RecentManager);
        }

        [Fact]
        public void TheRegisteredViewEventsDriveTheClipboardWatchAndTheShapeGalleryMenu()
        {
            // Handlers are keyed by control id and event name joined with a slash.
            Dictionary<string, ViewEventHandler> handlers = HclApp.FrameManager.EventHandlers;

            handlers["IDC_Clipboard/Initialized"](new Widget(), EventArgs.Empty);
            Assert.True(app.AppProxy.ClipboardWatched);
            handlers["IDC_Clipboard/Uninitialized"](new Widget(), EventArgs.Empty);
            Assert.False(app.AppProxy.ClipboardWatched);

            Widget gallery = new Widget { Id = "IDC_InsertShapeToolBoxGallery" };
            Widget item = new Widget { Id = "Rectangle" };
            // The context menu event carries the clicked gallery item in its argument list, and
            // the shape menu is expected to open on that item.
            handlers["IDC_InsertShapeToolBoxGallery/ExecuteContextMenu"](gallery, new ViewEventArgs(new List<object> { item }));
            Assert.Equal("IDC_InsertShapeMenu", HclApp.ContextMenuManager.OpenedMenuId);
            Assert.Same(item, HclApp.ContextMenuManager.OpenedTarget);
        }
    }
}
