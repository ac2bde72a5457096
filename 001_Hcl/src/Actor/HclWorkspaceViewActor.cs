using Talretec.Controls;
using Talretec.Controls.Views;

namespace Hcl.Actor
{
    /// <summary>
    /// Shows or hides one task pane (workspace) of the current frame: the pane of WorkspaceId. Its
    /// widget toggles the pane; a run by name only shows it.
    /// </summary>
    public class HclWorkspaceViewActor : HclActor
    {
        public string WorkspaceId { get; protected set; }

        protected override bool OnRun(RunEventArgs args)
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null || WorkspaceId == null)
            {
                return false;
            }
            WorkspaceItem item = frame.FrameWindow.WorkspaceManager.Find(WorkspaceId, true) as WorkspaceItem;
            if (item == null)
            {
                return false;
            }
            if (item.VisibilityStatus == AttrType.Visibility.Visible)
            {
                // A run by name (no widget), as when a command adds to the pane, keeps it shown.
                if (args.Sender != null)
                {
                    item.VisibilityStatus = AttrType.Visibility.Hidden;
                }
            }
            else
            {
                OnVisibleWorkSpaceItem(item);
            }
            return true;
        }

        protected virtual void OnVisibleWorkSpaceItem(WorkspaceItem item)
        {
            item.VisibilityStatus = AttrType.Visibility.Visible;
        }
    }
}
