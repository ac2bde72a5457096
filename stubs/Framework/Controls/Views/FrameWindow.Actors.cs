// Stand-in for the maker's UI framework (Talretec.Controls.Views): what the spreadsheet's actors ask of a
// frame window (bring it to the front, refresh its widgets).
namespace Talretec.Controls.Views
{
    public partial class FrameWindow
    {
        /// <summary>How often the frame's widgets were asked to refresh, and the kind asked last.</summary>
        public int WidgetUpdateCount { get; private set; }

        public int LastUpdateType { get; private set; }

        /// <summary>Brings the frame to the front and makes it the app's current frame.</summary>
        public void ActivateFrame()
        {
            Normalize();
            Activate();
        }

        /// <summary>Refreshes the frame's widgets of this kind (a HwpUiState mask).</summary>
        public void Update(int updateType)
        {
            WidgetUpdateCount++;
            LastUpdateType = updateType;
        }
    }
}
