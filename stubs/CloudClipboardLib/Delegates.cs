// Stand-in for the cloud clipboard service client (CloudClipboardLib): the callback types of its calls.
using System.Collections.Generic;
using CloudClipboardLib.clipboard;

namespace CloudClipboardLib
{
    public delegate void AsyncBooleanResult(bool result);

    public delegate void loginCompleted(bool result);

    /// <summary>0 saved, 1 the store is full, 2 failed.</summary>
    public delegate void localSaveCompleted(int result, bool sync);

    /// <summary>0 uploaded, or a CloudClipboardUtils.setClipboardSaveResult value.</summary>
    public delegate void setClipboardResult(int result, bool sync);

    /// <summary>id: the newest copy synced from another client, or null; update: the list changed.</summary>
    public delegate void SyncClipboardDataIdResult(string id, bool update);

    public delegate void ClipboardListResult(List<ClipboardData> list, bool result);

    /// <summary>state 0 downloaded, 1 no longer in the cloud, 2 failed.</summary>
    public delegate void DownloadClipboardResult(ClipboardData data, int state, bool sync);

    public delegate void ThumbnailDownloaded(string id, string thumbnailPath);

    public delegate void UnZipDataResult(bool sync, System.Windows.Forms.DataObject data);
}
