// Stand-in for the maker's UI framework (Talretec.Controls.Manager): runs a command in the current document.
namespace Talretec.Controls.Manager
{
    public partial class ActorManager
    {
        public bool Run(Command command)
        {
            return Run(command, null);
        }
    }
}
