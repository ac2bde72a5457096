// Stand-in for the cloud clipboard service client (CloudClipboardLib.clipboard): one copy in the cloud.
namespace CloudClipboardLib.clipboard
{
    public class ClipboardData
    {
        public string id;

        /// <summary>The formats of the copy, as in its mimetypes_map (text/plain, text/html, CF_BITMAP).</summary>
        public string[] type;

        public string description;

        /// <summary>Set when the copy has a thumbnail in the cloud.</summary>
        public string thumbnailId;

        /// <summary>Where the thumbnail is, or will be once thumbnailDownload fetched it.</summary>
        public string thumbnailpath;

        /// <summary>The downloaded file: the one data file of the copy, or a .zip of all its files.</summary>
        public string localpath;
    }
}
