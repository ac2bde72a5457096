// Stand-in for the maker's UI framework (Talretec.Controls): a widget whose items can be selected.
namespace Talretec.Controls
{
    public interface ISelectEditable
    {
        int SelectedIndex { get; set; }
    }
}
