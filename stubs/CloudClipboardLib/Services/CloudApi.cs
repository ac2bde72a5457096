// Stand-in for the cloud clipboard service client (CloudClipboardLib.Services): the service of one
// signed-in session. Its "cloud" is a local folder (the CloudFolder setting): each account keeps its
// copies there under accounts/<name>/items/<id>, in the local store's layout. Calls run on a worker
// and call back from it, as a web client would; Initialize calls back on the caller's thread.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using CloudClipboardLib.clipboard;

namespace CloudClipboardLib.Services
{
    public class CloudApi : IDisposable
    {
        private const long DefaultQuota = 16L * 1024 * 1024 * 1024;

        private readonly string server;
        private readonly string sid;
        private readonly string accountFolder;
        /// <summary>Tells this machine's own synced uploads from those of other clients.</summary>
        private readonly string clientId;
        private bool initialized;
        private bool disposed;
        private string listStamp;

        internal CloudApi(string serverFolder, string sid, string accountName)
        {
            server = serverFolder;
            this.sid = sid;
            accountFolder = Path.Combine(Path.Combine(serverFolder, "accounts"), accountName);
            clientId = ConfigData.Get("ClientId");
            if (clientId == null)
            {
                clientId = Guid.NewGuid().ToString("N");
                ConfigData.Set("ClientId", clientId);
            }
        }

        private string ItemsFolder
        {
            get { return Path.Combine(accountFolder, "items"); }
        }

        /// <summary>The id of the newest synced upload and the client that made it.</summary>
        private string SyncedPath
        {
            get { return Path.Combine(accountFolder, "synced"); }
        }

        private static string DownloadFolder
        {
            get { return Path.Combine(ConfigData.BaseFolder, "download"); }
        }

        public bool InitializeCompleted()
        {
            return initialized;
        }

        public void Initialize(AsyncBooleanResult callback)
        {
            initialized = SessionValid();
            if (initialized)
            {
                Directory.CreateDirectory(ItemsFolder);
            }
            callback(initialized);
        }

        /// <summary>The copies in the cloud, the last uploaded or pasted first.</summary>
        public void clipboardUpdate(ClipboardListResult callback)
        {
            Run(() =>
            {
                List<ClipboardData> list = ListItems();
                listStamp = Stamp(list);
                callback(list, true);
            }, () => callback(null, false));
        }

        /// <summary>
        /// Calls back with the newest copy that another client uploaded with sync on (or null), and
        /// whether the list changed since it was last read.
        /// </summary>
        public void getSyncClipboardDataId(SyncClipboardDataIdResult callback)
        {
            Run(() =>
            {
                string id = null;
                if (File.Exists(SyncedPath))
                {
                    string[] synced = File.ReadAllText(SyncedPath).Split(' ');
                    if (synced.Length == 2 && synced[1] != clientId && Directory.Exists(Path.Combine(ItemsFolder, synced[0])))
                    {
                        id = synced[0];
                    }
                }
                callback(id, Stamp(ListItems()) != listStamp);
            }, () => callback(null, false));
        }

        /// <summary>Calls back with true when a deletion failed.</summary>
        public void clipboardDelete(List<string> ids, AsyncBooleanResult callback)
        {
            Run(() =>
            {
                foreach (string id in ids)
                {
                    Directory.Delete(Path.Combine(ItemsFolder, id), true);
                }
                callback(false);
            }, () => callback(true));
        }

        public void clipboardDeleteAll(AsyncBooleanResult callback)
        {
            Run(() =>
            {
                foreach (string item in Directory.GetDirectories(ItemsFolder))
                {
                    Directory.Delete(item, true);
                }
                callback(false);
            }, () => callback(true));
        }

        /// <summary>
        /// Downloads a copy into folder (null: the download folder): its one data file, or a .zip of
        /// all its files. State 0 downloaded, 1 no longer in the cloud, 2 failed.
        /// </summary>
        public void downloadClipboard(string id, string folder, DownloadClipboardResult callback, bool sync)
        {
            Run(() =>
            {
                string item = Path.Combine(ItemsFolder, id);
                if (!Directory.Exists(item))
                {
                    callback(null, 1, sync);
                    return;
                }
                ClipboardData data = Describe(item);
                string target = folder ?? Path.Combine(DownloadFolder, id);
                CloudClipboardUtils.DeleteFolder(target);
                Directory.CreateDirectory(target);
                List<KeyValuePair<string, string>> map = CloudClipboardUtils.ReadMap(item);
                if (map.Count == 1)
                {
                    data.localpath = Path.Combine(target, map[0].Value);
                    File.Copy(Path.Combine(item, map[0].Value), data.localpath);
                }
                else
                {
                    data.localpath = Path.Combine(target, id + ".zip");
                    using (ZipArchive zip = ZipFile.Open(data.localpath, ZipArchiveMode.Create))
                    {
                        foreach (string name in map.Select(entry => entry.Value).Concat(new[] { CloudClipboardUtils.MapName, CloudClipboardUtils.ThumbName }))
                        {
                            if (File.Exists(Path.Combine(item, name)))
                            {
                                zip.CreateEntryFromFile(Path.Combine(item, name), name);
                            }
                        }
                    }
                }
                callback(data, 0, sync);
            }, () => callback(null, 2, sync));
        }

        /// <summary>Marks a copy as pasted now, which puts it first in the list.</summary>
        public void clipboardPasteUpdate(string id, AsyncBooleanResult callback)
        {
            Run(() =>
            {
                string item = Path.Combine(ItemsFolder, id);
                if (Directory.Exists(item))
                {
                    File.WriteAllText(Path.Combine(item, "pasted"), CloudClipboardUtils.currentTimeMillis().ToString());
                }
                callback(Directory.Exists(item));
            }, () => callback(false));
        }

        /// <summary>Fetches the thumbnails not yet downloaded, telling each one, then whether all came.</summary>
        public void thumbnailDownload(ThumbnailDownloaded downloaded, AsyncBooleanResult callback)
        {
            Run(() =>
            {
                foreach (ClipboardData data in ListItems())
                {
                    if (data.thumbnailId != null && !File.Exists(data.thumbnailpath))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(data.thumbnailpath));
                        File.Copy(Path.Combine(Path.Combine(ItemsFolder, data.id), CloudClipboardUtils.ThumbName), data.thumbnailpath, true);
                        downloaded(data.id, data.thumbnailpath);
                    }
                }
                callback(true);
            }, () => callback(false));
        }

        public void Dispose()
        {
            disposed = true;
        }

        /// <summary>
        /// Copies the files of a copy's folder into the cloud as a new copy; with sync it becomes the
        /// copy that other clients take. Returns 0 or a setClipboardSaveResult value.
        /// </summary>
        internal int Upload(string folder, bool sync)
        {
            try
            {
                if (disposed || !SessionValid())
                {
                    return (int)CloudClipboardUtils.setClipboardSaveResult.ERROR_COPY_FAIL;
                }
                long quota;
                if (!long.TryParse(ConfigData.Get("CloudQuota"), out quota))
                {
                    quota = DefaultQuota;
                }
                Directory.CreateDirectory(ItemsFolder);
                if (Size(ItemsFolder) + Size(folder) > quota)
                {
                    return (int)CloudClipboardUtils.setClipboardSaveResult.ERROR_COPY_FAIL_FULL;
                }
                string incoming = Path.Combine(Path.Combine(accountFolder, "incoming"), Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(incoming);
                foreach (string file in Directory.GetFiles(folder))
                {
                    File.Copy(file, Path.Combine(incoming, Path.GetFileName(file)));
                }
                string item = CloudClipboardUtils.NewItemFolder(ItemsFolder);
                Directory.Move(incoming, item);
                if (sync)
                {
                    File.WriteAllText(SyncedPath, Path.GetFileName(item) + " " + clientId);
                }
                return 0;
            }
            catch (IOException e) when (CloudClipboardUtils.IsDiskFull(e))
            {
                return (int)CloudClipboardUtils.setClipboardSaveResult.ERROR_SAVE_FAIL_FULL;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                return (int)CloudClipboardUtils.setClipboardSaveResult.ERROR_COPY_FAIL;
            }
        }

        private bool SessionValid()
        {
            return File.Exists(CloudUtils.SessionPath(server, sid));
        }

        /// <summary>Runs a call on a worker; a closed session or a failing cloud folder takes the failure path.</summary>
        private void Run(Action call, Action failed)
        {
            Task.Run(() =>
            {
                bool ok = false;
                try
                {
                    if (!disposed && SessionValid())
                    {
                        call();
                        ok = true;
                    }
                }
                catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is InvalidDataException)
                {
                }
                if (!ok)
                {
                    failed();
                }
            });
        }

        private List<ClipboardData> ListItems()
        {
            List<ClipboardData> list = new List<ClipboardData>();
            if (Directory.Exists(ItemsFolder))
            {
                foreach (string item in Directory.GetDirectories(ItemsFolder))
                {
                    if (File.Exists(Path.Combine(item, CloudClipboardUtils.MapName)))
                    {
                        list.Add(Describe(item));
                    }
                }
            }
            return list.OrderByDescending(LastUsed).ToList();
        }

        private ClipboardData Describe(string item)
        {
            ClipboardData data = new ClipboardData { id = Path.GetFileName(item) };
            List<KeyValuePair<string, string>> map = CloudClipboardUtils.ReadMap(item);
            data.type = map.Select(entry => entry.Key).ToArray();
            foreach (string type in new[] { "text/html", "text/plain" })
            {
                KeyValuePair<string, string> entry = map.FirstOrDefault(pair => pair.Key == type);
                if (entry.Value != null && File.Exists(Path.Combine(item, entry.Value)))
                {
                    data.description = CloudClipboardUtils.makeDescription(File.ReadAllText(Path.Combine(item, entry.Value), Encoding.UTF8));
                }
            }
            if (File.Exists(Path.Combine(item, CloudClipboardUtils.ThumbName)))
            {
                data.thumbnailId = data.id;
                data.thumbnailpath = Path.Combine(Path.Combine(DownloadFolder, "thumbnails"), data.id + ".png");
            }
            return data;
        }

        private long LastUsed(ClipboardData data)
        {
            long id, pasted;
            long.TryParse(data.id, out id);
            string pastedPath = Path.Combine(Path.Combine(ItemsFolder, data.id), "pasted");
            return File.Exists(pastedPath) && long.TryParse(File.ReadAllText(pastedPath), out pasted) ? Math.Max(id, pasted) : id;
        }

        private string Stamp(List<ClipboardData> list)
        {
            return string.Join(",", list.Select(data => data.id + ":" + LastUsed(data)));
        }

        private static long Size(string folder)
        {
            return Directory.GetFiles(folder, "*", SearchOption.AllDirectories).Sum(file => new FileInfo(file).Length);
        }
    }
}
