// Stand-in for the cloud clipboard service client (CloudClipboardLib): the program's settings, kept as
// key=value lines in a file under the user's local application data.
using System;
using System.Collections.Generic;
using System.IO;

namespace CloudClipboardLib
{
    public static class ConfigData
    {
        private static readonly object settingsLock = new object();

        /// <summary>The folder that holds the settings, the local store, downloads and, by default, the cloud.</summary>
        internal static string BaseFolder
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CloudClipboard"); }
        }

        private static string SettingsPath
        {
            get { return Path.Combine(BaseFolder, "settings"); }
        }

        /// <summary>0 is online (the cloud), above 0 is local PC mode.</summary>
        public static int GetOnOffMode() { return GetInt("OnOffMode", 0); }
        public static void SetOnOffMode(int mode) { Set("OnOffMode", mode.ToString()); }

        public static bool GetAutoSave() { return GetInt("AutoSave", 1) != 0; }
        public static void SetAutoSave(bool on) { Set("AutoSave", on ? "1" : "0"); }

        public static bool GetAutoSync() { return GetInt("AutoSync", 1) != 0; }
        public static void SetAutoSync(bool on) { Set("AutoSync", on ? "1" : "0"); }

        /// <summary>Seconds between two looks at the cloud for a newer synced copy.</summary>
        public static int GetAutoSyncSec() { return GetInt("AutoSyncSec", 5); }
        public static void SetAutoSyncSec(int seconds) { Set("AutoSyncSec", seconds.ToString()); }

        /// <summary>Whether a finished auto upload is told in a balloon.</summary>
        public static bool GetSyncNotification() { return GetInt("SyncNotification", 1) != 0; }
        public static void SetSyncNotification(bool on) { Set("SyncNotification", on ? "1" : "0"); }

        private static int GetInt(string key, int fallback)
        {
            int value;
            return int.TryParse(Get(key), out value) ? value : fallback;
        }

        internal static string Get(string key)
        {
            string value;
            return Read().TryGetValue(key, out value) ? value : null;
        }

        /// <summary>Sets a setting, or removes it when value is null, and writes the file.</summary>
        internal static void Set(string key, string value)
        {
            lock (settingsLock)
            {
                Dictionary<string, string> settings = Read();
                if (value == null)
                {
                    settings.Remove(key);
                }
                else
                {
                    settings[key] = value;
                }
                Directory.CreateDirectory(BaseFolder);
                List<string> lines = new List<string>();
                foreach (KeyValuePair<string, string> pair in settings)
                {
                    lines.Add(pair.Key + "=" + pair.Value);
                }
                File.WriteAllLines(SettingsPath, lines);
            }
        }

        private static Dictionary<string, string> Read()
        {
            Dictionary<string, string> settings = new Dictionary<string, string>();
            lock (settingsLock)
            {
                if (File.Exists(SettingsPath))
                {
                    foreach (string line in File.ReadAllLines(SettingsPath))
                    {
                        int eq = line.IndexOf('=');
                        if (eq > 0)
                        {
                            settings[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
                        }
                    }
                }
            }
            return settings;
        }
    }
}
