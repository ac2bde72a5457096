// Stand-in for the maker's UI framework (Talretec.Controls): the framework's message box. It keeps the
// messages it was asked to show, and shows them as WPF message boxes where WPF runs.
using System;
using System.Collections.Generic;
using System.Linq;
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
            INFORMATION,
            Warning,
            Question,
            Approved,
            Information = INFORMATION,
        }

        public enum Result
        {
            OK = 1,
            ButtonOK = OK,
            Button1 = OK,
            Cancel = 2,
        }

        /// <summary>The texts shown so far, oldest first.</summary>
        public static List<string> Shown { get; } = new List<string>();

        public static Result Show(Engine engine, string message, string title, ButtonStyle buttonStyle, IconStyle iconStyle)
        {
            return Show(engine, message, title, buttonStyle, iconStyle, null);
        }

        public static Result Show(Engine engine, string message, string title, ButtonStyle buttonStyle, IconStyle iconStyle, object owner, object tag, int defaultButton)
        {
            return Show(engine, message, title, buttonStyle, iconStyle, null);
        }

        /// <summary>
        /// A WPF message box cannot name its buttons, so two buttons are OK and Cancel. Where WPF is not
        /// loaded (no window can show), the first button is the answer.
        /// </summary>
        public static Result Show(Engine engine, string message, string title, ButtonStyle buttonStyle, IconStyle iconStyle, string[] buttonCaptions)
        {
            Shown.Add(message);
            if (!AppDomain.CurrentDomain.GetAssemblies().Any(a => a.GetName().Name == "PresentationFramework"))
            {
                return Result.OK;
            }
            return ShowWindow(message, title, buttonStyle, iconStyle);
        }

        private static Result ShowWindow(string message, string title, ButtonStyle buttonStyle, IconStyle iconStyle)
        {
            MessageBoxImage image = iconStyle == IconStyle.Warning ? MessageBoxImage.Warning
                : iconStyle == IconStyle.Question ? MessageBoxImage.Question : MessageBoxImage.Information;
            MessageBoxResult result = System.Windows.MessageBox.Show(message, title,
                buttonStyle == ButtonStyle.OK ? MessageBoxButton.OK : MessageBoxButton.OKCancel, image);
            return result == MessageBoxResult.OK ? Result.OK : Result.Cancel;
        }
    }
}
