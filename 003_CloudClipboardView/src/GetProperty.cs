/*
 * Declares the callback delegate types the view passes around, including getNetfficeApi, which
 * returns a CloudApi, and gotoLocalMode, which takes no arguments.
 */
using CloudClipboardLib.Services;

namespace CloudClipboard.View
{
    public delegate bool GetNetworkAvailable();
    public delegate bool IsShowFrame();
    public delegate void ShowNotiBalloonTip(int type);

    public delegate CloudApi getNetfficeApi();

    public delegate void gotoLocalMode();
}
