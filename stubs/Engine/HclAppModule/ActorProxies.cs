// Stand-in for the native engine (HclAppModule): the object selection pane, the cloud (Netffice) module,
// the DRM check and the app's file filters, as the spreadsheet's actors call them.
using System;
using System.Collections.Generic;

namespace HclAppModule
{
    /// <summary>The cloud (Netffice) drive module; the cloud session lives on this machine.</summary>
    public class NetfficeUtilProxy
    {
        /// <summary>True while the user is signed in to the cloud.</summary>
        public static bool SessionOpen { get; set; }

        /// <summary>The folder that stands for the cloud's spaces (a space a subfolder).</summary>
        public static string CloudFolder { get; set; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "netffice");

        public bool IsUsable()
        {
            return true;
        }

        public bool InitProtocolModule()
        {
            return true;
        }

        public bool FindSessionByNetfficeDriveUrl()
        {
            return SessionOpen;
        }

        public bool IsConfigExist(string space, string fileName)
        {
            return System.IO.File.Exists(System.IO.Path.Combine(CloudFolder, space, fileName));
        }

        /// <summary>Ends the cloud session, and with it the translation account's, which shares it.</summary>
        public void NetfficeLogout()
        {
            SessionOpen = false;
            TalretecOfficeModule.TalretecTranslatorSessionUIProxy.LoginUserId = null;
        }
    }

    /// <summary>The DRM (document rights) module. It holds no rights here and refuses every protected action.</summary>
    public class HclDRMManagerProxy
    {
        private static readonly HclDRMManagerProxy instance = new HclDRMManagerProxy();

        public static HclDRMManagerProxy Instance
        {
            get { return instance; }
        }

        public bool CheckActionExecute(string commandName, IntPtr owner)
        {
            return false;
        }
    }

    public static class HclUtilProxy
    {
        /// <summary>The file filter of the open dialog: the spreadsheet's own files and the ones it reads.</summary>
        public static string GetOpenFilter()
        {
            return "Spreadsheet (*.cell)|*.cell|Excel (*.xlsx;*.xls)|*.xlsx;*.xls|CSV (*.csv)|*.csv";
        }
    }
}
