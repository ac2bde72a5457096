namespace Hcl.Actor
{
    using Talretec.Controls;
    using Talretec.Controls.Views;

    /// <summary>
    /// Shows or hides one task pane (workspace) of the current frame: the pane of WorkspaceId.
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
                item.VisibilityStatus = AttrType.Visibility.Hidden;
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
