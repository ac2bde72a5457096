// Stand-in for the maker's UI framework (Talretec.Frame): makes the command objects of an app.
namespace Talretec.Frame
{
    public interface ICommandFactory
    {
        Talretec.Controls.Command Create(string commandName);
    }
}
