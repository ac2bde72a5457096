// The namespace of the program's settings, which OfflineView names; the settings themselves are kept by
// CloudClipboardLib.ConfigData.
namespace CloudClipboard.Properties
{
    internal static class NamespaceMarker
    {
    }
}
