using Talretec.Controls;
using Talretec.Controls.Widgets;

namespace Hcl.Actor
{
    /// <summary>
    /// An entry of the status bar's context menu: it shows its part of the status bar when hidden and
    /// hides it when shown, checks or unchecks the entry to match, and refreshes the status bar.
    /// </summary>
    public abstract class HclStatusBarContextMenuActor : HclFrameActor
    {
        protected abstract HclStatusbarManager.Id GetContextId();

        protected override bool OnRun(RunEventArgs args)
        {
            HclFrame frame = HclApp.Instance.Current;
            HclStatusbarManager.Id id = GetContextId();
            bool visible = !frame.StatusbarManager.IsVisible(id);
            frame.StatusbarManager.SetVisible(id, visible);
            ICheckable checkable = args.Sender as ICheckable;
            if (checkable != null)
            {
                checkable.IsChecked = visible;
            }
            frame.FrameWindow.StatusBarPanel.Update();
            return true;
        }
    }
}
