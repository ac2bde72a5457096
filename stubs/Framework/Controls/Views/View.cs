// Stand-in for the maker's UI framework (Talretec.Controls.Views): the views that the UX XML builds, as
// plain objects that keep their attributes, where they sit (parent, engine) and their native WPF element.
using System;
using System.Collections.Generic;

namespace Talretec.Controls.Views
{
    public delegate void ViewEventHandler(object sender, EventArgs e);

    public delegate IntPtr WindowMessageProcHandler(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled);

    public delegate void ActiveOleInPlaceEventHandler(bool active);

    public class ViewEventArgs : EventArgs
    {
        public ViewEventArgs(IList<object> addedDatas)
        {
            AddedDatas = addedDatas;
        }

        public IList<object> AddedDatas { get; private set; }
    }

    public interface IView
    {
        AttrType.Visibility Visibility { get; set; }
    }

    public class View : IView
    {
        private object nativeImpl;

        public string Id { get; set; }

        public AttrType.Visibility Visibility { get; set; }

        public bool IsEnabled { get; set; } = true;

        public View Parent { get; set; }

        public Engine Engine { get; set; }

        /// <summary>The WPF element that shows the view, made on first use.</summary>
        public object GetNativeImpl()
        {
            if (nativeImpl == null)
            {
                nativeImpl = new System.Windows.Controls.ContentControl();
            }
            return nativeImpl;
        }
    }

    /// <summary>A context menu of the UX XML, by id.</summary>
    public class ContextMenu : View
    {
    }

    public class DocumentTabItem
    {
        public enum ViewPos
        {
            Left,
            Right,
            Top,
            Bottom,
        }
    }
}
