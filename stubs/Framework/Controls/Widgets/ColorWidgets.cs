// Stand-in for the maker's UI framework (Talretec.Controls.Widgets): colour buttons and pickers and the
// colour they show. Colours are WPF Colors, kept as object so the classes load without WPF.
using System.Collections.Generic;

namespace Talretec.Controls.Widgets
{
    /// <summary>The theme colours a colour belongs to, by the engine's scheme set.</summary>
    public class ColorScheme
    {
        public ColorScheme(int schemeId)
        {
            SchemeId = schemeId;
        }

        public int SchemeId { get; private set; }
    }

    public class ColorInfo
    {
        private readonly object color;

        public ColorInfo(System.Windows.Media.Color color, object themeColor, object tint)
        {
            this.color = color;
        }

        public System.Windows.Media.Color Color
        {
            get { return (System.Windows.Media.Color)color; }
        }

        public ColorScheme ColorSchemeRef { get; set; }
    }

    /// <summary>A split button that shows the colour it applies.</summary>
    public class ColorButton : Widget
    {
        public ColorInfo ColorInfo { get; set; }
    }

    public class ColorPicker : Widget
    {
        public List<ColorInfo> RecentColors { get; set; }

        public ColorInfo CurrentColor { get; set; }
    }
}
