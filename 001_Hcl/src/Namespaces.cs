// Namespaces of the spreadsheet that its files' usings name and whose types they do not call.
namespace Hcl.Action.Execution { internal static class NamespaceMarker { } }
namespace Hcl.Define.Execution { internal static class NamespaceMarker { } }
namespace Hcl.Base { internal static class NamespaceMarker { } }
namespace Hcl.Engine { internal static class NamespaceMarker { } }
namespace Hcl.Command { internal static class NamespaceMarker { } }
namespace Hcl.Resource.Strings.ID_S_SELECTIONLAUNCHER { internal static class NamespaceMarker { } }
namespace Hcl.Resource.Strings.ID_S_CELLHATCH { internal static class NamespaceMarker { } }
namespace Hcl.EngineWrapper { internal static class NamespaceMarker { } }
namespace Hcl.Business { internal static class NamespaceMarker { } }
namespace Hcl.Dlg.Dialog { internal static class NamespaceMarker { } }
namespace Hcl.Popup { internal static class NamespaceMarker { } }
namespace Hcl.Status { internal static class NamespaceMarker { } }
