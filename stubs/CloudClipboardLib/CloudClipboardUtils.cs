// Stand-in for the cloud clipboard service client (CloudClipboardLib): clipboard conversion and the local
// store. A copy is a folder named by its time in milliseconds that holds a file per format, a
// mimetypes_map of "format=file" lines and, for an image, thumb.png.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Net.NetworkInformation;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using CloudClipboardLib.clipboard;
using CloudClipboardLib.Services;

namespace CloudClipboardLib
{
    public static class CloudClipboardUtils
    {
        public enum setClipboardSaveResult
        {
            /// <summary>The cloud's quota would be passed.</summary>
            ERROR_COPY_FAIL_FULL = 1,
            ERROR_COPY_FAIL = 2,
            /// <summary>The disk that holds the cloud is full.</summary>
            ERROR_SAVE_FAIL_FULL = 3,
        }

        internal const string MapName = "mimetypes_map";
        internal const string ThumbName = "thumb.png";
        private const int ThumbnailSize = 200;
        private const int DescriptionLength = 1000;

        public static bool IsNetworkAvailable()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }

        /// <summary>Text, HTML and images can be kept; other formats cannot.</summary>
        public static bool canUploadData(IDataObject data)
        {
            return data.GetDataPresent(DataFormats.UnicodeText) || data.GetDataPresent(DataFormats.Text) || data.GetDataPresent(DataFormats.Html)
                || data.GetDataPresent(DataFormats.Bitmap) || data.GetDataPresent(DataFormats.EnhancedMetafile);
        }

        public static Bitmap getSystemClipDataImage(IDataObject data)
        {
            if (data.GetDataPresent(DataFormats.Bitmap))
            {
                Image image = data.GetData(DataFormats.Bitmap) as Image;
                return image == null ? null : new Bitmap(image);
            }
            Metafile metafile = data.GetDataPresent(DataFormats.EnhancedMetafile) ? data.GetData(DataFormats.EnhancedMetafile) as Metafile : null;
            return metafile == null ? null : new Bitmap(metafile);
        }

        public static string getSystemClipDataText(IDataObject data)
        {
            return (data.GetData(DataFormats.UnicodeText) ?? data.GetData(DataFormats.Text)) as string;
        }

        /// <summary>A copy of the image no larger than the thumbnail size; the caller keeps the original.</summary>
        public static Bitmap makeThumnail(Bitmap image)
        {
            double scale = Math.Min(1.0, (double)ThumbnailSize / Math.Max(image.Width, image.Height));
            Bitmap thumbnail = new Bitmap(Math.Max(1, (int)(image.Width * scale)), Math.Max(1, (int)(image.Height * scale)));
            using (Graphics graphics = Graphics.FromImage(thumbnail))
            {
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.DrawImage(image, 0, 0, thumbnail.Width, thumbnail.Height);
            }
            return thumbnail;
        }

        /// <summary>The HTML on the clipboard (CF_HTML, with its header), or null.</summary>
        public static string getHtmlData()
        {
            string html = Clipboard.GetText(TextDataFormat.Html);
            return string.IsNullOrEmpty(html) ? null : html;
        }

        /// <summary>
        /// Uploads the data to the cloud. The data is read on the caller's thread; the upload runs on
        /// a worker, which calls back with 0 or a setClipboardSaveResult value.
        /// </summary>
        public static void setClipboardData(CloudApi api, IDataObject data, setClipboardResult callback, bool sync, Bitmap metaBitmap, string html)
        {
            string staging = NewStagingFolder();
            bool written;
            try
            {
                written = WriteClip(data, metaBitmap, html, staging);
            }
            catch (Exception)
            {
                written = false;
            }
            Task.Run(() =>
            {
                int result = written ? api.Upload(staging, sync) : (int)setClipboardSaveResult.ERROR_COPY_FAIL;
                DeleteFolder(staging);
                callback(result, sync);
            });
        }

        /// <summary>Uploads a copy of the local store to the cloud on a worker.</summary>
        public static void UploadClipboardData(CloudApi api, string folder, setClipboardResult callback)
        {
            Task.Run(() => callback(api.Upload(folder, false), false));
        }

        /// <summary>
        /// Unpacks a downloaded .zip into clipboard data; with auto-save on, the copy is also kept in
        /// the local store. A failure calls back with null.
        /// </summary>
        public static void UnZipData(bool sync, ClipboardData data, bool autoSave, UnZipDataResult callback)
        {
            Task.Run(() =>
            {
                DataObject result = null;
                string staging = NewStagingFolder();
                try
                {
                    ZipFile.ExtractToDirectory(data.localpath, staging);
                    result = getClipboardData(staging);
                    if (result != null && autoSave)
                    {
                        Directory.CreateDirectory(getLocalClipboardFolder());
                        Directory.Move(staging, NewItemFolder(getLocalClipboardFolder()));
                    }
                }
                catch (Exception)
                {
                }
                DeleteFolder(staging);
                callback(sync, result);
            });
        }

        /// <summary>The local store, ending with a separator.</summary>
        public static string getLocalClipboardFolder()
        {
            return Path.Combine(ConfigData.BaseFolder, "LocalClipboard") + Path.DirectorySeparatorChar;
        }

        public static long currentTimeMillis()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }

        /// <summary>The text a list shows for a copy: HTML without its header and tags, cut to length.</summary>
        public static string makeDescription(string text)
        {
            if (text == null)
            {
                return null;
            }
            if (text.IndexOf("<html", StringComparison.OrdinalIgnoreCase) >= 0 || text.StartsWith("Version:", StringComparison.Ordinal))
            {
                int start = text.IndexOf('<');
                text = System.Net.WebUtility.HtmlDecode(Regex.Replace(start < 0 ? text : text.Substring(start), "<[^>]*>", " "));
                text = Regex.Replace(text, @"\s+", " ").Trim();
            }
            return text.Length > DescriptionLength ? text.Substring(0, DescriptionLength) : text;
        }

        /// <summary>
        /// Saves the data as a new copy in the local store and calls back with 0 saved, 1 the disk
        /// is full or 2 failed. The copy is written aside and moved in whole, so a scan of the store
        /// never sees half of it.
        /// </summary>
        public static void doSaveClipdataAsync(IDataObject data, localSaveCompleted callback, bool sync, Bitmap metaBitmap, string html)
        {
            string staging = NewStagingFolder();
            int result = 2;
            try
            {
                if (WriteClip(data, metaBitmap, html, staging))
                {
                    Directory.CreateDirectory(getLocalClipboardFolder());
                    Directory.Move(staging, NewItemFolder(getLocalClipboardFolder()));
                    result = 0;
                }
            }
            catch (IOException e) when (IsDiskFull(e))
            {
                result = 1;
            }
            catch (Exception)
            {
            }
            DeleteFolder(staging);
            callback(result, sync);
        }

        /// <summary>The clipboard data of a copy's folder, or null when it holds none.</summary>
        public static DataObject getClipboardData(string folder)
        {
            DataObject data = new DataObject();
            bool any = false;
            foreach (KeyValuePair<string, string> entry in ReadMap(folder))
            {
                string path = Path.Combine(folder, entry.Value);
                if (!File.Exists(path))
                {
                    continue;
                }
                if (entry.Key == "text/plain")
                {
                    data.SetData(DataFormats.UnicodeText, File.ReadAllText(path, Encoding.UTF8));
                }
                else if (entry.Key == "text/html")
                {
                    data.SetData(DataFormats.Html, File.ReadAllText(path, Encoding.UTF8));
                }
                else if (entry.Key == "CF_BITMAP")
                {
                    using (Image image = Image.FromFile(path))
                    {
                        data.SetData(DataFormats.Bitmap, new Bitmap(image));
                    }
                }
                else
                {
                    data.SetData(entry.Key, new MemoryStream(File.ReadAllBytes(path)));
                }
                any = true;
            }
            return any ? data : null;
        }

        /// <summary>The "format=file" lines of a copy's mimetypes_map, "subfile" lines left out.</summary>
        internal static List<KeyValuePair<string, string>> ReadMap(string folder)
        {
            List<KeyValuePair<string, string>> map = new List<KeyValuePair<string, string>>();
            string path = Path.Combine(folder, MapName);
            if (File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0 && line.Substring(0, eq) != "subfile")
                    {
                        map.Add(new KeyValuePair<string, string>(line.Substring(0, eq), line.Substring(eq + 1)));
                    }
                }
            }
            return map;
        }

        /// <summary>Writes the text, HTML and image of the data into a copy's folder; false when it has none.</summary>
        private static bool WriteClip(IDataObject data, Bitmap metaBitmap, string html, string folder)
        {
            Directory.CreateDirectory(folder);
            StringBuilder map = new StringBuilder();
            string text = getSystemClipDataText(data);
            if (text != null)
            {
                File.WriteAllText(Path.Combine(folder, "text.txt"), text, Encoding.UTF8);
                map.Append("text/plain=text.txt\n");
            }
            if (html != null)
            {
                File.WriteAllText(Path.Combine(folder, "html.html"), html, Encoding.UTF8);
                map.Append("text/html=html.html\n");
            }
            Bitmap image = getSystemClipDataImage(data) ?? (metaBitmap == null ? null : new Bitmap(metaBitmap));
            if (image != null)
            {
                using (image)
                using (Bitmap thumbnail = makeThumnail(image))
                {
                    image.Save(Path.Combine(folder, "image.png"), ImageFormat.Png);
                    thumbnail.Save(Path.Combine(folder, ThumbName), ImageFormat.Png);
                }
                map.Append("CF_BITMAP=image.png\n");
            }
            if (map.Length == 0)
            {
                return false;
            }
            File.WriteAllText(Path.Combine(folder, MapName), map.ToString(), new UTF8Encoding(false));
            return true;
        }

        /// <summary>A new, not yet existing folder in parent, named by the time in milliseconds.</summary>
        internal static string NewItemFolder(string parent)
        {
            long id = currentTimeMillis();
            while (Directory.Exists(Path.Combine(parent, id.ToString())))
            {
                id++;
            }
            return Path.Combine(parent, id.ToString());
        }

        private static string NewStagingFolder()
        {
            return Path.Combine(Path.Combine(ConfigData.BaseFolder, "staging"), Guid.NewGuid().ToString("N"));
        }

        internal static void DeleteFolder(string folder)
        {
            try
            {
                if (Directory.Exists(folder))
                {
                    Directory.Delete(folder, true);
                }
            }
            catch (IOException)
            {
            }
        }

        /// <summary>ERROR_DISK_FULL or ERROR_HANDLE_DISK_FULL.</summary>
        internal static bool IsDiskFull(IOException e)
        {
            int code = e.HResult & 0xFFFF;
            return code == 112 || code == 39;
        }
    }
}
