namespace Hcl
{
    using System;

    /// <summary>
    /// The parts of a frame's status bar that the user can show or hide from its context menu.
    /// </summary>
    public partial class HclStatusbarManager : IDisposable
    {
        public enum Id
        {
            CellMode,
            KeyCaps,
            KeyNum,
            KeyScrl,
            SelEnd,
            SelMode,
            RecordMacro,
            AddInCount,
            Average,
            Count,
            Max,
            Min,
            Sum,
            ViewMode,
            ZoomSlider,
            Zoom,
            PageNumCount,
        }

        public void Dispose()
        {
        }
    }
}

namespace Hcl.Status
{
    internal static class NamespaceMarker
    {
    }
}
