// Namespaces of the spreadsheet that the actors' usings name and whose types they do not call.
namespace Hcl.Action { internal static class ActorNamespaceMarker { } }
namespace Hcl.Action.Execution { internal static class ActorNamespaceMarker { } }
namespace Hcl.Define.Execution { internal static class ActorNamespaceMarker { } }
namespace Hcl.Base { internal static class ActorNamespaceMarker { } }
namespace Hcl.Engine { internal static class ActorNamespaceMarker { } }
namespace Hcl.Command { internal static class ActorNamespaceMarker { } }
namespace Hcl.Resource.Strings { internal static class ActorNamespaceMarker { } }
namespace Hcl.Resource.Strings.ID_S_SELECTIONLAUNCHER { internal static class ActorNamespaceMarker { } }
namespace Hcl.Resource.Strings.ID_S_CELLHATCH { internal static class ActorNamespaceMarker { } }
