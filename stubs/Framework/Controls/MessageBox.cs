// Stand-in for the maker's UI framework (Talretec.Controls): its message box, shown as a WPF message box.
using System.Windows;

namespace Talretec.Controls
{
    public static class MessageBox
    {
        public enum ButtonStyle
        {
            OK,
            OKCancel,
            /// <summary>Two buttons with the captions given; the first confirms.</summary>
            TwoButton,
        }

        public enum IconStyle
        {
            Warning,
            Question,
            Approved,
        }

        public enum Result
        {
            OK = 1,
            ButtonOK = OK,
            Button1 = OK,
            Cancel = 2,
            Button2 = Cancel,
        }

        public static Result Show(Engine engine, string message, string title, ButtonStyle buttonStyle, IconStyle iconStyle)
        {
            return Show(engine, message, title, buttonStyle, iconStyle, null);
        }

        /// <summary>A WPF message box cannot name its buttons, so two buttons are OK and Cancel.</summary>
        public static Result Show(Engine engine, string message, string title, ButtonStyle buttonStyle, IconStyle iconStyle, string[] buttonCaptions)
        {
            MessageBoxImage image = iconStyle == IconStyle.Warning ? MessageBoxImage.Warning
                : iconStyle == IconStyle.Question ? MessageBoxImage.Question : MessageBoxImage.Information;
            MessageBoxResult result = System.Windows.MessageBox.Show(message, title,
                buttonStyle == ButtonStyle.OK ? MessageBoxButton.OK : MessageBoxButton.OKCancel, image);
            return result == MessageBoxResult.OK ? Result.OK : Result.Cancel;
        }
    }
}
