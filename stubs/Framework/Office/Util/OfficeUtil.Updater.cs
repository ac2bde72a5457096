// Stand-in for the maker's UI framework (Talretec.Office.Util): the shell's file associations, the recent
// colours of an app, and colours out of the engine's parameter sets.
using System.Collections.Generic;
using Talretec.Controls.Native;
using Talretec.Controls.Widgets;
using TalretecParameterSetModule;

namespace Talretec.Office.Util
{
    public static partial class OfficeUtil
    {
        /// <summary>The programs that open each file type ("open" verb), by extension: this machine's associations.</summary>
        public static Dictionary<string, string> Associations { get; } = new Dictionary<string, string>();

        /// <summary>The executable associated with the extension; null when there is none.</summary>
        public static string AssocQueryString(ASSOCF flags, ASSOCSTR kind, string assoc, string extra)
        {
            string program;
            return kind == ASSOCSTR.Executable && assoc != null && Associations.TryGetValue(assoc, out program) ? program : null;
        }
    }

    public partial class OfficeRecentManager
    {
        private readonly Dictionary<string, List<ColorInfo>> recentColors = new Dictionary<string, List<ColorInfo>>();

        /// <summary>The colours used lately in the app, newest first.</summary>
        public List<ColorInfo> GetColors(string appName, object filter)
        {
            List<ColorInfo> colors;
            if (!recentColors.TryGetValue(appName ?? string.Empty, out colors))
            {
                colors = new List<ColorInfo>();
                recentColors[appName ?? string.Empty] = colors;
            }
            return colors;
        }
    }

    public static class ParameterSetUtil
    {
        /// <summary>The item of a colour set that holds its COLORREF (0x00BBGGRR).</summary>
        public const uint ColorRefItem = 1;

        /// <summary>The colour of a colour set; null for no set or a set without a colour.</summary>
        public static ColorInfo ToColorInfo(TalretecParameterSet set)
        {
            if (set == null || !set.ItemExist(ColorRefItem))
            {
                return null;
            }
            uint rgb = set.GetUInt(ColorRefItem);
            return new ColorInfo(System.Windows.Media.Color.FromRgb((byte)(rgb & 0xFF), (byte)((rgb >> 8) & 0xFF), (byte)((rgb >> 16) & 0xFF)), null, null);
        }

        /// <summary>The theme colours that a colour set refers to.</summary>
        public static ColorScheme ToColorScheme(TalretecParameterSet set)
        {
            return set == null ? null : new ColorScheme(set.SetId);
        }
    }
}

namespace Talretec.Office.ParameterSet
{
    /// <summary>The items of the engine's cell format set (UIHelper.GetFormatInfoSet).</summary>
    public static class FormatInfo
    {
        public enum FormatItemType : uint
        {
            FIT_ITEM_FIT_CELL = 1,
            FIT_ITEM_FIT_SIZE = 2,
            FIT_ITEM_FIT_WIDTH = 3,
            FIT_ITEM_FIT_CELL_VALUE = 4,
            TEXT_DIRECTION = 5,
            TEXT_ROTATION = 6,
        }
    }
}

namespace Talretec.Office.Controls.Widgets
{
    /// <summary>The font name combo: the name shown and the icon of the font's type.</summary>
    public class FontNameCombo : Talretec.Controls.Widgets.Widget
    {
        public bool IsDropDownOpen { get; set; }

        public string Text { get; set; }

        /// <summary>The image index of the font type icon shown before the name.</summary>
        public int TypeIcon { get; private set; } = -1;

        public void SetTypeIcon(int imageIndex)
        {
            TypeIcon = imageIndex;
        }
    }
}
