// Stand-in for the maker's UI framework (Talretec.Controls): the capability interfaces of widgets.
namespace Talretec.Controls
{
    public interface ITextable
    {
        string Text { get; set; }
    }

    /// <summary>A widget with a selected entry (combos, lists).</summary>
    public interface ISelectable
    {
        int SelectedIndex { get; set; }
    }

    /// <summary>A widget whose entry the user picks or types (combos, galleries).</summary>
    public interface ISelectEditable
    {
        int SelectedIndex { get; set; }
    }
}
