// Stand-in for the maker's UI framework (Talretec.Controls.Widgets): a number combo with a unit, and the
// conversion between units of length.
using System.Collections.Generic;

namespace Talretec.Controls.Widgets
{
    public enum UnitType
    {
        Point,
        Inch,
        Millimeter,
        Centimeter,
        Pixel,
    }

    public static class UnitTypeConverter
    {
        private static readonly Dictionary<UnitType, double> pointsPerUnit = new Dictionary<UnitType, double>
        {
            { UnitType.Point, 1.0 },
            { UnitType.Inch, 72.0 },
            { UnitType.Millimeter, 72.0 / 25.4 },
            { UnitType.Centimeter, 72.0 / 2.54 },
            { UnitType.Pixel, 72.0 / 96.0 },
        };

        /// <summary>The value in from units, shown in to units scaled by the combo's ratio.</summary>
        public static double ToLogical(double value, UnitType from, UnitType to, double ratio)
        {
            return value * pointsPerUnit[from] / pointsPerUnit[to] * ratio;
        }
    }

    public class SpinCombo : Widget, INumberEditable
    {
        public UnitType BaseUnit { get; set; }

        public double Ratio { get; set; } = 1.0;

        public double Cur { get; set; }

        public double Value
        {
            get { return Cur; }
            set { Cur = value; IsDontCare = false; }
        }

        public bool IsDontCare { get; set; }
    }
}
