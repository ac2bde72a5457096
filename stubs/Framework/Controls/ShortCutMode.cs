// Stand-in for the maker's UI framework (Talretec.Controls): which shortcut tables a key is looked up in.
using System;

namespace Talretec.Controls
{
    [Flags]
    public enum ShortCutMode
    {
        GeneralSettingUI = 1,
        ToolBox = 2,
        Tool = 4,
        MenuTab = 8,
        EditView = 16,
        PageDown = 32,
        NextView = 64,
        PageUp = 128,
        PrevView = 256,
    }
}
