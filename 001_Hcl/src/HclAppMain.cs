using System;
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
        /// <summary>Another instance hands this instance its command line (lParam: a COPYDATASTRUCT).</summary>
        public const int UM_FILE_OPEN = 0x8001;
        public const int WM_COMMAND = 0x0111;
        public const int WM_CONTEXTMENU = 0x007B;
        public const int WM_DROPFILES = 0x0233;

        /// <summary>Held from the start until the first frame has loaded.</summary>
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
            if (createdNew)
            {
                FrameMutex = mutex;
            }
            else
            {
                mutex.Dispose();
            }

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
            return started;
        }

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
