// Stand-in for the maker's UI framework (Talretec.Controls): the control engine that holds an app's managers.
namespace Talretec.Controls
{
    public class Engine
    {
        public Talretec.Controls.Manager.CommandManager CommandManager { get; } = new Talretec.Controls.Manager.CommandManager();

        public Talretec.Controls.Manager.StringManager StringManager { get; } = new Talretec.Controls.Manager.StringManager();

        public Talretec.Controls.Manager.ImageManager ImageManager { get; } = new Talretec.Controls.Manager.ImageManager();

        public Talretec.Frame.OfficeFramework Framework { get; } = new Talretec.Frame.OfficeFramework();
    }
}
