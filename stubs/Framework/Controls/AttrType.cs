// Stand-in for the maker's UI framework (Talretec.Controls): attribute value types of the views.
namespace Talretec.Controls
{
    public static class AttrType
    {
        /// <summary>A view's visibility; NORMAL and SHOW spell Visible, HIDE spells Hidden.</summary>
        public enum Visibility
        {
            Visible,
            Hidden,
            Collapsed,
            NORMAL = Visible,
            SHOW = Visible,
            HIDE = Hidden,
        }
    }
}
