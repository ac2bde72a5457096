// Stand-in for the maker's UI framework (Talretec.Controls.Native): the WPF window of a frame.
using System;
using System.Windows.Interop;
using Talretec.Controls.Views;

namespace Talretec.Controls.Native
{
    public class FrameWindowImpl : System.Windows.Window
    {
        /// <summary>The raw window messages of this window, before WPF routes them.</summary>
        public event WindowMessageProcHandler WindowMessageProc;

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            HwndSource source = (HwndSource)System.Windows.PresentationSource.FromVisual(this);
            source.AddHook(Hook);
        }

        private IntPtr Hook(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            return WindowMessageProc == null ? IntPtr.Zero : WindowMessageProc(hwnd, msg, wParam, lParam, ref handled);
        }
    }
}
