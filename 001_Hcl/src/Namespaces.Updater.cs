// Namespaces that the updaters name in their usings and whose types they do not use.
namespace Hcl.EngineWrapper { internal static class UpdaterNamespaceMarker { } }
namespace Hcl.Business { internal static class UpdaterNamespaceMarker { } }
namespace Hcl.Dlg.Dialog { internal static class UpdaterNamespaceMarker { } }
