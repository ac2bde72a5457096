// Stand-in for the maker's UI framework (Talretec.Controls.Widgets): the widgets that the UX XML builds,
// as plain objects that keep their attributes and state (enabled, their command, the event lock), and
// their refresh, which runs their command's updater.
using System.Collections.Generic;
using Talretec.Controls.Views;

namespace Talretec.Controls.Widgets
{
    public class Widget : View
    {
        /// <summary>The command of the command list that the widget runs and whose updater refreshes it.</summary>
        public Command CommandRef { get; set; }

        public bool IsVisible
        {
            get { return Visibility == AttrType.Visibility.Visible; }
        }

        /// <summary>While set, changes made by the app raise no events back to it.</summary>
        public bool IsEventLock { get; set; }

        /// <summary>Refreshes the widget: runs its command's updater, as the framework does on idle.</summary>
        public void Update(int flag)
        {
            if (Engine != null && CommandRef != null)
            {
                Engine.UpdaterManager.Update(CommandRef, this, flag);
            }
        }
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

    public class Linear : Widget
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

        public int Count
        {
            get { return Children.Count; }
        }

        public void Clear()
        {
            Children.Clear();
        }
    }

    public class MenuItemBase : View
    {
        public List<View> Children { get; } = new List<View>();

        /// <summary>The view with this id among the children (and theirs, when descendant).</summary>
        public View Find(string id, bool descendant)
        {
            foreach (View child in Children)
            {
                if (child.Id == id)
                {
                    return child;
                }
                MenuItemBase item = child as MenuItemBase;
                View found = descendant && item != null ? item.Find(id, true) : null;
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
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
        public string ToolBoxId { get; set; }

        public MainMenuItemStyle ItemStyle { get; set; }

        /// <summary>True for the contextual tabs of an object (shape, chart...).</summary>
        public bool IsObjectItem { get; set; }
    }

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

    /// <summary>A widget that can be checked (toggle buttons, check boxes, tree items).</summary>
    public interface ICheckable
    {
        bool? IsChecked { get; set; }
    }

    /// <summary>A widget that edits a number (spin boxes); IsDontCare shows no value.</summary>
    public interface INumberEditable
    {
        double Value { get; set; }

        bool IsDontCare { get; set; }
    }
}
