// Stand-in for the maker's UI framework (Talretec.Office.Util): the office suite's shared helpers for an
// app's frames: automation site, engine resource sites, recent files, cloud locks, the shared opener.
using System;
using System.Collections.Generic;

namespace Talretec.Office.Util
{
    public class FrameAutomationSite : IDisposable
    {
        public Talretec.Controls.Views.FrameWindow FrameWindow { get; set; }

        /// <summary>True once an automation call has changed the frame since plug-ins were registered.</summary>
        public bool IsExecutedModifyMethod { get; set; }

        public void Dispose()
        {
            FrameWindow = null;
        }
    }

    /// <summary>A resource site of the native engine: the engine's access to the framework's resources.</summary>
    public class ResSite
    {
        public ResSite(Talretec.Controls.Engine engine)
        {
            Engine = engine;
        }

        public Talretec.Controls.Engine Engine { get; private set; }
    }

    public class ShapeEngineResSite : ResSite
    {
        public ShapeEngineResSite(Talretec.Controls.Engine engine) : base(engine)
        {
        }
    }

    public class UIEngineResSite : ResSite
    {
        public UIEngineResSite(Talretec.Controls.Engine engine) : base(engine)
        {
        }
    }

    public class EditorResSite : ResSite
    {
        public EditorResSite(Talretec.Controls.Engine engine) : base(engine)
        {
        }
    }

    public class TableResSite : ResSite
    {
        public TableResSite(Talretec.Controls.Engine engine) : base(engine)
        {
        }
    }

    public class ChartResSite : ResSite
    {
        public ChartResSite(Talretec.Controls.Engine engine) : base(engine)
        {
        }
    }

    public class DiagramEngineResSite : ResSite
    {
        public DiagramEngineResSite(Talretec.Controls.Engine engine) : base(engine)
        {
        }
    }

    public partial class OfficeRecentManager : Talretec.Controls.Manager.RecentManager
    {
        /// <summary>The options of the last save as PDF, as name and value.</summary>
        public List<KeyValuePair<string, string>> SaveAsPdfOptions { get; } = new List<KeyValuePair<string, string>>();

        public void GetSaveAsPdfOption(ref List<KeyValuePair<string, string>> options)
        {
            options.AddRange(SaveAsPdfOptions);
        }
    }

    /// <summary>The cloud drive's file locks.</summary>
    public static class NetfficeUtil
    {
        public static HashSet<string> LockedFiles { get; } = new HashSet<string>();

        public static void FileUnlock(Talretec.Controls.Engine engine, string path)
        {
            if (path != null)
            {
                LockedFiles.Remove(path);
            }
        }
    }

    public static partial class OfficeUtil
    {
        /// <summary>
        /// Hands a file that belongs to another program of the suite to that program; true when it
        /// did. No other program of the suite is installed here, so every file stays with the caller.
        /// </summary>
        public static bool OpenOfficeFile(Talretec.Controls.Engine engine, string path, int appKind, bool showError)
        {
            return false;
        }

        /// <summary>Starts the program on the file; with wait, returns when it ends. False when it could not start.</summary>
        public static bool OfficeProcessStart(string program, string verb, string path, bool wait)
        {
            if (string.IsNullOrEmpty(program) || !System.IO.File.Exists(program))
            {
                return false;
            }
            using (System.Diagnostics.Process process = System.Diagnostics.Process.Start(program, "\"" + path + "\""))
            {
                if (wait && process != null)
                {
                    process.WaitForExit();
                }
                return process != null;
            }
        }
    }

    /// <summary>The embedded web browser shared by the suite's panes.</summary>
    public static class TalretecWebBrowserUtil
    {
        public static bool IsShutdown { get; private set; }

        public static void Shutdown()
        {
            IsShutdown = true;
        }

        public static void Close()
        {
        }
    }
}

namespace Talretec.Office.Util
{
    /// <summary>The settings of the suite kept in the user's cloud space.</summary>
    public static class TalretecSpaceConfigUtil
    {
        /// <summary>True while this machine holds the settings downloaded from the user's space.</summary>
        public static bool ConfigsDownloaded { get; private set; }

        public static void DownloadConfigs(Talretec.Controls.Engine engine)
        {
            ConfigsDownloaded = true;
        }

        /// <summary>Drops the settings of the user's space from this machine.</summary>
        public static void Logout(Talretec.Controls.Engine engine)
        {
            ConfigsDownloaded = false;
        }
    }

    /// <summary>The suite's add-in programs, installed beside it on demand.</summary>
    public static class InternalAddin
    {
        /// <summary>The add-ins the user was offered to download, by name, oldest first.</summary>
        public static List<string> OfferedDownloads { get; } = new List<string>();

        public static bool TalretecExistInternalAddin(string path)
        {
            return System.IO.File.Exists(path);
        }

        public static void TalretecDownloadInternalAddin(string addinNameId)
        {
            OfferedDownloads.Add(addinNameId);
        }
    }
}
