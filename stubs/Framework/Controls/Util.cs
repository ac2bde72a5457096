// Stand-in for the maker's UI framework (Talretec.Controls): helpers over WPF's logical tree.
using System.Windows;

namespace Talretec.Controls
{
    public static class Util
    {
        /// <summary>The nearest logical ancestor of the element that is a T; null when there is none.</summary>
        public static T FindLogicalParent<T>(DependencyObject element) where T : DependencyObject
        {
            DependencyObject parent = element == null ? null : LogicalTreeHelper.GetParent(element);
            while (parent != null && !(parent is T))
            {
                parent = LogicalTreeHelper.GetParent(parent);
            }
            return parent as T;
        }
    }
}
