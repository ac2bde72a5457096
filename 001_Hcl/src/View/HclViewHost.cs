/*
 * Creates a bare child window of the system static class as the WPF host's native content, for the
 * engine to draw into, and destroys it when WPF tears the host down.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Interop;

namespace Hcl.View
{
    /// <summary>
    /// Hosts the engine's native sheet view: a child window that the engine draws the sheet into.
    /// </summary>
    public class HclViewHost : HwndHost
    {
        private const int WS_CHILD = 0x40000000;
        private const int WS_VISIBLE = 0x10000000;
        private const int WS_CLIPCHILDREN = 0x02000000;

        protected override HandleRef BuildWindowCore(HandleRef hwndParent)
        {
            // Width and height start at zero because HwndHost moves and sizes the child to its
            // layout slot. WS_CLIPCHILDREN keeps this window from painting over its own child
            // windows.
            IntPtr hwnd = CreateWindowEx(0, "static", string.Empty, WS_CHILD | WS_VISIBLE | WS_CLIPCHILDREN, 0, 0, 0, 0, hwndParent.Handle, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
            return new HandleRef(this, hwnd);
        }

        protected override void DestroyWindowCore(HandleRef hwnd)
        {
            DestroyWindow(hwnd.Handle);
        }

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr CreateWindowEx(int exStyle, string className, string windowName, int style, int x, int y, int width, int height, IntPtr parent, IntPtr menu, IntPtr instance, IntPtr param);

        [DllImport("user32.dll")]
        private static extern bool DestroyWindow(IntPtr hwnd);
    }
}
