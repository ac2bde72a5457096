// Stand-in for the maker's UI framework (Talretec.Controls): attribute value types of the views.
namespace Talretec.Controls
{
    public static partial class AttrType
    {
        /// <summary>A view's visibility; NORMAL, SHOW, VISIBLE and Enable spell Visible, HIDE spells Hidden, Collapse and Disable spell Collapsed.</summary>
        public enum Visibility
        {
            Visible,
            Hidden,
            Collapsed,
            NORMAL = Visible,
            SHOW = Visible,
            HIDE = Hidden,
            VISIBLE = Visible,
            Enable = Visible,
            COLLAPSED = Collapsed,
            Collapse = Collapsed,
            Disable = Collapsed,
        }
    }
}
