// Stand-in for the maker's UI framework (Talretec.Frame): makes and keeps the frame windows of an app.
using System.Collections.Generic;
using Talretec.Controls;
using Talretec.Controls.Views;

namespace Talretec.Frame
{
    public class FrameManager
    {
        private readonly Engine engine;
        private readonly List<FrameWindow> frames = new List<FrameWindow>();

        public FrameManager(Engine engine)
        {
            this.engine = engine;
        }

        public FrameWindow CurrentFrame { get; set; }

        public object CreateFrame(FrameEventHandler closed, bool isAutomated, bool visible, bool activate)
        {
            FrameWindow frame = new FrameWindow(engine);
            frame.Closed += f =>
            {
                frames.Remove(f);
                if (CurrentFrame == f)
                {
                    CurrentFrame = null;
                }
            };
            if (closed != null)
            {
                frame.Closed += closed;
            }
            frames.Add(frame);
            CurrentFrame = frame;
            return frame;
        }

        public void CloseAll()
        {
            foreach (FrameWindow frame in frames.ToArray())
            {
                frame.Close();
            }
        }
    }
}
