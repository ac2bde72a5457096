/*
 * Owns a frame's normal and print-preview layouts, creates each on first use, and routes updates,
 * focus and size queries to the active one. SetActiveLayout stores the type and runs a full
 * update, which creates a missing layout before switching the menu and toolbox context menus on
 * for normal or off for preview. Normal-layout updates are chosen by bit flags, and -1 sets every
 * bit. Dispose releases both layouts and drops the frame reference, so the manager is unusable
 * after that.
 */
namespace Hcl.Layout
{
    using Hcl.Define;
    using Talretec.Controls.Widgets;
    using System.Windows;

    public class HclLayoutManager
    {
        // The layouts are WPF elements: held as object, so the manager loads where WPF is missing.
        private object normalLayoutElement;
        private object previewLayoutElement;
        private HclNormalLayout normalLayout { get { return (HclNormalLayout)normalLayoutElement; } set { normalLayoutElement = value; } }
        private HclPreviewLayout previewLayout { get { return (HclPreviewLayout)previewLayoutElement; } set { previewLayoutElement = value; } }
        /// <summary>
        /// Holds the enum's zero value until SetActiveLayout is first called.
        /// </summary>
        private HclDef.FrameLayout activeLayoutType;
        /// <summary>
        /// Set by Dispose(bool) so that later calls do nothing.
        /// </summary>
        private bool disposed;

        public HclLayoutManager(HclFrame frame)
        {
            this.Frame = frame;
        }

        public void Dispose()
        {
            this.Dispose(true);
        }

        /// <summary>
        /// With disposing false only the flag is set and the layouts are left alone. After disposal
        /// Frame is null, so methods that reach the frame window must not be called.
        /// </summary>
        public void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    if (this.normalLayout != null)
                    {
                        this.normalLayout.Dispose();
                        this.normalLayout = null;
                    }
                    if (this.previewLayout != null)
                    {
                        this.previewLayout.Dispose();
                        this.previewLayout = null;
                    }
                    this.Frame = null;
                }
                this.disposed = true;
            }
        }

        public HclDef.FrameLayout GetActiveLayoutType()
        {
            return this.activeLayoutType;
        }

        /// <summary>
        /// Collapsed until the normal layout has been created.
        /// </summary>
        public Visibility GetEqViewVisibility()
        {
            if (this.normalLayout == null)
            {
                return Visibility.Collapsed;
            }
            return this.normalLayout.EqView.Visibility;
        }

        /// <summary>
        /// Null for any other layout type, and for a type whose layout hasn't been created yet.
        /// </summary>
        public FrameworkElement GetLayout(HclDef.FrameLayout layoutType)
        {
            switch (layoutType)
            {
                case HclDef.FrameLayout.NORMAL:
                    return this.normalLayout;

                case HclDef.FrameLayout.PRINTPREVIEW:
                    return this.previewLayout;
            }
            return null;
        }

        /// <summary>
        /// A zero size when the active layout doesn't exist yet or is neither normal nor preview.
        /// </summary>
        public Size GetViewAreaSize()
        {
            if (this.GetLayout(this.GetActiveLayoutType()) != null)
            {
                switch (this.GetActiveLayoutType())
                {
                    case HclDef.FrameLayout.NORMAL:
                        return this.normalLayout.SheetTabView.ViewAreaSize;

                    case HclDef.FrameLayout.PRINTPREVIEW:
                        return this.previewLayout.ViewAreaSize;
                }
            }
            return new Size(0.0, 0.0);
        }

        /// <summary>
        /// True only when this call creates the layout; an existing layout or an unknown type gives
        /// false. The normal layout also gets the frame window's workspace manager, so Frame and
        /// its window must already be set.
        /// </summary>
        public bool InitLayout(HclDef.FrameLayout layoutType)
        {
            bool flag = false;
            if (layoutType == HclDef.FrameLayout.NORMAL)
            {
                if (this.normalLayout != null)
                {
                    return flag;
                }
                this.normalLayout = new HclNormalLayout(this);
                this.normalLayout.InitLayout();
                this.normalLayout.SetWorkspaceManager(this.Frame.FrameWindow.WorkspaceManager);
                return true;
            }
            if (layoutType == HclDef.FrameLayout.PRINTPREVIEW)
            {
                if (this.previewLayout != null)
                {
                    return flag;
                }
                this.previewLayout = new HclPreviewLayout(this);
                this.previewLayout.InitLayout();
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// UpdateLayout runs before the context-menu switches, so a missing layout is created
        /// first; other types only change the stored value.
        /// </summary>
        public void SetActiveLayout(HclDef.FrameLayout layoutType)
        {
            this.activeLayoutType = layoutType;
            this.UpdateLayout(-1);
            switch (layoutType)
            {
                case HclDef.FrameLayout.NORMAL:
                    this.Frame.FrameWindow.ToolBoxPanel.SetShowContextMenu(true);
                    this.Frame.FrameWindow.MenuBar.SetShowContextMenu(true);
                    return;

                case HclDef.FrameLayout.PRINTPREVIEW:
                    this.Frame.FrameWindow.ToolBoxPanel.SetShowContextMenu(false);
                    this.Frame.FrameWindow.MenuBar.SetShowContextMenu(false);
                    return;
            }
        }

        public void SetEqViewVisibility(Visibility visibility)
        {
            if (this.normalLayout != null)
            {
                this.normalLayout.SetEqViewVisibility(visibility);
            }
        }

        /// <summary>
        /// The active layout must already exist; SetActiveLayout makes sure of that through
        /// UpdateLayout.
        /// </summary>
        public void SetFocus()
        {
            switch (this.GetActiveLayoutType())
            {
                case HclDef.FrameLayout.NORMAL:
                    this.normalLayout.SetFocus();
                    return;

                case HclDef.FrameLayout.PRINTPREVIEW:
                    this.previewLayout.SetFocus();
                    return;
            }
        }

        public void UpdateLayout()
        {
            this.UpdateLayout(-1);
        }

        public void UpdateLayout(int updateType)
        {
            if (this.GetLayout(this.GetActiveLayoutType()) == null)
            {
                this.InitLayout(this.GetActiveLayoutType());
            }
            switch (this.GetActiveLayoutType())
            {
                case HclDef.FrameLayout.NORMAL:
                    this.UpdateLayoutNormal(updateType);
                    return;

                case HclDef.FrameLayout.PRINTPREVIEW:
                    this.UpdateLayoutPrintPreview(updateType);
                    return;
            }
        }

        /// <summary>
        /// Does nothing until the normal layout exists and its sheet tab view has loaded; updates
        /// asked for earlier are dropped, not saved. Example: 0x18 (8 plus 0x10) refreshes only the
        /// tab area and the horizontal scroll bar, while -1 runs all nine steps.
        /// </summary>
        public void UpdateLayoutNormal(int updateType)
        {
            if ((this.normalLayout != null) && this.normalLayout.SheetTabView.IsLoaded)
            {
                if ((updateType & 1) != 0)
                {
                    this.normalLayout.SheetTabView.UpdateSheetTab();
                }
                if ((updateType & 2) != 0)
                {
                    bool flag = true;
                    // The value read here decides EqView visibility; it starts as true before the
                    // read.
                    HclApp.Instance.AppProperty.GetProperty((uint) 14, ref flag);
                    this.SetEqViewVisibility(flag ? Visibility.Visible : Visibility.Collapsed);
                }
                if ((updateType & 4) != 0)
                {
                    bool showstatusbar = true;
                    HclApp.Instance.AppProperty.GetProperty((uint) 0x10, ref showstatusbar);
                    // Switches back to the default status bar, replacing the one that print
                    // preview set.
                    this.Frame.FrameWindow.StatusBarPanel.CurrentStatusBarId = "IDC_DefaultStatusBar";
                    this.Frame.FrameWindow.ShowStatusBar(showstatusbar);
                }
                if ((updateType & 8) != 0)
                {
                    bool enableTabArea = this.Frame.FrameProxy.GetSheetTabsVisibleFlag();
                    // Each view flag is written only when it differs from the view's current
                    // value.
                    if (this.normalLayout.SheetTabView.EnableTabArea != enableTabArea)
                    {
                        this.normalLayout.SheetTabView.EnableTabArea = enableTabArea;
                    }
                }
                if ((updateType & 0x10) != 0)
                {
                    bool visibleFlag = this.Frame.FrameProxy.GetHScrollBarVisibleFlag();
                    if (this.normalLayout.SheetTabView.VisibleHorizScrollBar != visibleFlag)
                    {
                        this.normalLayout.SheetTabView.VisibleHorizScrollBar = visibleFlag;
                    }
                }
                if ((updateType & 0x20) != 0)
                {
                    bool flag2 = this.Frame.FrameProxy.GetVScrollBarVisibleFlag();
                    if (this.normalLayout.SheetTabView.VisibleVertScrollBar != flag2)
                    {
                        this.normalLayout.SheetTabView.VisibleVertScrollBar = flag2;
                    }
                }
                if ((updateType & 0x100) != 0)
                {
                    this.Frame.UpdateToolBox(true);
                }
                if ((updateType & 0x200) != 0)
                {
                    this.Frame.UpdateWorkspace();
                }
                if ((updateType & 0x400) != 0)
                {
                    this.Frame.UpdateFloatingWorkspacePos();
                }
            }
        }

        /// <summary>
        /// updateType is ignored: every call refreshes the preview, shows it, switches to the
        /// preview status bar, always shows that status bar, and focuses the preview.
        /// </summary>
        public void UpdateLayoutPrintPreview(int updateType)
        {
            if (this.previewLayout != null)
            {
                this.previewLayout.UpdateLayout();
                this.previewLayout.Visibility = Visibility.Visible;
                this.Frame.FrameWindow.StatusBarPanel.CurrentStatusBarId = "IDC_PreviewStatusBar";
                this.Frame.FrameWindow.ShowStatusBar(true);
                this.previewLayout.SetFocus();
            }
        }

        /// <summary>
        /// Set by the constructor and cleared to null by Dispose.
        /// </summary>
        public HclFrame Frame { get; private set; }

        /// <summary>
        /// Null until InitLayout creates the normal layout, and again after Dispose.
        /// </summary>
        public HclNormalLayout HclNormalLayout
        {
            get
            {
                return this.normalLayout;
            }
        }

        public HclPreviewLayout HclPreviewLayout
        {
            get
            {
                return this.previewLayout;
            }
        }
    }
}
