using System;

namespace Hcl
{
    /// <summary>
    /// The parts of a frame's status bar that the user can show or hide from its context menu.
    /// </summary>
    public class HclStatusbarManager : IDisposable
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

        private readonly System.Collections.Generic.HashSet<Id> hiddenParts = new System.Collections.Generic.HashSet<Id>();

        /// <summary>Whether this part of the status bar is shown; every part is at first.</summary>
        public bool IsVisible(Id id)
        {
            return !hiddenParts.Contains(id);
        }

        public void SetVisible(Id id, bool visible)
        {
            if (visible)
            {
                hiddenParts.Remove(id);
            }
            else
            {
                hiddenParts.Add(id);
            }
        }

        public void Dispose()
        {
        }
    }
}
