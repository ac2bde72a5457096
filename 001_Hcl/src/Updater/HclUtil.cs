namespace Hcl.Updater
{
    /// <summary>Conversions between the engine's values and the UI's.</summary>
    internal static class HclUtil
    {
        /// <summary>The colour of a COLORREF (0x00BBGGRR).</summary>
        public static System.Windows.Media.Color IntToColor(uint rgb)
        {
            return System.Windows.Media.Color.FromRgb((byte)(rgb & 0xFF), (byte)((rgb >> 8) & 0xFF), (byte)((rgb >> 16) & 0xFF));
        }
    }
}
