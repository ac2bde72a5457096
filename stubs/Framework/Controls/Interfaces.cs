// Stand-in for the maker's UI framework (Talretec.Controls): the capability interfaces of widgets.
namespace Talretec.Controls
{
    public interface ITextable
    {
        string Text { get; set; }
    }
}
