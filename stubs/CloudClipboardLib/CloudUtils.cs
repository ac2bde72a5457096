// Stand-in for the cloud clipboard service client (CloudClipboardLib): the account and sign-in. Sign-in
// is a plain stand-in on this machine: the login page ends on a netffice: address that names a session
// the "cloud" folder holds, for this machine's user.
using System;
using System.Collections.Specialized;
using System.IO;
using CloudClipboardLib.Services;

namespace CloudClipboardLib
{
    public class AccountData
    {
        public string accountName;
    }

    public static class CloudUtils
    {
        /// <summary>The signed-in account; null when signed out.</summary>
        public static AccountData accounData;

        /// <summary>
        /// The folder that stands for the cloud: the CloudFolder setting, or a folder beside the
        /// settings. The test server is its "test" subfolder.
        /// </summary>
        internal static string GetCloudFolder(bool testServer)
        {
            string folder = ConfigData.Get("CloudFolder") ?? Path.Combine(ConfigData.BaseFolder, "cloud");
            return testServer ? Path.Combine(folder, "test") : folder;
        }

        internal static string SessionPath(string serverFolder, string sid)
        {
            return Path.Combine(Path.Combine(serverFolder, "sessions"), sid);
        }

        private static string LoginPagePath(string serverFolder, string sid)
        {
            return Path.Combine(Path.Combine(serverFolder, "login"), sid);
        }

        /// <summary>Checks the stored session against the cloud and reports whether it is signed in.</summary>
        public static void initLogin(AsyncBooleanResult callback)
        {
            bool result = false;
            try
            {
                string sid = ConfigData.Get("SessionId");
                string server = ConfigData.Get("ServerUrl");
                if (sid != null && server != null && File.Exists(SessionPath(new Uri(server).LocalPath, sid)))
                {
                    accounData = new AccountData { accountName = File.ReadAllText(SessionPath(new Uri(server).LocalPath, sid)) };
                    result = true;
                }
            }
            catch (Exception e) when (e is IOException || e is UriFormatException || e is ArgumentException)
            {
            }
            if (!result)
            {
                accounData = null;
            }
            callback(result);
        }

        /// <summary>
        /// Opens a sign-in for this machine's user: the cloud keeps a new session, and the login page
        /// that the returned address names sends the browser on to the netffice: address. A sign-in
        /// not yet used is handed out again.
        /// </summary>
        public static string getNetfficeLoginUrl(bool testServer)
        {
            string server = GetCloudFolder(testServer);
            string sid = ConfigData.Get("LoginSessionId");
            if (sid == null || !File.Exists(SessionPath(server, sid)) || !File.Exists(LoginPagePath(server, sid)))
            {
                sid = Guid.NewGuid().ToString("N");
                Directory.CreateDirectory(Path.Combine(server, "sessions"));
                File.WriteAllText(SessionPath(server, sid), Environment.UserName);
                Directory.CreateDirectory(Path.Combine(server, "login"));
                File.WriteAllText(LoginPagePath(server, sid), "Location: netffice:login?sid=" + sid + "&server_url=" + Uri.EscapeDataString(new Uri(server).AbsoluteUri)
                    + "&account_type=local&provider=" + Uri.EscapeDataString(Environment.MachineName));
                ConfigData.Set("LoginSessionId", sid);
            }
            return new Uri(LoginPagePath(server, sid)).AbsoluteUri;
        }

        public static NameValueCollection GetQueryStringParameters(Uri uri)
        {
            NameValueCollection parameters = new NameValueCollection();
            string text = uri.OriginalString;
            int query = text.IndexOf('?');
            if (query >= 0)
            {
                foreach (string pair in text.Substring(query + 1).Split('&'))
                {
                    int eq = pair.IndexOf('=');
                    if (eq > 0)
                    {
                        parameters.Add(Uri.UnescapeDataString(pair.Substring(0, eq)), Uri.UnescapeDataString(pair.Substring(eq + 1)));
                    }
                }
            }
            return parameters;
        }

        /// <summary>
        /// Signs in with a session the cloud knows, and keeps it for the next start. The login page of the
        /// session is used up.
        /// </summary>
        public static void logIn(string sid, string serverUrl, string accountType, loginCompleted callback)
        {
            bool result = false;
            try
            {
                string session = SessionPath(new Uri(serverUrl).LocalPath, sid);
                if (File.Exists(session))
                {
                    File.Delete(LoginPagePath(new Uri(serverUrl).LocalPath, sid));
                    ConfigData.Set("SessionId", sid);
                    ConfigData.Set("ServerUrl", serverUrl);
                    ConfigData.Set("AccountType", accountType);
                    accounData = new AccountData { accountName = File.ReadAllText(session) };
                    result = true;
                }
            }
            catch (Exception e) when (e is IOException || e is UriFormatException || e is ArgumentException)
            {
            }
            callback(result);
        }

        public static string getSessionId()
        {
            return accounData == null ? null : ConfigData.Get("SessionId");
        }

        /// <summary>Ends the session in the cloud and forgets it here.</summary>
        public static void logout(CloudApi api)
        {
            string sid = ConfigData.Get("SessionId");
            string server = ConfigData.Get("ServerUrl");
            try
            {
                if (sid != null && server != null)
                {
                    File.Delete(SessionPath(new Uri(server).LocalPath, sid));
                }
            }
            catch (IOException)
            {
            }
            ConfigData.Set("SessionId", null);
            ConfigData.Set("ServerUrl", null);
            ConfigData.Set("AccountType", null);
            accounData = null;
            if (api != null)
            {
                api.Dispose();
            }
        }

        /// <summary>The client of the signed-in session, or null when signed out.</summary>
        public static CloudApi getCloudApi()
        {
            string sid = ConfigData.Get("SessionId");
            string server = ConfigData.Get("ServerUrl");
            if (accounData == null || sid == null || server == null)
            {
                return null;
            }
            return new CloudApi(new Uri(server).LocalPath, sid, accounData.accountName);
        }
    }
}
