using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using CloudClipboardLib;
using CloudClipboardLib.clipboard;
using IDataObject = System.Windows.Forms.IDataObject;

namespace CloudClipboard
{
    /// <summary>
    /// Helpers of the views: the tray icon, telling one clipboard copy from the next, the type marks of
    /// a preview, image conversion and the folders of the local store.
    /// </summary>
    public static class Utility
    {
        public const int ICON_NOTI_SIZE = 16;

        /// <summary>What a copy held when it was first compared, so a later change of the clipboard does not alter it.</summary>
        private static readonly ConditionalWeakTable<IDataObject, string> contents = new ConditionalWeakTable<IDataObject, string>();

        /// <summary>The program's icon, drawn at the given size: a clipboard on the online colour.</summary>
        public static Icon getIcon(int size)
        {
            using (Bitmap bitmap = new Bitmap(size, size))
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                using (SolidBrush background = new SolidBrush(System.Drawing.Color.FromArgb(114, 75, 198)))
                {
                    graphics.FillRectangle(background, 0, 0, size, size);
                    graphics.FillRectangle(System.Drawing.Brushes.White, size / 4, size / 5, size / 2, size * 3 / 5);
                }
                return Icon.FromHandle(bitmap.GetHicon());
            }
        }

        /// <summary>Whether two clipboard copies hold the same formats, text, HTML and image.</summary>
        public static bool IsSameClipboard(IDataObject data1, IDataObject data2)
        {
            return contents.GetValue(data1, Content) == contents.GetValue(data2, Content);
        }

        private static string Content(IDataObject data)
        {
            try
            {
                string image = "";
                using (Bitmap bitmap = CloudClipboardUtils.getSystemClipDataImage(data))
                {
                    if (bitmap != null)
                    {
                        using (MemoryStream stream = new MemoryStream())
                        using (System.Security.Cryptography.SHA256 sha = System.Security.Cryptography.SHA256.Create())
                        {
                            bitmap.Save(stream, ImageFormat.Png);
                            image = Convert.ToBase64String(sha.ComputeHash(stream.ToArray()));
                        }
                    }
                }
                return string.Join("|", data.GetFormats()) + "\n" + image + "\n" + CloudClipboardUtils.getSystemClipDataText(data) + "\n" + data.GetData(System.Windows.Forms.DataFormats.Html);
            }
            catch (Exception)
            {
                // A copy that cannot be read is like no other.
                return Guid.NewGuid().ToString();
            }
        }

        /// <summary>Shows one mark for each kind of content among the formats: text, HTML, image.</summary>
        public static void setTypeIcon(ObservableCollection<IconItem> iconCollection, List<string> types)
        {
            iconCollection.Clear();
            if (types == null)
            {
                return;
            }
            foreach (string type in types)
            {
                string name = type == "text/plain" || type == "Text" || type == "UnicodeText" || type == "System.String" ? "TXT"
                    : type == "text/html" || type == "HTML Format" ? "HTML"
                    : type == "CF_BITMAP" || type == "Bitmap" || type == "System.Drawing.Bitmap" || type == "EnhancedMetafile" || type == "PNG" ? "IMG"
                    : null;
                if (name != null && !iconCollection.Any(icon => icon.Name == name))
                {
                    iconCollection.Add(new IconItem(name));
                }
            }
        }

        public static Bitmap BitmapSourceToBitmap(BitmapSource source)
        {
            if (source == null)
            {
                return null;
            }
            using (MemoryStream stream = new MemoryStream())
            {
                PngBitmapEncoder encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(source));
                encoder.Save(stream);
                using (System.Drawing.Image image = System.Drawing.Image.FromStream(stream))
                {
                    return new Bitmap(image);
                }
            }
        }

        public static void DeleteDirectory(string path)
        {
            if (Directory.Exists(path))
            {
                Directory.Delete(path, true);
            }
        }

        public static void DirectoryCopy(string sourcePath, string destinationPath, bool recursive)
        {
            Directory.CreateDirectory(destinationPath);
            foreach (string file in Directory.GetFiles(sourcePath))
            {
                File.Copy(file, Path.Combine(destinationPath, Path.GetFileName(file)));
            }
            if (recursive)
            {
                foreach (string folder in Directory.GetDirectories(sourcePath))
                {
                    DirectoryCopy(folder, Path.Combine(destinationPath, Path.GetFileName(folder)), true);
                }
            }
        }

        /// <summary>A mark of one kind of content in a preview.</summary>
        public class IconItem
        {
            public IconItem(string name)
            {
                Name = name;
            }

            public string Name { get; private set; }

            public override string ToString()
            {
                return Name;
            }
        }

        /// <summary>An entry of a view's list: a copy in the cloud or in the local store.</summary>
        public class ClipDataItem
        {
            private string thumbnailpath;

            public ClipDataItem()
            {
            }

            public ClipDataItem(ClipboardData data)
            {
                Id = data.id;
                description = data.description;
            }

            public string Id { get; set; }

            public string ThumbnailId { get; set; }

            /// <summary>Setting it loads thumb from the file.</summary>
            public string Thumbnailpath
            {
                get { return thumbnailpath; }
                set
                {
                    thumbnailpath = value;
                    thumb = null;
                    try
                    {
                        BitmapImage image = new BitmapImage();
                        image.BeginInit();
                        image.UriSource = new Uri(value);
                        // Loaded at once, so the file stays free; frozen, as the offline list is
                        // built on a worker thread.
                        image.CacheOption = BitmapCacheOption.OnLoad;
                        image.EndInit();
                        image.Freeze();
                        thumb = image;
                    }
                    catch (Exception e) when (e is IOException || e is NotSupportedException || e is UriFormatException || e is ArgumentException)
                    {
                    }
                }
            }

            public ImageSource thumb { get; private set; }

            public string description { get; set; }

            public List<string> types { get; set; }

            public string localPath { get; set; }
        }
    }
}
