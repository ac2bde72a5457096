// Stand-in for the maker's UI framework (Talretec.Controls.Native): the Win32 calls and constants that
// the framework hands its apps.
using System;
using System.Runtime.InteropServices;
using System.Windows.Input;

namespace Talretec.Controls.Native
{
    public delegate void StringEventHandler(object sender, string e);

    public enum LauncherBodyType
    {
        All,
        None,
    }

    public struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }

    public static class WinDef
    {
        public const int SW_HIDE = 0;
        public const int WM_PAINT = 0x000F;
        public const int WM_TIMER = 0x0113;
        public const int WM_SYSTIMER = 0x0118;
        public const int WM_MOUSEMOVE = 0x0200;
        public const int VK_LBUTTON = 0x01;
    }

    /// <summary>How a file association is looked up (shlwapi).</summary>
    public enum ASSOCF
    {
        ASSOCF_INIT_NOREMAPCLSID = 1,
        Init_NoRemapCLSID = ASSOCF_INIT_NOREMAPCLSID,
    }

    /// <summary>What a file association lookup gives (shlwapi).</summary>
    public enum ASSOCSTR
    {
        ASSOCSTR_EXECUTABLE = 2,
        Executable = ASSOCSTR_EXECUTABLE,
    }

    public static class NativeMethods
    {
        public enum ShowCommands
        {
            SW_NORMAL = 1,
        }

        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr ShellExecute(IntPtr hwnd, string operation, string file, string parameters, string directory, ShowCommands showCommand);

        [DllImport("user32.dll")]
        public static extern bool PeekMessage(ref System.Windows.Interop.MSG msg, IntPtr hwnd, uint filterMin, uint filterMax, uint remove);

        [DllImport("user32.dll")]
        public static extern short GetKeyState(int virtualKey);

        [DllImport("user32.dll")]
        public static extern IntPtr GetFocus();

        [DllImport("user32.dll")]
        public static extern IntPtr SetFocus(IntPtr hwnd);
    }

    public static class ExtensionMethods
    {
        /// <summary>
        /// Lets go of an event's subscribers at the end of its owner's life. A delegate is a value:
        /// the owner's field keeps its list, so this only drops the reference the call was given.
        /// </summary>
        public static void Dispose(Delegate handler)
        {
        }

        /// <summary>The key that was pressed, also when Alt (System) or an IME took it.</summary>
        public static Key GetRealKey(this KeyEventArgs e)
        {
            if (e.Key == Key.System)
            {
                return e.SystemKey;
            }
            return e.Key == Key.ImeProcessed ? e.ImeProcessedKey : e.Key;
        }

        public static bool IsModifierKey(this Key key)
        {
            switch (key)
            {
                case Key.LeftCtrl:
                case Key.RightCtrl:
                case Key.LeftShift:
                case Key.RightShift:
                case Key.LeftAlt:
                case Key.RightAlt:
                case Key.LWin:
                case Key.RWin:
                    return true;
            }
            return false;
        }
    }
}
