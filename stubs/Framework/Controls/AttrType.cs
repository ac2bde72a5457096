// Stand-in for the maker's UI framework (Talretec.Controls): attribute value types of the views (visibility, a size: a length or "auto").
namespace Talretec.Controls
{
    public static class AttrType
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

        public sealed class Unit
        {
            /// <summary>The size that fits the content.</summary>
            public static readonly Unit UnitAuto = new Unit(double.NaN);

            public Unit(double value)
            {
                Value = value;
            }

            public double Value { get; private set; }
        }
    }
}
