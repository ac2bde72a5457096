// Stand-in for the native engine: modules that the spreadsheet's actors name in usings and whose types they do not call.
namespace TalretecHouShapeAttrModule.SetTwoColorPatternHdr { internal static class ActorNamespaceMarker { } }
namespace TalretecHouShapeAttrModule.SetSolidFillHdr { internal static class ActorNamespaceMarker { } }
namespace TotalModule { internal static class ActorNamespaceMarker { } }
namespace TalretecInkModule { internal static class ActorNamespaceMarker { } }
namespace TalretecFoundationWrapper { internal static class ActorNamespaceMarker { } }
namespace TalretecFontModule { internal static class ActorNamespaceMarker { } }
namespace TalretecEngineWrapper { internal static class ActorNamespaceMarker { } }
namespace TalretecDocumentModule { internal static class ActorNamespaceMarker { } }
namespace TalretecBaseMiscModule { internal static class ActorNamespaceMarker { } }
namespace TalretecAppModule { internal static class ActorNamespaceMarker { } }
namespace LengthExTypeModule { internal static class ActorNamespaceMarker { } }
namespace HelpUxModule { internal static class ActorNamespaceMarker { } }
namespace HclEngineWrapper { internal static class ActorNamespaceMarker { } }
namespace HclDrawGlobal.HDP { internal static class ActorNamespaceMarker { } }
namespace HclCommandModule { internal static class ActorNamespaceMarker { } }
namespace FormatModule { internal static class ActorNamespaceMarker { } }
namespace DrawObjectGeomModule { internal static class ActorNamespaceMarker { } }
