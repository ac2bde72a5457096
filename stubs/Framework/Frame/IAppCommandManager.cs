// Stand-in for the maker's UI framework (Talretec.Frame): an app's own binding of its commands.
namespace Talretec.Frame
{
    public interface IAppCommandManager
    {
        void InitCommands();

        void InitDelayCommands();

        Talretec.Controls.Command GetCommand(int actionID);
    }
}
