// Stand-in for the native engine (TalretecOfficeModule): the sign-in session of the translation account, on
// this machine. There is no account service here: a sign-in is this machine's user, and the session is signed
// out until then.
namespace TalretecOfficeModule
{
    public class TalretecTranslatorSessionUIProxy
    {
        /// <summary>The signed-in user; null while signed out. One session serves the whole program.</summary>
        public static string LoginUserId { get; set; }

        /// <summary>The page where the signed-in user pays; none here.</summary>
        public static string PaymentUrl { get; set; }

        /// <summary>The address of the translator's account pages; on this machine.</summary>
        public static string ServerUrl { get; set; } = "http://localhost/translator/";

        public void Login()
        {
            LoginUserId = System.Environment.UserName;
        }

        public void Logout()
        {
            LoginUserId = null;
        }

        public bool IsLogined()
        {
            return LoginUserId != null;
        }

        public string GetLoginUserId()
        {
            return LoginUserId;
        }

        public string GetUserPaymentUrl()
        {
            return PaymentUrl;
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
