/*
 * Checks the application object as built by the HclStart fixture: the start sequence, the
 * companion service arguments, the idle loop, shell command handling and command-line parsing.
 * HclApp.Instance is read once per test class and holds state across tests, so counters and
 * message counts are read before a step and compared after it.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using global::Hcl;
using Xunit;

namespace Tests.Hcl
{
    [Collection("Hcl")]
    public class HclAppTests
    {
        private readonly HclStart start;
        private readonly HclApp app = HclApp.Instance;

        /// <summary>
        /// xUnit supplies HclStart as a collection fixture, so startup has already run before any
        /// test here.
        /// </summary>
        public HclAppTests(HclStart start)
        {
            this.start = start;
        }

        [Fact]
        public void TheStartSequenceBuildsTheEngineOnTheFrameworkAndBindsTheCommandList()
        {
            Assert.True(start.Created);
            Assert.True(start.PostInitialized);
            Assert.True(app.AppProxy.ServerRegistered);
            Assert.Same(HclApp.Framework, app.AppProxy.Framework);
            Assert.Same(app, app.AppProxy.Site);
            Assert.True(app.AppProxy.CanCreateNewFrame());

            // Command id 53314 is expected to resolve to PrintPreview with a SetId of -1.
            HclCommand preview = HclApp.CommandManager.GetCommand(53314) as HclCommand;
            Assert.Equal("PrintPreview", preview.Name);
            Assert.Equal(-1, preview.SetId);
        }

        [Fact]
        public void TheDelayedStartHooksTheCompanionServiceAndTheManualStartAsksForVoiceAndInput()
        {
            // The delayed start leaves the service arguments empty but installs the communication
            // handler; only the manual start fills in the arguments.
            Assert.Equal("", app.FrameEngine.ServiceHostArguments);
            Assert.NotNull(app.FrameEngine.HNetCommunicateHandler);

            app.InitHNetComServiceManual();

            Assert.Equal("-F HFK_VC HFK_SI", app.FrameEngine.ServiceHostArguments);
        }

        [Fact]
        public void AnIdlePeriodRunsThreeEnginePassesAndClearsNativeMemoryOnlyOnTheFirst()
        {
            // Passes 0 to 2 report more work and pass 3 ends the period, after which 0 starts a
            // new one. All five calls count as engine passes, but only one native memory clear
            // results. ClearNativeMemory(true) then adds no clear, while false adds one.
            int idle = app.AppProxy.IdleCount;
            int cleared = app.AppProxy.ClearMemoryCount;

            Assert.True(app.OnIdle(0));
            Assert.True(app.OnIdle(1));
            Assert.True(app.OnIdle(2));
            Assert.False(app.OnIdle(3));
            Assert.True(app.OnIdle(0));

            Assert.Equal(idle + 5, app.AppProxy.IdleCount);
            Assert.Equal(cleared + 1, app.AppProxy.ClearMemoryCount);
            app.ClearNativeMemory(true);
            Assert.Equal(cleared + 1, app.AppProxy.ClearMemoryCount);
            app.ClearNativeMemory(false);
            Assert.Equal(cleared + 2, app.AppProxy.ClearMemoryCount);
        }

        [Fact]
        public void ShellCommandsThatOpenNothingMakeNoFrame()
        {
            // A folder and then a file path: the folder is refused with the
            // IDS_DISABLE_OPEN_FOLDER message, and the call returns false without creating a
            // frame.
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "hcl folder")).FullName;
            int messages = HclApp.Framework.Messages.Count;

            Assert.False(app.ProcessShellCommand(new CommandParser(new[] { folder, Path.Combine(folder, "later.cell") }), true));

            Assert.Equal(messages + 1, HclApp.Framework.Messages.Count);
            Assert.Equal("IDS_DISABLE_OPEN_FOLDER", HclApp.Framework.Messages[messages]);
            Assert.Equal(0, app.GetFrameCount());
            Assert.Null(app.GetFrame(folder));
            // With no frames open, Exit succeeds without starting an async close of all frames.
            Assert.True(app.Exit());
            Assert.False(HclApp.FrameManager.isAsyncAllClose);
        }

        [Fact]
        public void AnotherInstancesCommandLineIsRunAsAShellCommandWithQuotedPathsKeptWhole()
        {
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "hcl other")).FullName;
            int messages = HclApp.Framework.Messages.Count;
            // Quoting keeps the folder name, which contains a space, as one argument.
            string commandLine = "\"" + folder + "\"";
            IntPtr text = Marshal.StringToHGlobalUni(commandLine);
            // Three pointer-sized slots: zero, then the text's byte length, then the text pointer.
            // The length is Length * 2 because StringToHGlobalUni writes two bytes per char.
            IntPtr data = Marshal.AllocHGlobal(3 * IntPtr.Size);
            try
            {
                Marshal.WriteIntPtr(data, 0, IntPtr.Zero);
                Marshal.WriteInt32(data, IntPtr.Size, commandLine.Length * 2);
                Marshal.WriteIntPtr(data, 2 * IntPtr.Size, text);

                new HclAppMain().OpenFromOtherInstance(data.ToInt64());
            }
            finally
            {
                // Both unmanaged blocks are freed even if the call throws.
                Marshal.FreeHGlobal(data);
                Marshal.FreeHGlobal(text);
            }

            // The quoted folder is refused with one message and no frame opens.
            Assert.Equal(messages + 1, HclApp.Framework.Messages.Count);
            Assert.Equal(0, app.GetFrameCount());
        }

        [Fact]
        public void TheCommandLineNamesTheShellCommand()
        {
            // No arguments give Empty; plain paths give FileOpen with every path kept; /pt takes
            // the file, then printer, driver and port in that order; -Embedding gives appEmbedded;
            // an unknown switch gives Empty.
            Assert.Equal(CommandParser.ShellCommandType.Empty, new CommandParser(new string[0]).ShellCommand);

            CommandParser open = new CommandParser(new[] { "a.cell", "b.xlsx" });
            Assert.Equal(CommandParser.ShellCommandType.FileOpen, open.ShellCommand);
            Assert.Equal(new[] { "a.cell", "b.xlsx" }, open.SourcePaths);

            CommandParser printTo = new CommandParser(new[] { "/pt", "a.cell", "Printer", "Driver", "Port" });
            Assert.Equal(CommandParser.ShellCommandType.FilePrintTo, printTo.ShellCommand);
            Assert.Equal("a.cell", printTo.SourcePath);
            Assert.Equal(new[] { "Printer", "Driver", "Port" }, new[] { printTo.PrinterName, printTo.PrinterDriver, printTo.PrinterPort });

            Assert.Equal(CommandParser.ShellCommandType.appEmbedded, new CommandParser(new[] { "-Embedding" }).ShellCommand);
            Assert.Equal(CommandParser.ShellCommandType.Empty, new CommandParser(new[] { "/bogus" }).ShellCommand);
        }
    }
}
