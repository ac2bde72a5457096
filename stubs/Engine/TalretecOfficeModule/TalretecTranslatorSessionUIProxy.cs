// Stand-in for the native engine (TalretecOfficeModule): the sign-in session of the translation account.
// There is no account service here: the session is signed out until a user id is set.
namespace TalretecOfficeModule
{
    public class TalretecTranslatorSessionUIProxy
    {
        /// <summary>The signed-in user; null while signed out. One session serves the whole program.</summary>
        public static string LoginUserId { get; set; }

        /// <summary>The page where the signed-in user pays; none here.</summary>
        public static string PaymentUrl { get; set; }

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
    }
}
