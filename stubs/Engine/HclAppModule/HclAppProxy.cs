// Stand-in for the native engine (HclAppModule): the spreadsheet engine's application object. It keeps
// the state the app sets (instance, site, registrations, caption) and closes the frames it knows.
using System;
using System.Linq;

namespace HclAppModule
{
    public class HclAppProxy : IDisposable
    {
        private string caption = "Hcl";

        public IOfficeFrameworkSiteCli Framework { get; private set; }

        public IHclAppSiteCli Site { get; private set; }

        /// <summary>True after RegisterServer(true), false after RegisterServer(false), null before either.</summary>
        public bool? ServerRegistered { get; private set; }

        public bool Initialized { get; private set; }

        public bool PostInitialized { get; private set; }

        public bool RangePickerRunning { get; set; }

        public int IdleCount { get; private set; }

        /// <summary>True while the engine collects what is copied for the clipboard pane.</summary>
        public bool ClipboardWatched { get; private set; }

        public int ClearMemoryCount { get; private set; }

        public bool Disposed { get; private set; }

        public void RegisterServer(bool register)
        {
            ServerRegistered = register;
        }

        /// <summary>Builds the native instance on the framework; the resource sites are the framework's.</summary>
        public void CreateInstance(IOfficeFrameworkSiteCli framework, object shapeEngineResSite, object uiEngineResSite, object editorResSite, object tableResSite, object chartResSite, object diagramEngineResSite)
        {
            Framework = framework;
        }

        public bool IsValidNativeInstance()
        {
            return Framework != null && !Disposed;
        }

        public void SetSite(IHclAppSiteCli site)
        {
            Site = site;
        }

        public void InitInstance(bool embedded, int automationMode)
        {
            Initialized = IsValidNativeInstance();
        }

        public bool PostInitInstance()
        {
            PostInitialized = Initialized;
            return PostInitialized;
        }

        public void DelayInitialize()
        {
            if (Site != null)
            {
                Site.InitHNetComService();
            }
        }

        public bool CanCreateNewFrame()
        {
            return Initialized && !Disposed;
        }

        public bool IsRangePickerRunning()
        {
            return RangePickerRunning;
        }

        public void OnIdle(int idleCount)
        {
            IdleCount++;
        }

        public void ClearMemory()
        {
            ClearMemoryCount++;
        }

        /// <summary>Asks every frame to close; false as soon as one refuses.</summary>
        public bool CloseAllFrames()
        {
            foreach (HclFrameProxy frame in HclFrameProxy.Live.ToArray())
            {
                if (!frame.Site.CloseFrame(0))
                {
                    return false;
                }
            }
            return true;
        }

        public void SetClipboardWatch(bool watch)
        {
            ClipboardWatched = watch;
        }

        public void RegisterClassObjects()
        {
        }

        public void RegisterDocObject()
        {
        }

        public void RegisterDRMModule()
        {
        }

        public string GetCaption()
        {
            return caption;
        }

        public void SetCaption(string value)
        {
            caption = value;
        }

        /// <summary>The local path of a path in the engine's virtual file system; here every path is local.</summary>
        public string DecodeVfsPath(string path, bool forOpen)
        {
            return path;
        }

        /// <summary>The local copy of a cloud (Netffice) path; there is no cloud drive here, so the path itself.</summary>
        public string ConvertIfNetfficePath(string path, ref uint openAttribute)
        {
            return path;
        }

        public void Dispose()
        {
            Disposed = true;
            Initialized = false;
        }
    }
}
