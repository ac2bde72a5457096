// Stand-in for the maker's UI framework (Talretec.Controls): an image of the UI. A null image is a blank
// placeholder that asks for its picture (RequestSource) when it is shown; handlers are kept as a plain
// delegate so the class loads without WPF.
using System;

namespace Talretec.Controls
{
    public class Image
    {
        private Delegate requestSource;
        private object dispatcherOperation;

        public int Width { get; set; }

        public int Height { get; set; }

        /// <summary>The picture (a WPF ImageSource, kept as object); null for a blank placeholder.</summary>
        public object Source { get; set; }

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
    }
}
