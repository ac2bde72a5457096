// Stand-in for the maker's UI framework (Talretec.Controls): converts between screen pixels and device-independent units.
using System.Windows;

namespace Talretec.Controls
{
    public static class CoordinateUtil
    {
        /// <summary>Pixels per inch of the screen; WPF's unit is 1/96 inch.</summary>
        public static double PixelsPerInch { get; set; } = 96.0;

        public static Rect PixelRectToDipRect(Rect rect)
        {
            double scale = 96.0 / PixelsPerInch;
            return new Rect(rect.X * scale, rect.Y * scale, rect.Width * scale, rect.Height * scale);
        }

        /// <summary>Pixels for a length in 1/96 inch; the screen has one resolution both ways.</summary>
        public static double DipToPixel(double dip, bool horizontal)
        {
            return dip * PixelsPerInch / 96.0;
        }
    }
}
