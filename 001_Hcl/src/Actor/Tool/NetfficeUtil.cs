namespace Hcl.Actor.Tool
{
    /// <summary>The cloud account, which the translation account shares.</summary>
    internal static class NetfficeUtil
    {
        /// <summary>Ends the account's session.</summary>
        public static void LogoutNetffice()
        {
            new HclAppModule.NetfficeUtilProxy().NetfficeLogout();
        }
    }
}
