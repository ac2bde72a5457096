// Stand-in for the native engine (HccUIHelperModule): constants of the formula
// bar's controls and of the document's objects and properties.
namespace HccUIHelperModule
{
    public static class uiCtrlMask
    {
        public const int ucEqBarDefinedNameCombo = 0x01;
        public const int ucEqBarRecentFuncCombo = 0x02;
        public const int ucEqBarCancel = 0x04;
        public const int ucEqBarOk = 0x08;
        public const int ucEqBarIncreaseCellHeight = 0x10;
        public const int ucEqBarEqeditorText = 0x20;
    }

    public enum HmObjectType
    {
        HM_OBJECT_ALL = -1,
        HM_OBJECT_MEMO = 4,
    }

    public enum HccCommonBizPropertyType : uint
    {
        HCC_PROP_FUNCTION_KEYWORD = 1090,
    }
}
