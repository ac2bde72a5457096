/*
 * Builds a frame's normal view as a three-row grid: an auto-height formula bar in row 0, a 3-pixel
 * row splitter in row 1, and the native sheet view host filling row 2. InitLayout creates all the
 * parts and must run before the other members do anything; until then EqView, SheetTabView and the
 * host are null, which the null checks elsewhere allow for. Splitter drags are handed to the
 * formula bar, and the host's size changes are copied into the sheet tab view.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Talretec.Controls.Views;

namespace Hcl.Layout
{
    /// <summary>
    /// The normal layout of a frame: the formula bar on top, a splitter that drags it taller, and
    /// the sheet's view below, which the sheet tab view keeps as its left pane.
    /// </summary>
    public class HclNormalLayout : Grid
    {
        private readonly HclLayoutManager layoutManager;
        private Hcl.View.HclViewHost viewHost;
        private int eqBarVisibleLines = 1;

        public HclNormalLayout(HclLayoutManager layoutManager)
        {
            this.layoutManager = layoutManager;
        }

        public HclFrame Frame
        {
            get { return layoutManager.Frame; }
        }

        public HclEqView EqView { get; private set; }

        public SheetTabView SheetTabView { get; private set; }

        public int EqBarHeight
        {
            // Zero when the bar is not yet created or is hidden or collapsed, so callers can
            // subtract it from the available space without checking.
            get { return EqView == null || EqView.Visibility != Visibility.Visible ? 0 : (int)EqView.ActualHeight; }
        }

        /// <summary>How many lines of the formula the bar shows; the bar grows by a line's height for each.</summary>
        public int EqBarVisibleLines
        {
            get { return eqBarVisibleLines; }
            set
            {
                // Values below one are raised to one. For example, DefaultHeight 24,
                // EQEditLineHeight 18 and 3 lines give 24 + 2 * 18 = 60.
                eqBarVisibleLines = value < 1 ? 1 : value;
                // Until the bar knows its default height, only the line count is stored and the
                // height is left alone.
                if (EqView != null && EqView.DefaultHeight > 0)
                {
                    EqView.Height = EqView.DefaultHeight + (eqBarVisibleLines - 1) * EqView.EQEditLineHeight;
                }
            }
        }

        public void InitLayout()
        {
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });

            // The bar is given no SetRow call, so it sits in row 0, the grid's default.
            EqView = new HclEqView(this);
            Children.Add(EqView);

            GridSplitter splitter = new GridSplitter { Height = 3, HorizontalAlignment = HorizontalAlignment.Stretch, ResizeDirection = GridResizeDirection.Rows };
            SetRow(splitter, 1);
            splitter.DragStarted += (s, e) => EqView.OnSplitterDragStarted();
            splitter.DragDelta += (s, e) => EqView.OnSplitterDragDelta();
            splitter.DragCompleted += (s, e) => EqView.OnSplitterDragComplete();
            Children.Add(splitter);

            viewHost = new Hcl.View.HclViewHost();
            SetRow(viewHost, 2);
            Children.Add(viewHost);

            SheetTabView = new SheetTabView();
            SheetTabView.SetView(DocumentTabItem.ViewPos.Left, viewHost);
            // The tab view is told it is loaded only once the grid itself has loaded into the
            // visual tree.
            Loaded += (s, e) => SheetTabView.IsLoaded = true;
            viewHost.SizeChanged += (s, e) =>
            {
                SheetTabView.ViewAreaSize = e.NewSize;
                SheetTabView.ViewPanesHeight = e.NewSize.Height;
            };
        }

        /// <summary>The frame's task panes stay with its frame window; the layout reads nothing of them.</summary>
        public void SetWorkspaceManager(WorkspaceManager manager)
        {
        }

        public void SetEqViewVisibility(Visibility visibility)
        {
            if (EqView != null)
            {
                EqView.Visibility = visibility;
            }
        }

        public void SetFocus()
        {
            if (viewHost != null)
            {
                Keyboard.Focus(viewHost);
            }
        }

        public void Dispose()
        {
            if (EqView != null)
            {
                EqView.Dispose();
            }
            if (viewHost != null)
            {
                viewHost.Dispose();
                viewHost = null;
            }
            Children.Clear();
        }
    }
}
