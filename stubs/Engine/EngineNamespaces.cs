// Stand-in for the native engine: namespaces that the spreadsheet's updaters name in their usings and whose
// types they do not call.
namespace HclEngineWrapper { internal static class UpdaterNamespaceMarker { } }
