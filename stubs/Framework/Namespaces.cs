// Stand-in for the maker's UI framework: namespaces that the program's usings name and whose types
// it does not call.
namespace Talretec.Framework.UI { internal static class NamespaceMarker { } }
namespace Talretec.Foundation { internal static class NamespaceMarker { } }
namespace Talretec.Office { internal static class NamespaceMarker { } }
namespace Talretec.Window.Win32Native { internal static class NamespaceMarker { } }
namespace Talretec.Static { internal static class NamespaceMarker { } }
namespace Talretec.Controls.Panels { internal static class NamespaceMarker { } }
namespace Talretec.Frame.Command { internal static class NamespaceMarker { } }
namespace Talretec.Office.UI { internal static class NamespaceMarker { } }
namespace Talretec.Foundation.UI { internal static class NamespaceMarker { } }
namespace Talretec.Foundation.Interface { internal static class NamespaceMarker { } }
