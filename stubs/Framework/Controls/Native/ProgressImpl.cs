// Stand-in for the maker's UI framework (Talretec.Controls.Native): its progress bar, with a caption
// that a template can show.
using System.Windows;

namespace Talretec.Controls.Native
{
    public class ProgressImpl : System.Windows.Controls.ProgressBar
    {
        public static readonly DependencyProperty CaptionProperty = DependencyProperty.Register("Caption",
                typeof(string), typeof(ProgressImpl), new PropertyMetadata(null));

        public string Caption
        {
            get { return (string)GetValue(CaptionProperty); }
            set { SetValue(CaptionProperty, value); }
        }

        public void Dispose()
        {
            Caption = null;
        }
    }
}
