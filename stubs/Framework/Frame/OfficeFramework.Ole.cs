// Stand-in for the maker's UI framework (Talretec.Frame): whether the app runs as an OLE server (its
// document embedded in another program's).
namespace Talretec.Frame
{
    public partial class OfficeFramework
    {
        /// <summary>Set when the app was started to serve an embedded document.</summary>
        public bool OleServerMode { get; set; }

        public bool IsOleServerMode()
        {
            return OleServerMode;
        }
    }
}
