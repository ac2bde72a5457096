// Stand-in for the maker's UI framework (Talretec.Controls.Manager): the images of an app, read from
// the images folder beside the program; a blank placeholder where the app has none.
using System;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Talretec.Controls.Manager
{
    public enum ImageCategory
    {
        Toolbar,
        Normal,
        PNG,
        Default,
    }

    public class ImageManager
    {
        public Talretec.Controls.Image GetImage(string name, ImageCategory category)
        {
            string path = Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "images"), name);
            if (File.Exists(path))
            {
                BitmapImage image = new BitmapImage();
                image.BeginInit();
                image.UriSource = new Uri(path);
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.EndInit();
                image.Freeze();
                return new Talretec.Controls.Image(image);
            }
            BitmapSource blank = BitmapSource.Create(1, 1, 96, 96, PixelFormats.Bgra32, null, new byte[4], 4);
            blank.Freeze();
            return new Talretec.Controls.Image(blank);
        }
    }
}
