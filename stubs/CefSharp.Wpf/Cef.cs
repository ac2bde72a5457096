// Stand-in for the embedded browser (CefSharp): starting and shutting down the browser process, which
// closes the browsers still open.
using System.Collections.Generic;
using CefSharp.Wpf;

namespace CefSharp
{
    public static class Cef
    {
        private static readonly List<ChromiumWebBrowser> browsers = new List<ChromiumWebBrowser>();

        public static bool Initialize()
        {
            return true;
        }

        public static void Shutdown()
        {
            foreach (ChromiumWebBrowser browser in Browsers())
            {
                browser.Dispose();
            }
        }

        internal static void Opened(ChromiumWebBrowser browser)
        {
            lock (browsers)
            {
                browsers.Add(browser);
            }
        }

        internal static void Closed(ChromiumWebBrowser browser)
        {
            lock (browsers)
            {
                browsers.Remove(browser);
            }
        }

        private static ChromiumWebBrowser[] Browsers()
        {
            lock (browsers)
            {
                return browsers.ToArray();
            }
        }
    }
}
