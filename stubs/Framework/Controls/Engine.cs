// Stand-in for the maker's UI framework (Talretec.Controls): the control engine that holds an app's managers.
namespace Talretec.Controls
{
    public class Engine
    {
        public Talretec.Controls.Manager.CommandManager CommandManager { get; } = new Talretec.Controls.Manager.CommandManager();
    }
}
