// Stand-in for the maker's UI framework (Talretec.Controls): an image of the UI. A null image is a blank
// placeholder that asks for its picture (RequestSource) when it is shown; the picture and the handlers are
// kept as plain objects so the class loads without WPF.
using System;

namespace Talretec.Controls
{
    public class Image : IDisposable
    {
        private Delegate requestSource;
        private object source;
        private object dispatcherOperation;

        public int Width { get; set; }

        public int Height { get; set; }

        public Image()
        {
        }

        public Image(object source)
        {
            this.source = source;
        }

        /// <summary>The picture; null for a blank placeholder.</summary>
        public System.Windows.Media.Imaging.BitmapSource Source
        {
            get { return (System.Windows.Media.Imaging.BitmapSource)source; }
            set { source = value; }
        }

        /// <summary>False while the picture must still be drawn.</summary>
        public bool IsValid { get; set; }

        public object Tag { get; set; }

        public event System.Windows.RoutedEventHandler RequestSource
        {
            add { requestSource = Delegate.Combine(requestSource, value); }
            remove { requestSource = Delegate.Remove(requestSource, value); }
        }

        /// <summary>The pending load of the picture, if one is queued.</summary>
        public System.Windows.Threading.DispatcherOperation DispatcherOperation
        {
            get { return (System.Windows.Threading.DispatcherOperation)dispatcherOperation; }
        }

        /// <summary>A blank image of this size that draws on request.</summary>
        public static Image CreateNullImage(Engine engine, int width, int height)
        {
            return new Image { Width = width, Height = height };
        }

        /// <summary>Drops the image's pending load.</summary>
        public static void ResetDispatcherOperation(Image image)
        {
            image.dispatcherOperation = null;
        }

        public void Dispose()
        {
            source = null;
        }
    }
}
