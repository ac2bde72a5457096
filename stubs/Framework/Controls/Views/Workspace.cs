// Stand-in for the maker's UI framework (Talretec.Controls.Views): the task panes (workspaces) of a
// frame. The manager makes each pane through the app's workspace item factory when it is first asked for.
using System.Collections.Generic;
using System.Linq;
using Talretec.Frame.Loader;

namespace Talretec.Controls.Views
{
    public class WorkspaceItem : View
    {
        public WorkspaceItem()
        {
            VisibilityStatus = AttrType.Visibility.Hidden;
        }

        public WorkspaceItem(Engine engine)
            : this()
        {
        }

        public AttrType.Visibility VisibilityStatus { get; set; }

        public void OpenWorkspaceItem()
        {
            VisibilityStatus = AttrType.Visibility.Visible;
        }

        public void CloseWorkspaceItem()
        {
            VisibilityStatus = AttrType.Visibility.Hidden;
        }

        /// <summary>What the pane shows, as its UX XML builds it.</summary>
        public View Content { get; set; }

        /// <summary>Asked before the pane is shown; false keeps it hidden.</summary>
        public virtual bool OnBeforeShowVisibilityStatus()
        {
            return IsEnabled;
        }

        /// <summary>The view with this id in view or below it (linear children, section children, pane content); null when none.</summary>
        public static View FindIn(View view, string id)
        {
            if (view == null)
            {
                return null;
            }
            if (view.Id == id)
            {
                return view;
            }
            Talretec.Controls.Widgets.Linear linear = view as Talretec.Controls.Widgets.Linear;
            if (linear != null)
            {
                return linear.Find(id, true);
            }
            Talretec.Controls.Widgets.Expander expander = view as Talretec.Controls.Widgets.Expander;
            if (expander != null)
            {
                return FindIn(expander.Child, id);
            }
            WorkspaceItem item = view as WorkspaceItem;
            return item == null ? null : FindIn(item.Content, id);
        }
    }

    public class WorkspaceManager
    {
        private readonly UxXmlLoader loader;
        private readonly Dictionary<string, WorkspaceItem> items = new Dictionary<string, WorkspaceItem>();
        private readonly List<string> savedIds = new List<string>();

        public WorkspaceManager(UxXmlLoader loader)
        {
            this.loader = loader;
            IsValid = true;
        }

        public bool IsValid { get; set; }

        /// <summary>The pane with this id, made by the registered factory on first use.</summary>
        public View Find(string id, bool descendant)
        {
            WorkspaceItem item;
            if (id == null)
            {
                return null;
            }
            if (descendant && !items.ContainsKey(id))
            {
                foreach (WorkspaceItem pane in items.Values)
                {
                    View found = WorkspaceItem.FindIn(pane.Content, id);
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            if (!items.TryGetValue(id, out item) && loader != null && loader.WorkspaceItemFactory != null)
            {
                item = loader.WorkspaceItemFactory.Create(id);
                if (item != null)
                {
                    item.Id = id;
                    items[id] = item;
                }
            }
            return item;
        }

        public bool IsDisableWorkspace(string id)
        {
            WorkspaceItem item;
            return id != null && items.TryGetValue(id, out item) && !item.IsEnabled;
        }

        public bool IsOpenWorkspaceItem()
        {
            return items.Values.Any(i => i.VisibilityStatus == AttrType.Visibility.Visible);
        }

        public void CloseAllWorkspaces()
        {
            foreach (WorkspaceItem item in items.Values)
            {
                item.CloseWorkspaceItem();
            }
        }

        public void SaveOpeningWorkspacesId()
        {
            savedIds.Clear();
            savedIds.AddRange(items.Where(p => p.Value.VisibilityStatus == AttrType.Visibility.Visible).Select(p => p.Key));
        }

        public void OpenSavedWorkspace()
        {
            foreach (string id in savedIds)
            {
                items[id].OpenWorkspaceItem();
            }
            savedIds.Clear();
        }

        /// <summary>Restores the panes of the last session; the stand-in keeps none between runs.</summary>
        public void LoadSerializedWorkspace()
        {
        }

        /// <summary>The panes floating over the frame (WPF elements); the stand-in docks every pane.</summary>
        public List<System.Windows.FrameworkElement> GetFloatingWorkspaces()
        {
            return new List<System.Windows.FrameworkElement>();
        }
    }

    public class FloatingWorkspaceImpl : System.Windows.FrameworkElement
    {
        public System.Windows.Rect GetRect()
        {
            return new System.Windows.Rect(0, 0, ActualWidth, ActualHeight);
        }

        public void Move(double left, double top)
        {
            System.Windows.Controls.Canvas.SetLeft(this, left);
            System.Windows.Controls.Canvas.SetTop(this, top);
        }
    }
}
