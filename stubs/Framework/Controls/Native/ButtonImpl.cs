// Stand-in for the maker's UI framework (Talretec.Controls.Native): its button. Clicking it raises
// Commanding. Buttons written inside it in XAML are its drop-down items: it then shows an expander that
// opens them as a menu (a split button).
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Talretec.Controls.Native
{
    [ContentProperty("Items")]
    public class ButtonImpl : Button
    {
        private readonly TextBlock caption = new TextBlock();
        private Button expander;

        public ButtonImpl()
        {
            Content = caption;
        }

        public event EventHandler Commanding;

        public Collection<object> Items { get; } = new Collection<object>();

        public string Caption
        {
            get { return caption.Text; }
            set { caption.Text = value; }
        }

        /// <summary>The caption as a menu item shows it.</summary>
        public string RenderCaption
        {
            get { return Caption; }
            set { Caption = value; }
        }

        /// <summary>Whether a click on the button itself commands; the expander is apart.</summary>
        public bool IsContentEnabled { get; set; } = true;

        public bool IsExpanderEnabled
        {
            get { return expander == null || expander.IsEnabled; }
            set
            {
                if (expander != null)
                {
                    expander.IsEnabled = value;
                }
            }
        }

        public void Dispose()
        {
            Commanding = null;
            Items.Clear();
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            if (Items.Count == 0)
            {
                return;
            }
            ContextMenu menu = new ContextMenu { ItemsSource = Items };
            foreach (object item in Items)
            {
                ButtonImpl button = item as ButtonImpl;
                if (button != null)
                {
                    button.Commanding += (sender, args) => menu.IsOpen = false;
                }
            }
            expander = new Button { Content = "\u25BE", Margin = new Thickness(4, 0, 0, 0) };
            expander.Click += (sender, args) =>
            {
                menu.PlacementTarget = this;
                menu.IsOpen = true;
            };
            DockPanel panel = new DockPanel();
            DockPanel.SetDock(expander, Dock.Right);
            panel.Children.Add(expander);
            panel.Children.Add(caption);
            Content = panel;
        }

        protected override void OnClick()
        {
            base.OnClick();
            if (IsContentEnabled && Commanding != null)
            {
                Commanding(this, EventArgs.Empty);
            }
        }
    }
}
