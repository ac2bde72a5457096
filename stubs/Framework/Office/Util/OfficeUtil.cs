// Stand-in for the maker's UI framework (Talretec.Office.Util): the office suite's shared helpers for an
// app's frames: automation site, engine resource sites, recent files and colours, cloud locks, the shared
// opener, the shell's file associations and colours out of the engine's parameter sets.
using System;
using System.Collections.Generic;
using Talretec.Controls.Native;
using Talretec.Controls.Widgets;
using TalretecParameterSetModule;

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

    public class OfficeRecentManager : Talretec.Controls.Manager.RecentManager
    {
        private readonly Dictionary<string, List<ColorInfo>> recentColors = new Dictionary<string, List<ColorInfo>>();

        /// <summary>The colours used lately in the app, newest first.</summary>
        public List<ColorInfo> GetColors(string appName, object filter)
        {
            List<ColorInfo> colors;
            if (!recentColors.TryGetValue(appName ?? string.Empty, out colors))
            {
                colors = new List<ColorInfo>();
                recentColors[appName ?? string.Empty] = colors;
            }
            return colors;
        }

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

    public static class OfficeUtil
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

        /// <summary>The programs that open each file type ("open" verb), by extension: this machine's associations.</summary>
        public static Dictionary<string, string> Associations { get; } = new Dictionary<string, string>();

        /// <summary>The executable associated with the extension; null when there is none.</summary>
        public static string AssocQueryString(ASSOCF flags, ASSOCSTR kind, string assoc, string extra)
        {
            string program;
            return kind == ASSOCSTR.Executable && assoc != null && Associations.TryGetValue(assoc, out program) ? program : null;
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

    public static class ParameterSetUtil
    {
        /// <summary>The item of a colour set that holds its COLORREF (0x00BBGGRR).</summary>
        public const uint ColorRefItem = 1;

        /// <summary>The colour of a colour set; null for no set or a set without a colour.</summary>
        public static ColorInfo ToColorInfo(TalretecParameterSet set)
        {
            if (set == null || !set.ItemExist(ColorRefItem))
            {
                return null;
            }
            uint rgb = set.GetUInt(ColorRefItem);
            return new ColorInfo(System.Windows.Media.Color.FromRgb((byte)(rgb & 0xFF), (byte)((rgb >> 8) & 0xFF), (byte)((rgb >> 16) & 0xFF)), null, null);
        }

        /// <summary>The theme colours that a colour set refers to.</summary>
        public static ColorScheme ToColorScheme(TalretecParameterSet set)
        {
            return set == null ? null : new ColorScheme(set.SetId);
        }
    }
}

namespace Talretec.Office.ParameterSet
{
    /// <summary>The items of the engine's cell format set (UIHelper.GetFormatInfoSet).</summary>
    public static class FormatInfo
    {
        public enum FormatItemType : uint
        {
            FIT_ITEM_FIT_CELL = 1,
            FIT_ITEM_FIT_SIZE = 2,
            FIT_ITEM_FIT_WIDTH = 3,
            FIT_ITEM_FIT_CELL_VALUE = 4,
            TEXT_DIRECTION = 5,
            TEXT_ROTATION = 6,
        }
    }
}

namespace Talretec.Office.Controls.Widgets
{
    /// <summary>The font name combo: the name shown and the icon of the font's type.</summary>
    public class FontNameCombo : Talretec.Controls.Widgets.Widget
    {
        public bool IsDropDownOpen { get; set; }

        public string Text { get; set; }

        /// <summary>The image index of the font type icon shown before the name.</summary>
        public int TypeIcon { get; private set; } = -1;

        public void SetTypeIcon(int imageIndex)
        {
            TypeIcon = imageIndex;
        }
    }
}
