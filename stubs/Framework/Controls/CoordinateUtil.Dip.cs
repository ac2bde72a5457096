// Stand-in for the maker's UI framework (Talretec.Controls): converts device-independent units to pixels.
namespace Talretec.Controls
{
    public static partial class CoordinateUtil
    {
        /// <summary>Pixels for a length in 1/96 inch; the screen has one resolution both ways.</summary>
        public static double DipToPixel(double dip, bool horizontal)
        {
            return dip * PixelsPerInch / 96.0;
        }
    }
}
