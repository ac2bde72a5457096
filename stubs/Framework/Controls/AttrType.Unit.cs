// Stand-in for the maker's UI framework (Talretec.Controls): a view's size, a length or "auto".
namespace Talretec.Controls
{
    public static partial class AttrType
    {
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
