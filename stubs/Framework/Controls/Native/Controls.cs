// Stand-in for the maker's UI framework (Talretec.Controls.Native): the WPF controls that the XAML of
// the program places.
using System;
using System.Windows;

namespace Talretec.Controls.Native
{
    public class ButtonImpl : System.Windows.Controls.MenuItem
    {
        /// <summary>Raised when the button is clicked, before its command runs.</summary>
        public event EventHandler Commanding;

        protected override void OnClick()
        {
            if (Commanding != null)
            {
                Commanding(this, EventArgs.Empty);
            }
            base.OnClick();
        }

        public void Dispose()
        {
            Commanding = null;
        }
    }

    public class ScrollBarImpl : System.Windows.Controls.Primitives.ScrollBar
    {
    }

    public class SliderImpl : System.Windows.Controls.Slider
    {
    }

    public class CheckBoxImpl : System.Windows.Controls.CheckBox
    {
        public string Caption
        {
            get { return Content as string; }
            set { Content = value; }
        }
    }
}
