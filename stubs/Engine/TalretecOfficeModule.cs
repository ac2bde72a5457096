// Stand-in for the native engine (TalretecOfficeModule): the translator account's sign-in, on this machine.
namespace TalretecOfficeModule
{
    public class TalretecTranslatorSessionUIProxy
    {
        /// <summary>True while the user is signed in to the translator.</summary>
        public static bool Logined { get; private set; }

        /// <summary>The address of the translator's account pages; on this machine.</summary>
        public static string ServerUrl { get; set; } = "http://localhost/translator/";

        public void Login()
        {
            Logined = true;
        }

        public void Logout()
        {
            Logined = false;
        }

        public bool IsLogined()
        {
            return Logined;
        }

        public string GetUserInfoUrl()
        {
            return ServerUrl + "account";
        }

        public string GetExpertTranslationUrl()
        {
            return ServerUrl + "expert";
        }
    }
}
