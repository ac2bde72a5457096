using Talretec.Controls;
using Talretec.Controls.Widgets;

namespace Hcl.Updater
{
    /// <summary>The spreadsheet's additions to a ribbon button: the image it shows.</summary>
    internal class HclButtonEx
    {
        private readonly Button button;

        private HclButtonEx(Button button)
        {
            this.button = button;
        }

        public static HclButtonEx GetButtonEx(Button button)
        {
            return new HclButtonEx(button);
        }

        /// <summary>The image of the button; a widget that is no button has none.</summary>
        public Image Image
        {
            get { return (button == null) ? null : button.Image; }
            set
            {
                if (button != null)
                {
                    button.Image = value;
                }
            }
        }
    }

    /// <summary>Command ids of the spreadsheet's menus, as the engine numbers them.</summary>
    internal static class HclCommandInfo
    {
        public enum Command
        {
            /// <summary>The first of the cell hatch styles; the others follow in order.</summary>
            IDM_Cell_HatchStyle_1 = 54872,
        }
    }
}
