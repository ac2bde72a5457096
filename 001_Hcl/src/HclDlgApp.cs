/*
 * Holds one process-wide HclDlgApp, built eagerly when the type loads, through which the shared
 * dialogs reach the frame engine, the current document's marker and the open workbooks. The host
 * assigns FrameEngine, CurrentMakerGetter and DocumentsManager after startup, while AppProperty is
 * made once in the private constructor. The static manager properties are shortcuts: the first
 * four read FrameEngine directly and the rest go one step further through its ControlEngine, so
 * FrameEngine has to be assigned before any of them is read.
 */
using Talretec.Controls.Manager;
using Talretec.Frame;
using Talretec.Frame.Loader;

namespace Hcl
{
    /// <summary>Gives the shared dialogs the marker of the document they work on.</summary>
    public interface ICurrentMakerGetter
    {
        /// <summary>
        /// The spreadsheet's implementation returns null when no frame is current or the frame has
        /// no proxy, so callers must allow for null.
        /// </summary>
        HclAppModule.HclMarker GetCurrentMarker();
    }

    /// <summary>
    /// The application that the shared dialogs see: the spreadsheet itself, or the embeddable
    /// control. It holds the frame engine, whose managers it hands out.
    /// </summary>
    public class HclDlgApp
    {
        private static readonly HclDlgApp instance = new HclDlgApp();

        private HclDlgApp()
        {
            AppProperty = new HclAppProperty();
        }

        public static HclDlgApp Instance
        {
            get { return instance; }
        }

        public HclAppProperty AppProperty { get; private set; }

        /// <summary>
        /// Nothing in this class sets it, and each static manager getter below dereferences it
        /// without a check.
        /// </summary>
        public FrameEngine FrameEngine { get; set; }

        public ICurrentMakerGetter CurrentMakerGetter { get; set; }

        public HclDocumentsManager DocumentsManager { get; set; }

        public static Talretec.Controls.Engine ControlEngine
        {
            get { return instance.FrameEngine.ControlEngine; }
        }

        public static CommandManager CommandManager
        {
            get { return instance.FrameEngine.CommandManager; }
        }

        public static UxXmlLoader UxXmlLoader
        {
            get { return instance.FrameEngine.UxXmlLoader; }
        }

        public static FrameManager FrameManager
        {
            get { return instance.FrameEngine.FrameManager; }
        }

        /// <summary>
        /// Reached through ControlEngine, so it needs both FrameEngine and that engine's
        /// ControlEngine in place.
        /// </summary>
        public static DataSourceManager DataSourceManager
        {
            get { return ControlEngine.DataSourceManager; }
        }

        public static OfficeFramework Framework
        {
            get { return ControlEngine.Framework; }
        }

        public static ContextMenuManager ContextMenuManager
        {
            get { return ControlEngine.ContextMenuManager; }
        }

        public static ActorManager ActorManager
        {
            get { return ControlEngine.ActorManager; }
        }

        public static StringManager StringManager
        {
            get { return ControlEngine.StringManager; }
        }

        public static PathManager PathManager
        {
            get { return ControlEngine.PathManager; }
        }

        public static ImageManager ImageManager
        {
            get { return ControlEngine.ImageManager; }
        }

        public static SkinManager SkinManager
        {
            get { return ControlEngine.SkinManager; }
        }

        public static RecentManager RecentManager
        {
            get { return ControlEngine.RecentManager; }
        }
    }
}
