// Stand-in for the maker's UI framework (Talretec.Frame): makes and keeps the frame windows of an app.
using System;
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

        /// <summary>True while the app closes all its frames at once.</summary>
        public bool isAsyncAllClose;

        /// <summary>Raised when the UX XML (menus, tool boxes) is reloaded.</summary>
        public event EventHandler UxXmlChanged;

        /// <summary>The app's handlers of view events, by view id and event name.</summary>
        public Dictionary<string, ViewEventHandler> EventHandlers { get; } = new Dictionary<string, ViewEventHandler>();

        public void RegisterEventHandler(string viewId, string eventName, ViewEventHandler handler)
        {
            ViewEventHandler old;
            EventHandlers.TryGetValue(viewId + "/" + eventName, out old);
            EventHandlers[viewId + "/" + eventName] = old + handler;
        }

        internal void ForEach(Action<FrameWindow> action)
        {
            frames.ForEach(action);
        }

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
            frame.Activated += f => CurrentFrame = f;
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
