using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using CefSharp;
using CloudClipboard.View;
using Talretec.Controls.Views;
using Talretec.Frame;

namespace CloudClipboard
{
    /// <summary>
    /// The cloud clipboard program: its frame engine, and the frame window that hosts MainFrame and
    /// hands it the window's events and the clipboard's updates. The browser runs while the program does.
    /// </summary>
    public partial class App : Application
    {
        private const int WM_CLIPBOARDUPDATE = 0x031D;

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool AddClipboardFormatListener(IntPtr hwnd);

        private MainFrame mainFrame;

        public static App Instance
        {
            get { return (App)Current; }
        }

        public static FrameManager FrameManager
        {
            get { return Instance.FrameEngine.FrameManager; }
        }

        public FrameEngine FrameEngine { get; private set; }

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            Cef.Initialize();
            FrameEngine = new FrameEngine();

            FrameWindow frame = (FrameWindow)FrameEngine.FrameManager.CreateFrame(null, false, true, true);
            Window window = (Window)frame.GetNativeImpl();
            window.Title = FrameEngine.ControlEngine.StringManager.GetString("IDS_AppName");
            window.Width = 720;
            window.Height = 480;
            // The views read the main window's state, so it is set before MainFrame is made.
            MainWindow = window;
            mainFrame = new MainFrame();
            window.Content = mainFrame;

            mainFrame.frameShowEvent += (sender, args) =>
            {
                window.Show();
                if (window.WindowState == WindowState.Minimized)
                {
                    window.WindowState = WindowState.Normal;
                }
                window.Activate();
            };
            mainFrame.frameExitEvent += (sender, args) => window.Close();
            mainFrame.isShowFrame += () => window.IsVisible;
            window.Activated += (sender, args) => mainFrame.FrameActivated();
            window.Deactivated += (sender, args) => mainFrame.Deactivated();
            window.StateChanged += (sender, args) => mainFrame.StateChanged();
            window.Closed += (sender, args) => mainFrame.FrameClosed();
            window.SourceInitialized += (sender, args) =>
            {
                IntPtr hwnd = new WindowInteropHelper(window).Handle;
                HwndSource.FromHwnd(hwnd).AddHook(WndProc);
                AddClipboardFormatListener(hwnd);
            };
            window.Show();
        }

        protected override void OnExit(ExitEventArgs e)
        {
            FrameEngine.Exit();
            FrameEngine = null;
            Cef.Shutdown();
            base.OnExit(e);
        }

        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == WM_CLIPBOARDUPDATE)
            {
                mainFrame.ClipboardEventProcess();
            }
            return IntPtr.Zero;
        }
    }
}
