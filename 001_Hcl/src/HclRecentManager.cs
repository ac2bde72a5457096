namespace Hcl
{
    /// <summary>
    /// The spreadsheet's recent files and start-screen settings.
    /// </summary>
    internal class HclRecentManager : Talretec.Office.Util.OfficeRecentManager
    {
        /// <summary>
        /// Whether the user asked the app's start screen (launcher) not to show again. Nothing in the
        /// program records that choice, so the start screen is always shown.
        /// </summary>
        public bool GetLauncherDontShowAgain(string appName)
        {
            return false;
        }
    }
}
