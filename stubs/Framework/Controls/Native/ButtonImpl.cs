// Stand-in for the maker's UI framework (Talretec.Controls.Native): its button, a WPF menu item. Clicking it
// raises Commanding. Buttons written inside it in XAML are its drop-down items (a split button).
using System;
using System.Windows;
using System.Windows.Controls;

namespace Talretec.Controls.Native
{
    public class ButtonImpl : MenuItem
    {
        public event EventHandler Commanding;

        public string Caption
        {
            get { return Header as string; }
            set { Header = value; }
        }

        /// <summary>The caption as a menu item shows it.</summary>
        public string RenderCaption
        {
            get { return Caption; }
            set { Caption = value; }
        }

        /// <summary>Whether a click on the button itself commands; its drop-down is apart.</summary>
        public bool IsContentEnabled { get; set; } = true;

        /// <summary>Whether its drop-down items open.</summary>
        public bool IsExpanderEnabled { get; set; } = true;

        public void Dispose()
        {
            Commanding = null;
        }

        protected override void OnSubmenuOpened(RoutedEventArgs e)
        {
            base.OnSubmenuOpened(e);
            if (!IsExpanderEnabled)
            {
                IsSubmenuOpen = false;
            }
        }

        protected override void OnClick()
        {
            if (IsContentEnabled && Commanding != null)
            {
                Commanding(this, EventArgs.Empty);
            }
            base.OnClick();
        }
    }
}
