// Stand-in for the maker's UI framework (Talretec.Controls.Views): a frame window. It keeps what its
// callers set; its WPF window (FrameWindowImpl) is made only when it is shown.
using System;
using System.Windows.Interop;
using Talretec.Controls.Native;

namespace Talretec.Controls.Views
{
    public delegate void FrameEventHandler(FrameWindow frame);

    public partial class FrameWindow
    {
        private object impl;

        public FrameWindow(Engine engine)
        {
            Engine = engine;
        }

        public Engine Engine { get; private set; }

        /// <summary>The native window that owns this one.</summary>
        public IntPtr Owner { get; set; }

        public event FrameEventHandler Closed;

        public System.Windows.UIElement Impl
        {
            get
            {
                if (impl == null)
                {
                    FrameWindowImpl window = new FrameWindowImpl();
                    window.Closed += (sender, e) => OnClosed();
                    impl = window;
                    AttachImpl(window);
                }
                return (System.Windows.UIElement)impl;
            }
        }

        /// <summary>Shows the window modal to its owner and returns when it closes.</summary>
        public bool? ShowDialog()
        {
            FrameWindowImpl window = (FrameWindowImpl)Impl;
            new WindowInteropHelper(window).Owner = Owner;
            return window.ShowDialog();
        }

        public void Close()
        {
            if (impl != null)
            {
                OnImpl(() => ((FrameWindowImpl)impl).Close());
            }
            else if (RaiseClosing())
            {
                OnClosed();
            }
        }

        private void OnClosed()
        {
            impl = null;
            if (Closed != null)
            {
                Closed(this);
            }
        }
    }
}
