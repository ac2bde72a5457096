// Stand-in for the maker's UI framework (Talretec.Controls.Widgets): the widgets that the UX XML builds,
// as plain objects that keep their attributes.
using System.Collections.Generic;
using Talretec.Controls.Views;

namespace Talretec.Controls.Widgets
{
    public class Widget : View
    {
    }

    public class Label : Widget
    {
        public string Caption { get; set; }
    }

    public class Linear : View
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

    public class MenuItemBase : View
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
    /// <summary>A button of the ribbon or a pane; a toggle button keeps its checked state.</summary>
    public class Button : Widget, ICheckable
    {
        public Button()
        {
            IsEnabled = true;
        }

        public string Caption { get; set; }

        public bool IsEnabled { get; set; }

        public bool? IsChecked { get; set; }
    }

    /// <summary>A combo box: its entries, the one selected and its text.</summary>
    public class Combo : Widget, ISelectable, ISelectEditable, ITextable
    {
        private readonly List<Data> items = new List<Data>();
        private int selectedIndex = -1;

        public int Count
        {
            get { return items.Count; }
        }

        /// <summary>Selecting an entry shows its caption; -1 selects none.</summary>
        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                selectedIndex = value >= 0 && value < items.Count ? value : -1;
                Text = selectedIndex == -1 ? null : items[selectedIndex].Caption;
            }
        }

        public string Text { get; set; }

        public void Add(Data data)
        {
            items.Add(data);
        }

        public void Clear()
        {
            items.Clear();
            SelectedIndex = -1;
        }

        public Data GetItemAt(int index)
        {
            return index >= 0 && index < items.Count ? items[index] : null;
        }

        /// <summary>The index of the first entry whose caption is this text; -1 when none is.</summary>
        public int FindString(string text)
        {
            return items.FindIndex(d => d.Caption == text);
        }
    }

    /// <summary>A list or gallery of entries; ExecuteIndex is the entry last clicked.</summary>
    public class List : Widget, ISelectEditable, Talretec.Foundation.Interface.ITalretecSelectEditable
    {
        private readonly List<Data> items = new List<Data>();

        public List()
        {
            ExecuteIndex = -1;
            SelectedIndex = -1;
        }

        public int Count
        {
            get { return items.Count; }
        }

        public int ExecuteIndex { get; set; }

        public int SelectedIndex { get; set; }

        public void Add(Data data)
        {
            items.Add(data);
        }

        public void Clear()
        {
            items.Clear();
            SelectedIndex = -1;
            ExecuteIndex = -1;
        }

        public object GetItemAt(int index)
        {
            return index >= 0 && index < items.Count ? items[index] : null;
        }
    }

    /// <summary>A section of a pane that folds its child away.</summary>
    public class Expander : Widget
    {
        private View child;

        public bool IsExpand { get; set; }

        public View Child
        {
            get { return child; }
            set
            {
                child = value;
                if (value != null)
                {
                    value.Parent = this;
                }
            }
        }
    }

    /// <summary>An entry of the object selection pane; Tag holds the engine's shape id.</summary>
    public class ObjectTreeViewItem : Widget, ICheckable
    {
        public string Caption { get; set; }

        public object Tag { get; set; }

        public bool? IsChecked { get; set; }
    }

    /// <summary>The tree of the object selection pane; IsChecked is the state of its show-all box.</summary>
    public class ObjectTreeView : Widget, ICheckable
    {
        public System.Collections.IList SelectedItems { get; } = new List<ObjectTreeViewItem>();

        public bool? IsChecked { get; set; }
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
}
