/*
 * Two Button subclasses with Text and Image dependency properties, each loading its own resource
 * dictionary in the constructor; they differ only in which dictionary they load and in visibility.
 * Pressing the left mouse button makes the button non-focusable until release, so the base handler
 * does not move keyboard focus to it. Dispose clears the properties and resources once.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls;

namespace CloudClipboard.View.widgets
{
    /// <summary>
    /// Public button whose look comes from SystemItemResource.xaml and whose content is given by
    /// the Text and Image properties.
    /// </summary>
    public class SystemItemBtn : Button
    {
        
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// The disposing flag changes nothing here; the same clearing runs either way, guarded by
        /// disposed.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (this.disposed != false) return;

            if (disposing)
            {
            }
            // SetValue with null stores a local null, which replaces the empty-string default of
            // Text.
            this.Text = null;
            this.Image = null;
            this.Resources = null;

            disposed = true;
        }

        private bool disposed = false;

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public ImageSource Image
        {
            get { return (ImageSource)GetValue(ImageProperty); }
            set { SetValue(ImageProperty, value); }
        }

        /// <summary>
        /// Text defaults to an empty string and Image to null; both are registered against this
        /// class only.
        /// </summary>
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text",
                typeof(string), typeof(SystemItemBtn), new UIPropertyMetadata(""));

        public static readonly DependencyProperty ImageProperty = DependencyProperty.Register("Image",
                typeof(ImageSource), typeof(SystemItemBtn), new UIPropertyMetadata(null));

        public SystemItemBtn()
        {
            ResourceDictionary resources = new ResourceDictionary();
            // Component URI into the CloudClipboard assembly; the dictionary is applied as this
            // button's own resources rather than the application's.
            resources.Source = new Uri("/CloudClipboard;component/View/resource/SystemItemResource.xaml", UriKind.RelativeOrAbsolute );

            this.Resources = resources;
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            // Disable focus
            Focusable = false;
            base.OnMouseLeftButtonDown(e);
        }

        /// <summary>
        /// Restores focusability on release, so keyboard focus can still reach the button by other
        /// means.
        /// </summary>
        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            Focusable = true;
            base.OnMouseLeftButtonUp(e);
        }
    }

    /// <summary>
    /// Internal twin of SystemItemBtn that loads TitleBtnResource.xaml instead.
    /// </summary>
    class TitleBtn : Button
    {
        
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Same guarded clearing as SystemItemBtn; disposing has no effect.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (this.disposed != false) return;

            if (disposing)
            {
            }
            this.Text = null;
            this.Image = null;
            this.Resources = null;

            disposed = true;
        }

        private bool disposed = false;

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public ImageSource Image
        {
            get { return (ImageSource)GetValue(ImageProperty); }
            set { SetValue(ImageProperty, value); }
        }

        /// <summary>
        /// Registered separately for TitleBtn, so values do not carry over from SystemItemBtn.
        /// </summary>
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text",
                typeof(string), typeof(TitleBtn), new UIPropertyMetadata(""));

        public static readonly DependencyProperty ImageProperty = DependencyProperty.Register("Image",
                typeof(ImageSource), typeof(TitleBtn), new UIPropertyMetadata(null));

        public TitleBtn()
        {
            ResourceDictionary resources = new ResourceDictionary();
            // Loaded once per instance, so each button holds its own dictionary until Dispose
            // clears it.
            resources.Source = new Uri("/CloudClipboard;component/View/resource/TitleBtnResource.xaml", UriKind.RelativeOrAbsolute );

            this.Resources = resources;
        }

        /// <summary>
        /// Clearing Focusable before the base handler stops the press from taking keyboard focus.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            // Disable focus
            Focusable = false;
            base.OnMouseLeftButtonDown(e);
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            Focusable = true;
            base.OnMouseLeftButtonUp(e);
        }
    }
	
}
