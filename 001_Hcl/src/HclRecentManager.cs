namespace Hcl
{
    using System.Collections.Generic;

    /// <summary>
    /// The spreadsheet's recent files and start-screen settings: per app, whether the user asked
    /// the start screen (launcher) not to show again.
    /// </summary>
    internal class HclRecentManager : Talretec.Office.Util.OfficeRecentManager
    {
        private readonly HashSet<string> launcherDontShowAgain = new HashSet<string>();

        /// <summary>The apps whose start screen the user asked not to show again.</summary>
        public ISet<string> LauncherDontShowAgain
        {
            get { return launcherDontShowAgain; }
        }

        public bool GetLauncherDontShowAgain(string appName)
        {
            return appName != null && launcherDontShowAgain.Contains(appName);
        }
    }
}
