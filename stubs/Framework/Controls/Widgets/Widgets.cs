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
