// Stand-in for the maker's UI framework (Talretec.Controls.Widgets): the widgets that the UX XML builds,
// as plain objects that keep their attributes.
using System.Collections.Generic;
using Talretec.Controls.Views;

namespace Talretec.Controls.Widgets
{
    public partial class Widget : View
    {
    }

    public class Label : Widget
    {
        public string Caption { get; set; }
    }

    /// <summary>A status bar part that shows a text.</summary>
    public class StatusText : Widget, ITextable
    {
        public string Text { get; set; }
    }

    public partial class Linear : Widget
    {
        public List<View> Children { get; } = new List<View>();

        public void Add(View child)
        {
            Children.Add(child);
            child.Parent = this;
        }

        public View GetAt(int index)
        {
            return index >= 0 && index < Children.Count ? Children[index] : null;
        }

        /// <summary>The child with this id; with descendant, also inside its children, sections and panes.</summary>
        public View Find(string id, bool descendant)
        {
            foreach (View child in Children)
            {
                if (child.Id == id)
                {
                    return child;
                }
                View found = descendant ? Talretec.Controls.Views.WorkspaceItem.FindIn(child, id) : null;
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }

    public partial class MenuItemBase : View
    {
    }

    public enum MainMenuItemStyle
    {
        Normal,
        ChartValue,
        ChartString,
        PivotTableNormal,
    }

    public class MainMenuItem : MenuItemBase
    {
        public MainMenuItem()
        {
            IsEnabled = true;
        }

        public bool IsEnabled { get; set; }

        public string ToolBoxId { get; set; }

        public MainMenuItemStyle ItemStyle { get; set; }

        /// <summary>True for the contextual tabs of an object (shape, chart...).</summary>
        public bool IsObjectItem { get; set; }
    }
}

namespace Talretec.Controls.Widgets
{
    /// <summary>The list of open windows in the View tab; SelectedId names the document picked.</summary>
    public class WindowList : Widget
    {
        public string SelectedId { get; set; }
    }

    /// <summary>A grid picker of rows and columns (as for multiple pages).</summary>
    public class RowCol : Widget
    {
        public int RowCount { get; set; }

        public int ColCount { get; set; }
    }

    /// <summary>What the engine's UI helper does with widgets of the framework.</summary>
    public static class UIHelperExtensions
    {
        /// <summary>Runs the action with the entry picked in the combo (its index and caption).</summary>
        public static bool OnComboBoxSelChange(this HclAppModule.UIHelper uiHelper, int actionId, Combo combo)
        {
            return uiHelper.OnComboBoxSelChange(actionId, combo.SelectedIndex, combo.Text);
        }
    }
}
