// Stand-in for the maker's UI framework (Talretec.Controls.Native): shows a framework image.
namespace Talretec.Controls.Native
{
    public class ImageImpl : System.Windows.Controls.Image
    {
        private Talretec.Controls.Image image;

        public Talretec.Controls.Image Image
        {
            get { return image; }
            set
            {
                image = value;
                Source = value == null ? null : value.Source;
            }
        }

        public void Dispose()
        {
            Image = null;
        }
    }
}
