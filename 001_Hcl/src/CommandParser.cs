using System;
using System.Collections.Generic;

namespace Hcl
{
    /// <summary>
    /// Reads the program's command line. No argument, or an unknown switch, gives Empty: a new
    /// workbook; file paths open those files; the switches /dde, /Automation, /Embedding,
    /// /RegServer, /UnregServer, /p (print), /pt (print to printer, driver, port) and /vfs (a path
    /// of the engine's virtual file system) pick the other commands.
    /// </summary>
    public class CommandParser
    {
        public enum ShellCommandType
        {
            Empty,
            FileOpen,
            FileNew,
            FileDDE,
            appAutomated,
            appEmbedded,
            AppRegister,
            AppUnregister,
            FilePrint,
            FilePrintTo,
            FileVfs,
        }

        public CommandParser(string[] args)
        {
            List<string> paths = new List<string>();
            ShellCommand = ShellCommandType.Empty;
            for (int i = 0; i < args.Length; i++)
            {
                string arg = args[i];
                if (!IsSwitch(arg))
                {
                    paths.Add(arg);
                    if (ShellCommand == ShellCommandType.Empty)
                    {
                        ShellCommand = ShellCommandType.FileOpen;
                    }
                    continue;
                }
                switch (arg.Substring(1).ToLowerInvariant())
                {
                    case "dde":
                        ShellCommand = ShellCommandType.FileDDE;
                        break;
                    case "automation":
                        ShellCommand = ShellCommandType.appAutomated;
                        break;
                    case "embedding":
                        ShellCommand = ShellCommandType.appEmbedded;
                        break;
                    case "regserver":
                        ShellCommand = ShellCommandType.AppRegister;
                        break;
                    case "unregserver":
                        ShellCommand = ShellCommandType.AppUnregister;
                        break;
                    case "p":
                        ShellCommand = ShellCommandType.FilePrint;
                        break;
                    case "pt":
                        ShellCommand = ShellCommandType.FilePrintTo;
                        break;
                    case "vfs":
                        ShellCommand = ShellCommandType.FileVfs;
                        break;
                    default:
                        ShellCommand = ShellCommandType.Empty;
                        break;
                }
            }
            SourcePaths = paths.ToArray();
            SourcePath = SourcePaths.Length > 0 ? SourcePaths[0] : null;
            if (ShellCommand == ShellCommandType.FilePrintTo)
            {
                PrinterName = SourcePaths.Length > 1 ? SourcePaths[1] : null;
                PrinterDriver = SourcePaths.Length > 2 ? SourcePaths[2] : null;
                PrinterPort = SourcePaths.Length > 3 ? SourcePaths[3] : null;
            }
        }

        /// <summary>'-x' is a switch; so is '/x' when x has no further '/' (else it is a path on Unix).</summary>
        private static bool IsSwitch(string arg)
        {
            if (arg.StartsWith("-", StringComparison.Ordinal))
            {
                return true;
            }
            return arg.StartsWith("/", StringComparison.Ordinal) && arg.IndexOf('/', 1) < 0;
        }

        public ShellCommandType ShellCommand { get; set; }

        public string[] SourcePaths { get; private set; }

        public string SourcePath { get; private set; }

        public string PrinterName { get; private set; }

        public string PrinterDriver { get; private set; }

        public string PrinterPort { get; private set; }
    }
}
