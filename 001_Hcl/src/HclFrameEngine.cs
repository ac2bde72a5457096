/*
 * Sets up the spreadsheet app's frame engine. The constructor installs the app's recent-file
 * manager and marker setter on the shared control engine. Init runs the base set-up first and
 * stops with false if it fails. It then registers the app's own UX XML control loaders, the
 * workspace item factory and handlers for named control events, and marks some commands as not
 * custom. Create gives each new frame engine the same set-up by running the constructor again.
 */
namespace Hcl
{
    using Talretec.Frame;
    using Talretec.Frame.Command;
    using Talretec.Frame.Loader;
    using System;

    internal partial class HclFrameEngine : HclDlgFrameEngine
    {
        public HclFrameEngine()
        {
            base.InitHclDlgFrameEngine();
            base.ControlEngine.RecentManager = new HclRecentManager();
            base.ControlEngine.ActorManager.MarkerSetter = new HclMarkerSetter();
        }

        public override FrameEngine Create()
        {
            return new HclFrameEngine();
        }

        public override bool Init(string productName, string versionName, string appName, string uxXmlName = null, string skinName = null, string cultureName = null, string helpMainUrl = null)
        {
            if (!base.Init(productName, versionName, appName, uxXmlName, skinName, cultureName, helpMainUrl))
            {
                return false;
            }
            // Each loader is keyed by the control name it builds when that name appears as a
            // CONTROL node in the UX XML.
            base.UxXmlLoader.Register(UxXmlLoader.NodeType.CONTROL, "DefinedNameList", new Hcl.Widgets.DefinedNameListLoader((FrameEngine) this));
            base.UxXmlLoader.Register(UxXmlLoader.NodeType.CONTROL, "FunctionList", new Hcl.Widgets.FunctionListLoader(this));
            base.UxXmlLoader.Register(UxXmlLoader.NodeType.CONTROL, "TextToColumns", new Hcl.Widgets.TextToColumnsLoader(this));
            base.UxXmlLoader.Register(UxXmlLoader.NodeType.CONTROL, "PivotList", new Hcl.Widgets.PivotListLoader((FrameEngine) this));
            base.UxXmlLoader.Register(UxXmlLoader.NodeType.CONTROL, "PivotTree", new Hcl.Widgets.PivotTreeLoader((FrameEngine) this));
            base.UxXmlLoader.Register(UxXmlLoader.NodeType.CONTROL, "HclRichEdit", new Hcl.Widgets.HclRichEditLoader((FrameEngine) this));
            base.UxXmlLoader.RegisterWorkspaceItemFactory(new Hcl.Controls.HclWorkspaceItemFactory());
            base.FrameManager.RegisterEventHandler("IDC_Clipboard", "Initialized", new Talretec.Controls.Views.ViewEventHandler(this.clipboard_Initialized));
            base.FrameManager.RegisterEventHandler("IDC_Clipboard", "Uninitialized", new Talretec.Controls.Views.ViewEventHandler(this.clipboard_Uninitialized));
            base.FrameManager.RegisterEventHandler("IDC_InsertShapeToolBoxGallery", "ExecuteContextMenu", new Talretec.Controls.Views.ViewEventHandler(HclFrameEngine.InsertShapeToolBoxGallery_ExecuteContextMenu));
            base.FrameManager.RegisterEventHandler("IDC_FontNameCombo", "DropDownOpened", new Talretec.Controls.Views.ViewEventHandler(this.fontNameCombo_DropdownOpened));
            // InsertHelperButton is marked not custom only when the TFOffice option is set;
            // OfficeTalkWorkspace always is.
            if (base.ControlEngine.Framework.IsOption("TFOffice"))
            {
                base.CommandManager.SetIsCustom("InsertHelperButton", false);
            }
            base.CommandManager.SetIsCustom("OfficeTalkWorkspace", false);
            return true;
        }

        /// <summary>
        /// Opens the insert-shape context menu owned by the gallery widget, anchored on the first
        /// AddedDatas item. The as-casts give null for a sender or item that isn't a Widget.
        /// Nothing happens when the arguments aren't ViewEventArgs.
        /// </summary>
        private static void InsertShapeToolBoxGallery_ExecuteContextMenu(object sender, EventArgs eventArgs)
        {
            Talretec.Controls.Widgets.Widget contextMenuOwner = sender as Talretec.Controls.Widgets.Widget;
            Talretec.Controls.Views.ViewEventArgs arg = eventArgs as Talretec.Controls.Views.ViewEventArgs;
            if (arg != null)
            {
                HclApp.ContextMenuManager.Open("IDC_InsertShapeMenu", contextMenuOwner, arg.AddedDatas[0] as Talretec.Controls.Widgets.Widget, false);
            }
        }
    }
}
