// Stand-in for the maker's UI framework (Talretec.Controls): the control engine that holds an app's managers.
namespace Talretec.Controls
{
    public class Engine
    {
        public Talretec.Controls.Manager.CommandManager CommandManager { get; } = new Talretec.Controls.Manager.CommandManager();

        public Engine()
        {
            ActorManager = new Talretec.Controls.Manager.ActorManager(this);
        }

        public Talretec.Controls.Manager.ActorManager ActorManager { get; private set; }

        public Talretec.Controls.Manager.UpdaterManager UpdaterManager { get; } = new Talretec.Controls.Manager.UpdaterManager();

        public Talretec.Controls.Manager.StringManager StringManager { get; } = new Talretec.Controls.Manager.StringManager();

        public Talretec.Controls.Manager.PathManager PathManager { get; } = new Talretec.Controls.Manager.PathManager();

        public Talretec.Controls.Manager.ImageManager ImageManager { get; } = new Talretec.Controls.Manager.ImageManager();

        public Talretec.Controls.Manager.SkinManager SkinManager { get; } = new Talretec.Controls.Manager.SkinManager();

        public Talretec.Controls.Manager.ContextMenuManager ContextMenuManager { get; } = new Talretec.Controls.Manager.ContextMenuManager();

        public Talretec.Controls.Manager.DataSourceManager DataSourceManager { get; } = new Talretec.Controls.Manager.DataSourceManager();

        public Talretec.Controls.Manager.RecentManager RecentManager { get; set; } = new Talretec.Office.Util.OfficeRecentManager();

        public Talretec.Frame.Loader.UxXmlLoader UxXmlLoader { get; } = new Talretec.Frame.Loader.UxXmlLoader();

        public Talretec.Frame.OfficeFramework Framework { get; } = new Talretec.Frame.OfficeFramework();

        /// <summary>The app's status bars by id: the parts of each, as kind:id (Label, Text or another widget).</summary>
        public System.Collections.Generic.Dictionary<string, string[]> StatusBars { get; } = new System.Collections.Generic.Dictionary<string, string[]>();

        /// <summary>The status bar a frame shows first: the first of the list.</summary>
        public string DefaultStatusBarId { get; set; }

        /// <summary>Arranges the app's frame windows; set by the frame engine.</summary>
        public FrameSite FrameSite { get; set; }

        /// <summary>True when the engine runs inside a host's embeddable control rather than as an app.</summary>
        public bool ActiveXMode { get; set; }

        /// <summary>The host's window that owns the engine's windows; zero when none.</summary>
        public System.IntPtr Owner { get; set; }
    }
}
