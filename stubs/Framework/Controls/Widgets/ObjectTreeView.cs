// Stand-in for the maker's UI framework (Talretec.Controls.Widgets): a tree of checkable items (the object
// selection pane), walked in pre-order.
using System.Collections;
using System.Collections.Generic;

namespace Talretec.Controls.Widgets
{
    public enum TreeViewItemStyle
    {
        Normal,
        AllCaption,
    }

    public class TreeViewItem : Widget
    {
        public List<TreeViewItem> Items { get; } = new List<TreeViewItem>();
    }

    public class ObjectTreeViewItem : TreeViewItem, ICheckable
    {
        public static ObjectTreeViewItem Create(Engine engine)
        {
            return new ObjectTreeViewItem { Engine = engine };
        }

        public TreeViewItemStyle Style { get; set; }

        public string Caption { get; set; }

        public bool? IsChecked { get; set; }

        /// <summary>Whether the user may rename the item.</summary>
        public bool Editable { get; set; }

        public bool IsExpanded { get; set; }

        public object Tag { get; set; }

        public void AddItem(ObjectTreeViewItem item)
        {
            item.Parent = this;
            Items.Add(item);
        }

        public ObjectTreeViewItem GetParent()
        {
            return Parent as ObjectTreeViewItem;
        }
    }

    public class ObjectTreeView : Widget, ICheckable
    {
        private readonly List<TreeViewItem> roots = new List<TreeViewItem>();

        public IList SelectedItems { get; set; } = new List<ObjectTreeViewItem>();

        /// <summary>The check of the whole tree (all items shown).</summary>
        public bool? IsChecked { get; set; }

        public void AddItem(ObjectTreeViewItem item)
        {
            item.Parent = this;
            roots.Add(item);
        }

        public void RemoveAllItem()
        {
            roots.Clear();
        }

        public TreeViewItem GetRootItem()
        {
            return roots.Count == 0 ? null : roots[0];
        }

        /// <summary>The item after this one in pre-order (first child, else the next sibling of it or of an ancestor).</summary>
        public TreeViewItem GetNextItem(TreeViewItem item)
        {
            if (item.Items.Count > 0)
            {
                return item.Items[0];
            }
            for (TreeViewItem current = item; current != null; current = current.Parent as TreeViewItem)
            {
                List<TreeViewItem> siblings = current.Parent is TreeViewItem ? ((TreeViewItem)current.Parent).Items : roots;
                int index = siblings.IndexOf(current);
                if (index >= 0 && index + 1 < siblings.Count)
                {
                    return siblings[index + 1];
                }
            }
            return null;
        }
    }
}
