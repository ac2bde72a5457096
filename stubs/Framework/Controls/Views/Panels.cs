// Stand-in for the maker's UI framework (Talretec.Controls.Views): the panels of a frame window (menu
// bar, tool box, tool bar, status bar, launcher), as plain objects that keep their state.
using System;
using System.Collections.Generic;
using Talretec.Controls.Native;
using Talretec.Controls.Widgets;

namespace Talretec.Controls.Views
{
    public class StatusBarPanel
    {
        private readonly Engine engine;
        private object nativeImpl;
        private string currentStatusBarId;

        public StatusBarPanel(Engine engine)
        {
            this.engine = engine;
        }

        public bool IsAutoLoad { get; set; } = true;

        /// <summary>The status bar to show; with auto-load on, setting another one loads it.</summary>
        public string CurrentStatusBarId
        {
            get { return currentStatusBarId; }
            set
            {
                bool changed = value != currentStatusBarId;
                currentStatusBarId = value;
                if (changed && IsAutoLoad)
                {
                    LoadCurrent();
                }
            }
        }

        /// <summary>The status bar that LoadCurrent last loaded.</summary>
        public string LoadedStatusBarId { get; private set; }

        public AttrType.Visibility Visibility { get; set; }

        /// <summary>The parts of the loaded status bar by id, as its UX XML defines them.</summary>
        public Dictionary<string, IView> Parts { get; } = new Dictionary<string, IView>();

        /// <summary>How often the parts were asked to refresh their values.</summary>
        public int UpdateCount { get; private set; }

        /// <summary>
        /// Makes the parts of the current status bar (at first the app's default one) as the app's list defines them,
        /// each bound to the command of its id.
        /// </summary>
        public void LoadCurrent()
        {
            string[] parts;
            if (currentStatusBarId == null)
            {
                currentStatusBarId = engine.DefaultStatusBarId;
            }
            LoadedStatusBarId = CurrentStatusBarId;
            Parts.Clear();
            if (CurrentStatusBarId == null || !engine.StatusBars.TryGetValue(CurrentStatusBarId, out parts))
            {
                return;
            }
            foreach (string part in parts)
            {
                string[] kindAndId = part.Split(':');
                Widget view = kindAndId[0] == "Label" ? new Label() : kindAndId[0] == "Text" ? new StatusText() : kindAndId[0] == "Linear" ? new Linear() : new Widget();
                view.Id = kindAndId[1];
                view.Engine = engine;
                view.CommandRef = engine.CommandManager.GetCommand(view.Id);
                Parts[view.Id] = view;
            }
        }

        /// <summary>Refreshes each part through its command's updater.</summary>
        public void Update()
        {
            UpdateCount++;
            foreach (IView part in Parts.Values)
            {
                ((Widget)part).Update(0);
            }
        }

        public IView Find(string id, bool descendant)
        {
            IView part;
            return id != null && Parts.TryGetValue(id, out part) ? part : null;
        }

        public System.Windows.UIElement GetNativeImpl()
        {
            if (nativeImpl == null)
            {
                nativeImpl = new System.Windows.Controls.Border();
            }
            return (System.Windows.UIElement)nativeImpl;
        }
    }

    public class ToolBarPanel
    {
        public bool IsAutoLoad { get; set; } = true;

        public bool IsLoaded { get; private set; }

        public void LoadCurrent()
        {
            IsLoaded = true;
        }
    }

    public class ToolBoxPanel
    {
        public bool IsAutoLoad { get; set; } = true;

        public string LoadedToolBoxId { get; private set; }

        public bool ShowContextMenu { get; private set; } = true;

        public void LoadCurrent(string toolBoxId)
        {
            LoadedToolBoxId = toolBoxId;
        }

        public void SetShowContextMenu(bool show)
        {
            ShowContextMenu = show;
        }
    }

    public class MenuBar
    {
        public List<MenuItemBase> Children { get; } = new List<MenuItemBase>();

        public string DefaultToolBoxId { get; set; }

        public bool SearchVisibility { get; set; } = true;

        public bool FoldVisibility { get; set; } = true;

        public bool CloseDocVisibility { get; set; } = true;

        public bool ShowContextMenu { get; private set; } = true;

        /// <summary>The ids of the menu tabs shown.</summary>
        public List<string> VisibleTabs { get; } = new List<string>();

        public string GetDefaultToolBoxId()
        {
            return DefaultToolBoxId;
        }

        /// <summary>Hides the tabs of objects (shapes, charts...), which the menu items mark.</summary>
        public void HideObjectMenuItems()
        {
            foreach (MenuItemBase item in Children)
            {
                MainMenuItem main = item as MainMenuItem;
                if (main != null && main.IsObjectItem)
                {
                    VisibleTabs.Remove(main.Id);
                }
            }
        }

        public void SetShowContextMenu(bool show)
        {
            ShowContextMenu = show;
        }
    }

    public class Launcher
    {
        private bool shown;

        public event EventHandler Closed;

        public event EventHandler Shown;

        public LauncherBodyType BodyType { get; private set; }

        public int UpdateCount { get; private set; }

        public bool IsShow()
        {
            return shown;
        }

        public void Show(object owner, bool isStart)
        {
            shown = true;
            if (Shown != null)
            {
                Shown(this, EventArgs.Empty);
            }
        }

        public void Close()
        {
            if (!shown)
            {
                return;
            }
            shown = false;
            if (Closed != null)
            {
                Closed(this, EventArgs.Empty);
            }
        }

        public void Update(int updateType)
        {
            UpdateCount++;
        }

        public void SetBodyPanel(LauncherBodyType type)
        {
            BodyType = type;
        }
    }

    /// <summary>The sheet tabs with the split view panes of the sheet.</summary>
    public class SheetTabView
    {
        private readonly Dictionary<DocumentTabItem.ViewPos, object> views = new Dictionary<DocumentTabItem.ViewPos, object>();
        private object viewAreaSize;

        public bool IsLoaded { get; set; }

        public bool FocusOnLoaded { get; set; } = true;

        public bool UpdateActiveTabScroll { get; set; }

        public bool EnableTabArea { get; set; } = true;

        public bool VisibleHorizScrollBar { get; set; } = true;

        public bool VisibleVertScrollBar { get; set; } = true;

        public double ViewPanesHeight { get; set; }

        /// <summary>The size of the view panes (a WPF Size, kept as object); empty until set.</summary>
        public System.Windows.Size ViewAreaSize
        {
            get { return viewAreaSize == null ? new System.Windows.Size() : (System.Windows.Size)viewAreaSize; }
            set { viewAreaSize = value; }
        }

        public int SplitX { get; private set; }

        public int SplitY { get; private set; }

        public int UpdateCount { get; private set; }

        public object GetView(DocumentTabItem.ViewPos pos)
        {
            object view;
            return views.TryGetValue(pos, out view) ? view : null;
        }

        public void SetView(DocumentTabItem.ViewPos pos, object view)
        {
            views[pos] = view;
        }

        public void SetSplitPos(int x, int y)
        {
            SplitX = x;
            SplitY = y;
        }

        public void NeedsRecoverSplitHorz(int height)
        {
            SplitY = 0;
        }

        public void NeedsRecoverSplitVert(int width)
        {
            SplitX = 0;
        }

        public void UpdateSheetTab()
        {
            UpdateCount++;
        }
    }
}
