// Stand-in for the maker's UI framework (Talretec.Controls.Widgets): item lists (galleries), expanders,
// combos and progress bars, as plain objects that keep their items and state.
using System;
using Talretec.Foundation.Interface;

namespace Talretec.Controls.Widgets
{
    public enum ListItemStyle
    {
        Normal,
        MultiLine,
    }

    public class List : Widget, ITalretecSelectEditable
    {
        private readonly DataSource items = new DataSource();

        public static List Create(Engine engine)
        {
            return new List { Engine = engine };
        }

        public event EventHandler ExecuteContextMenu;

        public event EventHandler Commanding;

        public AttrType.Unit Width { get; set; }

        public AttrType.Unit Height { get; set; }

        public ListItemStyle Style { get; set; }

        public int ColCount { get; set; }

        public bool IsFixColCount { get; set; }

        public ContainerType ContainerType { get; set; }

        public DataSource ItemsSource
        {
            get { return items; }
        }

        public int Count
        {
            get { return items.Count; }
        }

        public int SelectedIndex { get; set; } = -1;

        public Data SelectedItem
        {
            get { return items.GetAt(SelectedIndex); }
        }

        /// <summary>The item that the last right click was on.</summary>
        public int ExecuteIndex { get; set; } = -1;

        public void Add(Data data)
        {
            items.Add(data);
        }

        public ITalretecData GetItemAt(int index)
        {
            return items.GetAt(index);
        }

        public void Clear()
        {
            items.Clear();
            SelectedIndex = -1;
        }
    }

    public class Expander : Widget
    {
        private Widget child;

        public static Expander Create(Engine engine)
        {
            return new Expander { Engine = engine };
        }

        public ContainerType ContainerType { get; set; }

        public string Caption { get; set; }

        public bool IsExpand { get; set; }

        /// <summary>Set while the expander is hidden for being empty, so that it is laid out again when shown.</summary>
        public bool IsForcedUpdate { get; set; }

        public Widget Child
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

    /// <summary>A combo box: its entries, the one selected and its text.</summary>
    public class Combo : Widget, ISelectable, ISelectEditable, ITextable
    {
        public System.Collections.Generic.List<Data> Items { get; } = new System.Collections.Generic.List<Data>();
        private int selectedIndex = -1;

        public int Count
        {
            get { return Items.Count; }
        }

        /// <summary>Selecting an entry shows its caption; -1 selects none.</summary>
        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                selectedIndex = value >= 0 && value < Items.Count ? value : -1;
                Text = selectedIndex == -1 ? null : Items[selectedIndex].Caption;
            }
        }

        public string Text { get; set; }

        public void Add(Data data)
        {
            Items.Add(data);
        }

        public void Clear()
        {
            Items.Clear();
            SelectedIndex = -1;
        }

        public Data GetItemAt(int index)
        {
            return index >= 0 && index < Items.Count ? Items[index] : null;
        }

        /// <summary>The index of the first entry whose caption is this text; -1 when none is.</summary>
        public int FindString(string text)
        {
            return Items.FindIndex(d => d.Caption == text);
        }
    }

    public class Progress : Widget
    {
        public double Cur { get; set; }
    }
}
