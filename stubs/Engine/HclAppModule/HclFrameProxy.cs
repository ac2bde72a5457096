// Stand-in for the native engine (HclAppModule): the engine side of one frame. It holds the frame's
// document and the state the frame reads back (activation, focus, bars, print preview), and what it printed.
using System;
using System.Collections.Generic;
using System.IO;

namespace HclAppModule
{
    public class HclFrameProxy : IDisposable
    {
        internal static readonly List<HclFrameProxy> Live = new List<HclFrameProxy>();

        private readonly HclMarker marker;
        private readonly UIHelper uiHelper;
        private readonly UIImageManager imageManager = new UIImageManager();
        private HclDocProxy document;

        /// <summary>The automation site is the framework's FrameAutomationSite.</summary>
        public HclFrameProxy(IHclFrameSiteCli site, object automationSite)
        {
            Site = site;
            marker = new HclMarker(this);
            uiHelper = new UIHelper(this);
            SheetTabsVisible = true;
            HScrollBarVisible = true;
            VScrollBarVisible = true;
            Live.Add(this);
        }

        public IHclFrameSiteCli Site { get; private set; }

        public bool Active { get; private set; }

        public bool SheetTabsVisible { get; set; }

        public bool HScrollBarVisible { get; set; }

        public bool VScrollBarVisible { get; set; }

        /// <summary>True while the frame shows the print preview.</summary>
        public bool Preview { get; private set; }

        /// <summary>Enters or leaves print preview, and has the frame switch its layout.</summary>
        internal void TogglePreview()
        {
            Preview = !Preview;
            Site.SetActiveLayout(Preview ? 1 : 0);
        }

        public HclMarker GetMarker()
        {
            return marker;
        }

        /// <summary>The frame's document; null before the first new or opened document.</summary>
        public HclDocProxy GetDocProxy()
        {
            return document;
        }

        public UIHelper GetUIHelper()
        {
            return uiHelper;
        }

        public UIImageManager GetUIImageManager()
        {
            return imageManager;
        }

        /// <summary>Makes the frame's document a new empty workbook; 0 is success.</summary>
        public int NewDocument()
        {
            if (document == null)
            {
                document = new HclDocProxy();
            }
            document.Reset(null, false);
            return 0;
        }

        /// <summary>Loads the file into the frame's document; false when there is no such file.</summary>
        public bool OpenDocument(string path, uint openType, uint openAttribute, string argument)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return false;
            }
            if (document == null)
            {
                document = new HclDocProxy();
            }
            document.Reset(Path.GetFullPath(path), (openAttribute & 0x40) != 0);
            return true;
        }

        /// <summary>Writes the document to path, its own path, or where the user picks; false when the user cancels.</summary>
        public bool SaveDocument(string path, int fileType, uint saveAttribute)
        {
            if (document == null)
            {
                return false;
            }
            string target = path ?? document.GetDocumentFullName();
            int filterIndex = 1;
            if (string.IsNullOrEmpty(target) && !Site.GetSaveAsFilename(ref target, ref saveAttribute, ref filterIndex, document.GetDocumentTitle(), null, null))
            {
                return false;
            }
            File.WriteAllText(target, string.Empty);
            document.Saved(Path.GetFullPath(target));
            Site.UpdateCaption();
            return true;
        }

        public bool CloseDocument()
        {
            if (document == null)
            {
                return false;
            }
            document.Reset(null, false);
            Site.UpdateCaption();
            return true;
        }

        /// <summary>The engine's part of closing the frame (the save prompt); the stand-in never refuses.</summary>
        public bool OnClosingFrame(int saveOption)
        {
            return true;
        }

        /// <summary>Reopens the autosaved copies of the last session; the stand-in keeps none, so nothing opens.</summary>
        public bool LoadAutoSaveFiles(bool embedded)
        {
            return false;
        }

        /// <summary>What the shell asked to print: the document's path, the printer, its driver and port (null: the default printer).</summary>
        public List<string[]> Printed { get; } = new List<string[]>();

        public void PrintDocFromShell(string printerName, string printerDriver, string printerPort)
        {
            Printed.Add(new[] { document == null ? null : document.GetDocumentFullName(), printerName, printerDriver, printerPort });
        }

        public void OnActivate(bool active)
        {
            Active = active;
            ViewFocused = active && ViewFocused;
        }

        public void OnIdle()
        {
        }

        public void OnSizeChanged(int width, int height)
        {
        }

        public void LayoutUpdated()
        {
        }

        public void OnMenuTabChanged()
        {
        }

        public void OnBeforeClose()
        {
        }

        /// <summary>Runs a menu command id of the native UI as an action.</summary>
        public void OnCommandAction(int commandId, ref bool handled)
        {
            handled = HclActionManager.GetInstance().ExecuteAction(marker, commandId);
        }

        public bool PreTranslateMessage(IntPtr hwnd, int message, IntPtr wParam, IntPtr lParam)
        {
            return false;
        }

        /// <summary>The paths of a native drop handle; the stand-in has no native drops.</summary>
        public string[] GetDropFilesPath(IntPtr dropHandle)
        {
            return null;
        }

        public bool OleCloseInplaceItem()
        {
            return false;
        }

        public bool DoVerbOleClient(int verb)
        {
            return false;
        }

        /// <summary>True while the sheet view has the keyboard focus.</summary>
        public bool ViewFocused { get; private set; }

        public void SetFocusMainView()
        {
            ViewFocused = true;
        }

        public bool IsActiveViewFocused()
        {
            return ViewFocused;
        }

        public bool GetSheetTabsVisibleFlag()
        {
            return SheetTabsVisible;
        }

        public bool GetHScrollBarVisibleFlag()
        {
            return HScrollBarVisible;
        }

        public bool GetVScrollBarVisibleFlag()
        {
            return VScrollBarVisible;
        }

        public void RegisterStartPluginActionModule()
        {
        }

        public void RegisterXllActionModule()
        {
        }

        public void UnRegisterXllActionModule()
        {
        }

        public void RegisterStartPluginWorkspaceModule()
        {
        }

        private TranslateManager translateManager;

        /// <summary>The translation of this frame's document (the translate pane's engine side).</summary>
        public TranslateManager GetTranslateManager()
        {
            if (translateManager == null)
            {
                translateManager = new TranslateManager();
            }
            return translateManager;
        }

        public bool EqBarVisible { get; private set; } = true;

        public bool StatusBarVisible { get; private set; } = true;

        /// <summary>Shows or hides the formula bar; true when that changed the frame's setting.</summary>
        public bool SetEqBarVisibleFlag(bool visible)
        {
            bool changed = EqBarVisible != visible;
            EqBarVisible = visible;
            return changed;
        }

        /// <summary>Shows or hides the status bar; true when that changed the frame's setting.</summary>
        public bool SetStatusBarVisibleFlag(bool visible)
        {
            bool changed = StatusBarVisible != visible;
            StatusBarVisible = visible;
            return changed;
        }

        public void Dispose()
        {
            Live.Remove(this);
        }
    }
}
