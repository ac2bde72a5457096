/*
 * Sixteen status bar context menu actors, one per status bar cell, each differing only in the
 * HclStatusbarManager.Id it returns from GetContextId. All menu behaviour comes from
 * HclStatusBarContextMenuActor; each subclass only supplies the cell it stands for. The classes
 * keep no state, so any of them can be created and called in any order.
 */
using Hcl;
using Talretec.Controls;
using TalretecParameterSetModule;

namespace Hcl.Actor.StatusBar
{
    #region context menu

    /// <summary>
    /// Supplies the cell mode id. To cover another status bar cell, add a subclass like this one
    /// that returns that cell's id.
    /// </summary>
    class StatusBarCellModeCtxActor : HclStatusBarContextMenuActor
    {
        override protected HclStatusbarManager.Id GetContextId()
        { return HclStatusbarManager.Id.CellMode; }
    }

    class StatusBarKeyCapsCtxActor : HclStatusBarContextMenuActor
    {
        override protected HclStatusbarManager.Id GetContextId()
        { return HclStatusbarManager.Id.KeyCaps; }
    }

    class StatusBarKeyNumCtxActor : HclStatusBarContextMenuActor
    {
        override protected HclStatusbarManager.Id GetContextId()
        { return HclStatusbarManager.Id.KeyNum; }
    }

    class StatusBarKeyScrlCtxActor : HclStatusBarContextMenuActor
    {
        override protected HclStatusbarManager.Id GetContextId()
        { return HclStatusbarManager.Id.KeyScrl; }
    }

    /// <summary>
    /// SelEnd and SelMode are separate ids, so each selection cell gets its own actor even though
    /// their names are close.
    /// </summary>
    class StatusBarSelEndCtxActor : HclStatusBarContextMenuActor
    {
        override protected HclStatusbarManager.Id GetContextId()
        { return HclStatusbarManager.Id.SelEnd; }
    }

    class StatusBarSelModeCtxActor : HclStatusBarContextMenuActor
    {
        override protected HclStatusbarManager.Id GetContextId()
        { return HclStatusbarManager.Id.SelMode; }
    }

    class StatusBarMacroRecordCtxActor : HclStatusBarContextMenuActor
    {
        override protected HclStatusbarManager.Id GetContextId()
        { return HclStatusbarManager.Id.RecordMacro; }
    }

    class StatusBarAddInCountCtxActor : HclStatusBarContextMenuActor
    {
        override protected HclStatusbarManager.Id GetContextId()
        { return HclStatusbarManager.Id.AddInCount; }
    }

    /// <summary>
    /// The Average, Count, Max, Min and Sum actors map one-to-one onto separate ids rather than
    /// sharing one function id, so each function cell is told apart by its own actor class.
    /// </summary>
    class StatusBarFuncAverageCtxActor : HclStatusBarContextMenuActor
    {
        override protected HclStatusbarManager.Id GetContextId()
        { return HclStatusbarManager.Id.Average; }
    }

    class StatusBarFuncCountCtxActor : HclStatusBarContextMenuActor
    {
        override protected HclStatusbarManager.Id GetContextId()
        { return HclStatusbarManager.Id.Count; }
    }

    class StatusBarFuncMaxCtxActor : HclStatusBarContextMenuActor
    {
        override protected HclStatusbarManager.Id GetContextId()
        { return HclStatusbarManager.Id.Max; }
    }

    class StatusBarFuncMinCtxActor : HclStatusBarContextMenuActor
    {
        override protected HclStatusbarManager.Id GetContextId()
        { return HclStatusbarManager.Id.Min; }
    }

    class StatusBarFuncSumCtxActor : HclStatusBarContextMenuActor
    {
        override protected HclStatusbarManager.Id GetContextId()
        { return HclStatusbarManager.Id.Sum; }
    }

    class StatusBarViewCtxActor : HclStatusBarContextMenuActor
    {
        override protected HclStatusbarManager.Id GetContextId()
        { return HclStatusbarManager.Id.ViewMode; }
    }
    /// <summary>
    /// ZoomSlider and Zoom are distinct ids, so the slider and the zoom value cell resolve to
    /// different contexts even though both concern zoom.
    /// </summary>
    class StatusBarZoomSliderCtxActor : HclStatusBarContextMenuActor
    {
        override protected HclStatusbarManager.Id GetContextId()
        { return HclStatusbarManager.Id.ZoomSlider; }
    }
    class StatusBarZoomCtxActor : HclStatusBarContextMenuActor
    {
        override protected HclStatusbarManager.Id GetContextId()
        { return HclStatusbarManager.Id.Zoom; }
    } 
    #endregion    
}
