// Stand-in for the native engine (HclAppModule): the cloud account's session, which the translation
// account shares.
namespace HclAppModule
{
    public class NetfficeUtilProxy
    {
        public void NetfficeLogout()
        {
            TalretecOfficeModule.TalretecTranslatorSessionUIProxy.LoginUserId = null;
        }
    }
}
