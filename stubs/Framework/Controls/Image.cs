// Stand-in for the maker's UI framework (Talretec.Controls): an image that the image manager hands out.
using System;

namespace Talretec.Controls
{
    public class Image : IDisposable
    {
        private object source;

        public Image(object source)
        {
            this.source = source;
        }

        public System.Windows.Media.Imaging.BitmapSource Source
        {
            get { return (System.Windows.Media.Imaging.BitmapSource)source; }
        }

        public void Dispose()
        {
            source = null;
        }
    }
}
