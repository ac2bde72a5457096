/*
 * Hosts a ChromiumWebBrowser on the login page and switches between the browser panel and an error
 * panel when a load fails or the network is lost. The login URL is chosen by whether the
 * NetfficeTestServer option is set. A successful login is detected in browser_LoadError: a failed
 * navigation to a "netffice:" URL carries sid, server_url and account_type in its query string,
 * and these go to CloudUtils.logIn together with loginCompleted, which forwards the result to the
 * constructor's callback. Dispose detaches the browser, unhooks its handlers and kills CefSharp
 * subprocesses; afterwards the visibility methods return early because the panels are null.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using CloudClipboardLib;
using CefSharp.Wpf;

namespace CloudClipboard.View
{
    /// <summary>
    /// NetfficeWebLogin.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class NetfficeWebLogin : UserControl
    {
        /// <summary>
        /// Receives the login outcome: it is called directly with false when the netffice: URL
        /// lacks a required parameter, and otherwise through loginCompleted.
        /// </summary>
        private loginCompleted callback = null;
        private gotoLocalMode gotoLocal = null;
        private bool disposed = false;
        private string homeurl = null;
        private ChromiumWebBrowser browser = null;
        /// <summary>
        /// Set by a non-login load error and cleared when the next load starts; read when loading
        /// ends, so a finished error page keeps the error panel shown instead of the browser.
        /// </summary>
        private bool loadFailed = false;
        public NetfficeWebLogin(loginCompleted callback, gotoLocalMode gotoLocal)
        {
            InitializeComponent();
            this.callback = callback;
            this.gotoLocal = gotoLocal;
            this.browser = new ChromiumWebBrowser();

            // isTestServer decides the server from the option string, so the URL is fixed for the
            // life of this control.
            this.homeurl = CloudUtils.getNetfficeLoginUrl(isTestServer());
            this.browser.Address = homeurl;
            // The browser lives inside browserLayout, which is the panel hidden on errors; Dispose
            // removes it from there again.
            this.browserLayout.Children.Add(this.browser);

            this.browser.LoadingStateChanged += browser_LoadingStateChanged;
            this.browser.LoadError += browser_LoadError;

            this.gotoLocalMode.Caption = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_GotoOnlineMode");
            this.gotoLocalMode.Commanding += gotoLocalMode_Click;

            this.browserErrorEmptyText.Caption = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_ERROR_NETWORK_DISCONNECT");

            Talretec.Controls.Image img = App.Instance.FrameEngine.ControlEngine.ImageManager.GetImage("ic_info.png", Talretec.Controls.Manager.ImageCategory.PNG);
            if (img != null)
            {
                browserErrorImage.Source = img.Source as ImageSource;
                img.Dispose(); img = null;
            }
            // Starts with the browser shown; the offline check below may switch to the error panel
            // straight away.
            this.browserLayout.Visibility = Visibility.Visible;
            this.browserError.Visibility = Visibility.Hidden;

            // Only the state at construction is checked here; later changes arrive through
            // updateNetworkState.
            if (!CloudClipboardUtils.IsNetworkAvailable())
            {
                updateNetworkState(false);
            }
            initContextMenu();
        }

        private void initContextMenu()
        {
            // The menu items bind to the browser's own commands, so this must run after the
            // browser is created in the constructor.
            this.browser.ContextMenu = new System.Windows.Controls.ContextMenu();
            this.browser.ContextMenu.Items.Add(new MenuItem { Header = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_OrderBack"), Command = browser.BackCommand, HorizontalAlignment = System.Windows.HorizontalAlignment.Left, Width = 150 });
            this.browser.ContextMenu.Items.Add(new MenuItem { Header = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_OrderFront"), Command = browser.ForwardCommand, HorizontalAlignment = System.Windows.HorizontalAlignment.Left, Width = 150 });
            this.browser.ContextMenu.Items.Add(new Separator());
            this.browser.ContextMenu.Items.Add(new MenuItem { Header = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_PrintDlg"), Command = browser.PrintCommand, HorizontalAlignment = System.Windows.HorizontalAlignment.Left, Width = 150 });
            this.browser.ContextMenu.Items.Add(new MenuItem { Header = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_ViewSource"), Command = browser.ViewSourceCommand, HorizontalAlignment = System.Windows.HorizontalAlignment.Left, Width = 150 });
        }

        public void Dispose()
        {
            Dispose(true);
        }

        private void Dispose(bool disposing)
        {
            // Makes a second Dispose call a no-op.
            if (this.disposed != false) return;

            if (disposing)
            {
                if (this.browser != null)
                {
                    this.browserLayout.Children.Remove(this.browser);

                    this.browser.LoadingStateChanged -= browser_LoadingStateChanged;
                    this.browser.LoadError -= browser_LoadError;

                    this.browser.Dispose();
                    this.browser = null;
                }
                if (this.browserErrorEmptyText != null)
                {
                    this.browserErrorEmptyText.Dispose();
                    this.browserErrorEmptyText = null;
                }
                if (this.gotoLocalMode != null)
                {
                    this.gotoLocalMode.Commanding -= gotoLocalMode_Click;
                    this.gotoLocalMode.Dispose();
                    this.gotoLocalMode = null;
                }
            }
            // These references are dropped whether or not disposing is true.
            callback = null;
            gotoLocal = null;
            homeurl = null;

            Resources = null;

            // With these null, UpdateVisible and updateNetworkState return at once, so events
            // arriving after disposal change nothing.
            browserLayout = null;
            browserError = null;    
            browserErrorImage = null;

            // CEF Sharp 프로세스 강제 종료.
            try
            {
                // Processes are matched by name only; if enumerating or killing throws, the empty
                // catch ends the loop and disposal still finishes.
                System.Diagnostics.Process[] cliplist = System.Diagnostics.Process.GetProcessesByName("CefSharp.BrowserSubprocess");
                foreach (System.Diagnostics.Process proc in cliplist)
                {
                    using (proc)
                        proc.Kill();
                }
            }
            catch
			{
			}
            // Set last, so an exception before this point would let a later Dispose call run the
            // cleanup again.
            disposed = true;
        }

        private void gotoLocalMode_Click(object sender, EventArgs e)
        {
            if (gotoLocal != null) gotoLocal();
        }

        private void browser_LoadingStateChanged(object sender, CefSharp.LoadingStateChangedEventArgs args)
        {
            // A finished load brings the browser panel back unless it failed; a new load, such as
            // a reload after an error, clears the failure when it starts.
            if (!args.IsLoading)
            {
                // CefSharp raises this event off the UI thread, so the panel change is marshalled
                // synchronously through the Dispatcher.
                updateVisible updateVisibleFunc = UpdateVisible;
                this.Dispatcher.Invoke(updateVisibleFunc, this.loadFailed);
            }
            else
            {
                this.loadFailed = false;
            }
        }

        private delegate void updateVisible(bool error);

        /// <summary>
        /// Shows exactly one of the two panels: error true shows the error panel, false shows the
        /// browser.
        /// </summary>
        private void UpdateVisible(bool error)
        {
            if (this.browserLayout == null || this.browserError == null) return;
            if (error)
            {
                this.browserLayout.Visibility = Visibility.Hidden;
                this.browserError.Visibility = Visibility.Visible;
            }
            else
            {
                this.browserLayout.Visibility = Visibility.Visible;
                this.browserError.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Changes panels only when the other one is visible, so repeated calls with the same value
        /// do nothing; when the network returns the browser is shown even if the last load had
        /// failed, since loadFailed is not checked.
        /// </summary>
        public void updateNetworkState(bool networkAvailable)
        {
            if (this.browserLayout == null || this.browserError == null) return;
            if (networkAvailable)
            {
                if (this.browserError.Visibility == Visibility.Visible)
                {
                    this.browserLayout.Visibility = Visibility.Visible;
                    this.browserError.Visibility = Visibility.Hidden;
                }
            }
            else
            {
                if (this.browserLayout.Visibility == Visibility.Visible)
                {
                    this.browserLayout.Visibility = Visibility.Hidden;
                    this.browserError.Visibility = Visibility.Visible;
                }
            }
        }

        private void browser_LoadError(object sender, CefSharp.LoadErrorEventArgs e)
        {
            // A navigation to a netffice: URL cannot load, and this handler treats that failure as
            // the login result carried in its query string.
            if (e.FailedUrl.StartsWith("netffice:"))
            {
                NameValueCollection qscoll = CloudUtils.GetQueryStringParameters(new Uri(e.FailedUrl));
                string sid = qscoll["sid"];
                string url = qscoll["server_url"];
                string accounttype = qscoll["account_type"];
                string provider = qscoll["provider"];
                // All three values must be non-empty; for example, a URL with sid and server_url
                // but no account_type reports false and skips logIn.
                if (string.IsNullOrEmpty(sid) || string.IsNullOrEmpty(url) || string.IsNullOrEmpty(accounttype))
                {
                    if (callback != null) callback(false);
                    return;
                }

                CloudUtils.logIn(sid, url, accounttype, this.loginCompleted);
            }
            else
            {
                // Any other failure marks the load as failed so that the loading-finished event
                // does not bring the browser panel back.
                this.loadFailed = true;
                updateVisible updateVisibleFunc = UpdateVisible;
                this.Dispatcher.Invoke(updateVisibleFunc, true);
            }
        }

        /// <summary>
        /// Passed to CloudUtils.logIn; it checks the callback for null because Dispose clears it.
        /// </summary>
        private void loginCompleted(bool result)
        {
            if (callback != null)
            {
                callback(result);
            }
        }

        /// <summary>
        /// Any non-empty option value counts as true; only a missing or empty value selects the
        /// normal server.
        /// </summary>
        private bool isTestServer()
        {
            string option = App.Instance.FrameEngine.ControlEngine.Framework.GetOptionString("NetfficeTestServer");
            if (string.IsNullOrEmpty(option))
            {
                return false;
            }
            return true;
        }
    }
}
