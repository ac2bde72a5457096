// Stand-in for the maker's UI framework (Talretec.Controls.Widgets): the state every widget keeps
// (enabled, its command, the event lock) and its refresh, which runs its command's updater.
using System.Collections.Generic;
using Talretec.Controls.Views;

namespace Talretec.Controls.Widgets
{
    public partial class Widget
    {
        public bool IsEnabled { get; set; } = true;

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

    public partial class Linear
    {
        public int Count
        {
            get { return Children.Count; }
        }

        public void Clear()
        {
            Children.Clear();
        }
    }

    public partial class MenuItemBase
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
