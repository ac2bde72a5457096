// Stand-in for the native engine (HclAppModule): the sites through which the engine calls back into the
// app, and the marker that names the document an action runs on.
namespace HclAppModule
{
    /// <summary>The app, as the engine sees it.</summary>
    public interface IHclAppSiteCli
    {
        /// <summary>Starts the companion (voice control) service; the engine asks at its delayed start.</summary>
        void InitHNetComService();
    }

    /// <summary>A frame, as the engine sees it.</summary>
    public interface IHclFrameSiteCli
    {
        bool CloseFrame(int option);

        /// <summary>Switches the frame to the normal (0) or print-preview (1) layout.</summary>
        void SetActiveLayout(int layoutType);

        /// <summary>Asks the user where to save; false when the user cancels.</summary>
        bool GetSaveAsFilename(ref string path, ref uint saveAttr, ref int filterIndex, string initialFileName, string fileFilter, string dialogTitle);

        /// <summary>Shows the document's name and state in the frame's title.</summary>
        void UpdateCaption();

        void NeedsRecoverSplitHorz(int height);

        void NeedsRecoverSplitVert(int width);
    }

    public interface IHclSmartTagSiteCli
    {
    }

    /// <summary>The office framework, as the engine sees it.</summary>
    public interface IOfficeFrameworkSiteCli
    {
    }

    /// <summary>Names the frame (and so the document) that an action runs on.</summary>
    public class HclMarker
    {
        public HclMarker(HclFrameProxy frame)
        {
            Frame = frame;
        }

        public HclFrameProxy Frame { get; private set; }
    }
}
