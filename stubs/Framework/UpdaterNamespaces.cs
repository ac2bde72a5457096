// Stand-in for the maker's UI framework: more namespaces that the spreadsheet's updaters name in their
// usings and whose types they do not call.
namespace Talretec.Base.Function { internal static class UpdaterNamespaceMarker { } }
namespace Talretec.Base.Logging { internal static class UpdaterNamespaceMarker { } }
namespace Talretec.Base.Log { internal static class UpdaterNamespaceMarker { } }
namespace Talretec.Base.Native { internal static class UpdaterNamespaceMarker { } }
namespace Talretec.Base.Data { internal static class UpdaterNamespaceMarker { } }
namespace Talretec.Common { internal static class UpdaterNamespaceMarker { } }
namespace Talretec.General { internal static class UpdaterNamespaceMarker { } }
namespace Talretec.PerfData { internal static class UpdaterNamespaceMarker { } }
namespace Talretec.Help { internal static class UpdaterNamespaceMarker { } }
namespace Talretec.Command { internal static class UpdaterNamespaceMarker { } }
namespace Talretec.Office.Controls { internal static class UpdaterNamespaceMarker { } }
namespace Talretec.Office.Native.Printing { internal static class UpdaterNamespaceMarker { } }
namespace Talretec.Office.UI { internal static class UpdaterNamespaceMarker { } }
namespace Talretec.Office.UI.Widgets { internal static class UpdaterNamespaceMarker { } }
namespace Talretec.Foundation.Owm { internal static class UpdaterNamespaceMarker { } }
namespace Talretec.Foundation.UI.Dialog { internal static class UpdaterNamespaceMarker { } }
namespace Talretec.Controls.Shapes { internal static class UpdaterNamespaceMarker { } }
namespace Talretec.Controls.WordUI { internal static class UpdaterNamespaceMarker { } }
namespace Talretec.Controls.Widgets.Cornerstone { internal static class UpdaterNamespaceMarker { } }
namespace Talretec.Explorer { internal static class UpdaterNamespaceMarker { } }
