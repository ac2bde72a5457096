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

        private bool enabled = true, expanderEnabled = true;

        /// <summary>Whether a click on the button commands; while its drop-down is enabled, that stays usable.</summary>
        public new bool IsEnabled
        {
            get { return enabled; }
            set { enabled = value; base.IsEnabled = value || expanderEnabled && HasItems; }
        }

        /// <summary>Whether its drop-down items open.</summary>
        public bool IsExpanderEnabled
        {
            get { return expanderEnabled; }
            set { expanderEnabled = value; IsEnabled = enabled; }
        }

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
            if (IsEnabled && IsContentEnabled && Commanding != null)
            {
                Commanding(this, EventArgs.Empty);
            }
            base.OnClick();
        }
    }
}
