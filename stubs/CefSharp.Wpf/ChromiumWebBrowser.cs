// Stand-in for the embedded browser (CefSharp.Wpf): a browser that renders nothing. It loads pages from
// files: a page whose first line is "Location: <address>" sends it on to that address; an address it
// cannot load (a missing file, another scheme such as netffice:) raises LoadError. As with the real
// browser, an address set before the control is shown loads once it is; loads run on a worker and raise
// their events from it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Input;

namespace CefSharp.Wpf
{
    public class ChromiumWebBrowser : System.Windows.Controls.Control, IDisposable
    {
        private const int MaxRedirects = 10;
        private const string Redirect = "Location:";

        private readonly List<string> history = new List<string>();
        private int current = -1;
        private string address;
        private bool loadWhenLoaded;
        private bool disposed;

        public ChromiumWebBrowser()
        {
            BackCommand = new BrowserCommand(() => current > 0, () => Load(history[--current]));
            ForwardCommand = new BrowserCommand(() => current < history.Count - 1, () => Load(history[++current]));
            // Nothing is rendered, so there is nothing to print or to show the source of.
            PrintCommand = new BrowserCommand(() => false, () => { });
            ViewSourceCommand = new BrowserCommand(() => false, () => { });
            Loaded += (sender, e) =>
            {
                if (loadWhenLoaded)
                {
                    loadWhenLoaded = false;
                    Load(address);
                }
            };
            Cef.Opened(this);
        }

        public event EventHandler<LoadingStateChangedEventArgs> LoadingStateChanged;

        public event EventHandler<LoadErrorEventArgs> LoadError;

        /// <summary>Setting it opens the address, as the newest entry of the history.</summary>
        public string Address
        {
            get { return address; }
            set
            {
                history.RemoveRange(current + 1, history.Count - current - 1);
                history.Add(value);
                current = history.Count - 1;
                address = value;
                if (IsLoaded)
                {
                    Load(value);
                }
                else
                {
                    loadWhenLoaded = true;
                }
            }
        }

        public ICommand BackCommand { get; private set; }

        public ICommand ForwardCommand { get; private set; }

        public ICommand PrintCommand { get; private set; }

        public ICommand ViewSourceCommand { get; private set; }

        public void Dispose()
        {
            disposed = true;
            Cef.Closed(this);
        }

        private void Load(string url)
        {
            address = url;
            Task.Run(() =>
            {
                Raise(LoadingStateChanged, new LoadingStateChangedEventArgs(true));
                string failed = Follow(url);
                if (failed != null)
                {
                    Raise(LoadError, new LoadErrorEventArgs(failed));
                }
                Raise(LoadingStateChanged, new LoadingStateChangedEventArgs(false));
            });
        }

        /// <summary>Follows the page's redirects; returns the address that failed to load, or null.</summary>
        private static string Follow(string url)
        {
            for (int i = 0; i < MaxRedirects; i++)
            {
                Uri uri;
                if (!Uri.TryCreate(url, UriKind.Absolute, out uri) || !uri.IsFile || !File.Exists(uri.LocalPath))
                {
                    return url;
                }
                string page = File.ReadAllText(uri.LocalPath);
                if (!page.StartsWith(Redirect, StringComparison.Ordinal))
                {
                    return null;
                }
                url = page.Substring(Redirect.Length).Split('\n')[0].Trim();
            }
            return url;
        }

        private void Raise<T>(EventHandler<T> handler, T args)
        {
            if (!disposed && handler != null)
            {
                handler(this, args);
            }
        }

        private class BrowserCommand : ICommand
        {
            private readonly Func<bool> canExecute;
            private readonly Action execute;

            public BrowserCommand(Func<bool> canExecute, Action execute)
            {
                this.canExecute = canExecute;
                this.execute = execute;
            }

            public event EventHandler CanExecuteChanged
            {
                add { CommandManager.RequerySuggested += value; }
                remove { CommandManager.RequerySuggested -= value; }
            }

            public bool CanExecute(object parameter)
            {
                return canExecute();
            }

            public void Execute(object parameter)
            {
                if (canExecute())
                {
                    execute();
                }
            }
        }
    }
}
