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

    public class List : Widget, ISelectEditable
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
            get { return SelectedIndex >= 0 && SelectedIndex < items.Count ? items.GetAt(SelectedIndex) : null; }
        }

        /// <summary>The item that the last right click was on.</summary>
        public int ExecuteIndex { get; set; } = -1;

        public void Add(Data data)
        {
            items.Add(data);
        }

        public IHncData GetItemAt(int index)
        {
            return index >= 0 && index < items.Count ? items.GetAt(index) : null;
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

    public class Combo : Widget
    {
        public System.Collections.Generic.List<Data> Items { get; } = new System.Collections.Generic.List<Data>();

        public int Count
        {
            get { return Items.Count; }
        }
    }

    public class Progress : Widget
    {
        public double Cur { get; set; }
    }
}
