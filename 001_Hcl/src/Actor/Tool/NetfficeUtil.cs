using HclAppModule;
using Talretec.Office.Dlg;
using Talretec.Office.Util;

namespace Hcl.Actor.Tool
{
    /// <summary>Signs the user in to and out of the cloud (Netffice) account that the translator and the cloud files share.</summary>
    public static class NetfficeUtil
    {
        /// <summary>Shows the sign-in page; true when the user signed in.</summary>
        public static bool LoginNetffice()
        {
            NetfficeUtilProxy netfficeUtilProxy = new NetfficeUtilProxy();
            if (!netfficeUtilProxy.IsUsable() || !netfficeUtilProxy.InitProtocolModule() || !NetfficeLoginWebViewDlg.IsUsable())
            {
                return false;
            }
            using (NetfficeLoginWebViewDlg dlg = new NetfficeLoginWebViewDlg(HclDlgApp.ControlEngine))
            {
                return dlg.ShowDialog() == true;
            }
        }

        public static void LogoutNetffice()
        {
            NetfficeUtilProxy netfficeUtilProxy = new NetfficeUtilProxy();
            if (!netfficeUtilProxy.IsUsable() || !netfficeUtilProxy.InitProtocolModule())
            {
                return;
            }
            TalretecSpaceConfigUtil.Logout(HclDlgApp.ControlEngine);
            netfficeUtilProxy.NetfficeLogout();
        }
    }
}
