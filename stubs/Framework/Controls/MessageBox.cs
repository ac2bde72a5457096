// Stand-in for the maker's UI framework (Talretec.Controls): the framework's message box. It keeps the
// messages it was asked to show; there is no dialog.
using System.Collections.Generic;

namespace Talretec.Controls
{
    public static class MessageBox
    {
        public enum ButtonStyle
        {
            OK,
        }

        public enum IconStyle
        {
            INFORMATION,
            Warning,
            Information = INFORMATION,
        }

        /// <summary>The texts shown so far, oldest first.</summary>
        public static List<string> Shown { get; } = new List<string>();

        public static int Show(Engine engine, string text, string caption, ButtonStyle buttons, IconStyle icon, object owner = null, object tag = null, int defaultButton = 0)
        {
            Shown.Add(text);
            return 1;
        }
    }
}
