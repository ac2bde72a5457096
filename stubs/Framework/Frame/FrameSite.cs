// Stand-in for the maker's UI framework (Talretec.Controls): arranges the frame windows of an app.
using Talretec.Controls.Views;

namespace Talretec.Controls
{
    public class FrameSite
    {
        private readonly Talretec.Frame.FrameManager frameManager;

        public FrameSite(Talretec.Frame.FrameManager frameManager)
        {
            this.frameManager = frameManager;
        }

        public FrameWindow CurrentFrame
        {
            get { return frameManager.CurrentFrame; }
        }

        public void WindowAlignCascade()
        {
            frameManager.ForEach(f => f.Normalize());
        }

        public void WindowAlignTile(int horizontal)
        {
            frameManager.ForEach(f => f.Normalize());
        }

        public void WindowMinimizeAll()
        {
            frameManager.ForEach(f => f.Minimize());
        }
    }
}
