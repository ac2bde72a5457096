// Stand-in for the embedded browser (CefSharp): the arguments of its load events.
using System;

namespace CefSharp
{
    public class LoadingStateChangedEventArgs : EventArgs
    {
        public LoadingStateChangedEventArgs(bool isLoading)
        {
            IsLoading = isLoading;
        }

        public bool IsLoading { get; private set; }
    }

    public class LoadErrorEventArgs : EventArgs
    {
        public LoadErrorEventArgs(string failedUrl)
        {
            FailedUrl = failedUrl;
        }

        public string FailedUrl { get; private set; }
    }
}
