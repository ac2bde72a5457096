// Stand-in for the maker's UI framework (Talretec.Controls.Views): the views that the UX XML builds, as
// plain objects that keep their attributes.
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
        public string Id { get; set; }

        /// <summary>The view that holds this one; null for a top view.</summary>
        public View Parent { get; set; }

        public AttrType.Visibility Visibility { get; set; }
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
