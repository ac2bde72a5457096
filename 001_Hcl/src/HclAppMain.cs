using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;

namespace Hcl
{
    /// <summary>
    /// The start of the spreadsheet: reads the command line, sets the engine going through HclApp,
    /// runs the WPF application while a frame is open, and shuts the engine down at the end.
    /// </summary>
    public class HclAppMain
    {
        /// <summary>
        /// Another instance hands this instance its command line (lParam: a COPYDATASTRUCT). It is WM_COPYDATA,
        /// the one message whose data Windows copies into the receiving process.
        /// </summary>
        public const int UM_FILE_OPEN = 0x004A;
        public const int WM_COMMAND = 0x0111;
        public const int WM_CONTEXTMENU = 0x007B;
        public const int WM_DROPFILES = 0x0233;

        /// <summary>Held from the start until the first frame has loaded; the mutex lasts while this instance runs.</summary>
        public static Mutex FrameMutex { get; set; }

        /// <summary>How far the start has come, in percent; the spreadsheet shows no splash screen here.</summary>
        public static void UpdateSplashProgress(double percent)
        {
        }

        [STAThread]
        public static int Main(string[] args)
        {
            return new HclAppMain().Run(args) ? 0 : 1;
        }

        /// <summary>Runs the spreadsheet with this command line; false when the start failed.</summary>
        public bool Run(string[] args)
        {
            bool createdNew;
            Mutex mutex = new Mutex(true, "Hcl.FrameMutex", out createdNew);
            if (!createdNew)
            {
                // Another instance runs: once its first frame has loaded (it releases the mutex then), it opens this command line.
                mutex.WaitOne();
                SendToRunningInstance(args);
                mutex.ReleaseMutex();
                mutex.Dispose();
                return true;
            }
            FrameMutex = mutex;
            // A second handle keeps the mutex after the first frame has loaded and disposed FrameMutex.
            Mutex running = Mutex.OpenExisting("Hcl.FrameMutex");

            CommandParser parser = new CommandParser(args);
            HclApp app = HclApp.Instance;
            app.AppMain = this;
            app.PreProcessShellCommand(parser);
            app.FrameEngine.Init("hoffice", "110", "HCell");
            if (!app.CreateAppEngine())
            {
                app.ExitAppEngine();
                return false;
            }
            app.InitAppEngine(parser.ShellCommand == CommandParser.ShellCommandType.appEmbedded,
                              parser.ShellCommand == CommandParser.ShellCommandType.appAutomated ? 1 : 0);

            object application = CreateApplication();
            bool started = app.ProcessShellCommand(parser, true);
            if (started)
            {
                app.PostInitAppEngine();
                app.DelayInitialize();
                if (app.GetFrameCount() > 0)
                {
                    RunApplication(application);
                }
            }
            app.Exit();
            app.ExitAppEngine();
            running.Dispose();
            return started;
        }

        /// <summary>Hands the command line to the running instance's frame window, in the layout OpenFromOtherInstance reads.</summary>
        private static void SendToRunningInstance(string[] args)
        {
            string commandLine = string.Join(" ", Array.ConvertAll(args, arg => "\"" + arg + "\""));
            COPYDATASTRUCT data = new COPYDATASTRUCT { cbData = commandLine.Length * 2, lpData = Marshal.StringToHGlobalUni(commandLine) };
            foreach (Process other in Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName))
            {
                if (other.MainWindowHandle != IntPtr.Zero)
                {
                    SendMessage(other.MainWindowHandle, UM_FILE_OPEN, IntPtr.Zero, ref data);
                    break;
                }
            }
            Marshal.FreeHGlobal(data.lpData);
        }

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, ref COPYDATASTRUCT lParam);

        /// <summary>Opens the files of another instance's command line in this instance.</summary>
        public void OpenFromOtherInstance(long lParam)
        {
            if (lParam == 0)
            {
                return;
            }
            COPYDATASTRUCT data = (COPYDATASTRUCT)Marshal.PtrToStructure(new IntPtr(lParam), typeof(COPYDATASTRUCT));
            string commandLine = Marshal.PtrToStringUni(data.lpData, data.cbData / 2).TrimEnd('\0');
            HclApp.Instance.ProcessShellCommand(new CommandParser(SplitCommandLine(commandLine)), false);
        }

        /// <summary>Splits a command line at blanks, keeping quoted parts whole.</summary>
        private static string[] SplitCommandLine(string commandLine)
        {
            System.Collections.Generic.List<string> args = new System.Collections.Generic.List<string>();
            System.Text.StringBuilder current = new System.Text.StringBuilder();
            bool quoted = false;
            foreach (char c in commandLine)
            {
                if (c == '"')
                {
                    quoted = !quoted;
                }
                else if (char.IsWhiteSpace(c) && !quoted)
                {
                    if (current.Length > 0)
                    {
                        args.Add(current.ToString());
                        current.Clear();
                    }
                }
                else
                {
                    current.Append(c);
                }
            }
            if (current.Length > 0)
            {
                args.Add(current.ToString());
            }
            return args.ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static object CreateApplication()
        {
            return new System.Windows.Application();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void RunApplication(object application)
        {
            ((System.Windows.Application)application).Run();
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }
    }
}
