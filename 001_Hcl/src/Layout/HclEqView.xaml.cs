/*
 * Runs the equation bar: a grid holding the formula editor, a defined-name combo, a
 * recent-function combo, confirm, cancel and function buttons, an expand toggle and a scroll bar
 * that stands apart from the editor. The constructor hooks up every handler, and Loaded then finds
 * the template parts and sizes the scroll buttons. Each editor layout pass sets the scroll bar
 * range, and scrolling the bar moves the editor back, which keeps the two in step. Each layout
 * pass of the grid asks the frame for enable and visible bit masks and applies them to the
 * controls. Frame, FrameProxy and DocProxy are all reached through the layout passed to the
 * constructor, so they turn null once Dispose clears it. The expand toggle and splitter drags open
 * and close an overlay editor that is created on first use.
 */
#pragma warning disable 1591

namespace Hcl.Layout
{
    using System;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using Talretec.Controls.Native;
    using Hcl.Widgets;	
	using HclAppModule;
	using HclEngineWrapperModule;
    using TalretecOfficeModule;
    using TalretecParameterSetModule;
    using HccUIHelperModule;


    /// <summary>
    /// Interaction logic for HclEqView.xaml
    /// </summary>
    public partial class HclEqView : Grid
    {
        /// <summary>
        /// Expand button widths for left-to-right and right-to-left sheets; EqEdit_LayoutUpdated
        /// picks one by the active sheet's direction.
        /// </summary>
        const int ExpandedButtonWidth = 15;
        const int RTLExpandedButtonWidth = 32;
        /// <summary>
        /// Modifier flags passed to EnterDefinedName in SetDefinedName when Shift alone or Control
        /// alone is held.
        /// </summary>
        const Int32 MK_SHIFT = 0x0004;
        const Int32 MK_CONTROL = 0x0008;

        /// <summary>
        /// Overlay editor created on first PopupEQEditExt and disposed in Dispose; several handlers
        /// skip their work while it is still null.
        /// </summary>
        private HclEqEditExt mEqEditExt;
        private HclNormalLayout normalLayout;
        /// <summary>
        /// Template parts found in Loaded and null until then; SetDefinedName reads
        /// EditDefinedNameCombo.Text, so it relies on Loaded having found that part.
        /// </summary>
        private TextBox EditDefinedNameCombo;
        private TextBox EditRecentFuncCombo;
        private Popup PopupRecentFuncCombo;
        /// <summary>
        /// Set when the mouse goes down inside the recent-function popup, then read and cleared in
        /// RecentFuncCombo_DropDownClosed, so only a click in the list opens the function dialog.
        /// </summary>
        private bool IsClickedRecentFuncList;

        public double DefaultHeight;
        public double EQEditLineHeight;
        public double EQEditMarginHeight;
        public double EQViewExpandedHeight;

        private HclFrame Frame
        {
            // Yields null once Dispose has cleared normalLayout; FrameProxy and DocProxy follow
            // from it.
            get { return (normalLayout == null ? null : normalLayout.Frame); }
        }
        private HclFrameProxy FrameProxy
        {
            get { return (Frame == null ? null : Frame.FrameProxy); }
        }
        private HclDocProxy DocProxy
        {
            get { return (Frame == null ? null : Frame.DocProxy); }
        }

        /// <summary>
        /// Rows of the scroll bar template that hold the two arrow buttons; Loaded caps them and
        /// EditorScrollBar_SizeChanged resizes them.
        /// </summary>
        private RowDefinition prevRowDefinition;
        private RowDefinition nextRowDefinition;
        /// <summary>
        /// -1 marks "not yet set"; Loaded replaces it with the skin size or 20.
        /// </summary>
        private double ScrollButtonSize = -1;

        public HclEqView(HclNormalLayout view)
        {
            // Named elements exist only after InitializeComponent, and Frame depends on
            // normalLayout, so the editor can be initialised only after both are set.
            InitializeComponent();
            normalLayout = view;

            EqEdit.InitHclEqEdit(Frame);

            this.DefinedNameCombo.VerticalContentAlignment = VerticalAlignment.Center;
            this.DefinedNameCombo.HorizontalContentAlignment = HorizontalAlignment.Center;

            this.RecentFuncCombo.VerticalContentAlignment = VerticalAlignment.Center;

            this.DefinedNameCombo.ToolTip = HclApp.StringManager.GetString("IDS_NameComboBox");
            this.FunctionButton.ToolTip = HclApp.StringManager.GetString("IDS_EQBarFunction");
            this.ConfirmButton.ToolTip = HclApp.StringManager.GetString("IDS_Ok");
            this.CancelButton.ToolTip = HclApp.StringManager.GetString("IDS_Cancel");
            this.EqEdit.ToolTip = HclApp.StringManager.GetString("IDS_ToggleEquation");

            this.ExpandButton.ToolTip = HclApp.StringManager.GetString("IDS_ExpandedButtonExpand");

            // Builds the templates now, so that Template.FindName in Loaded can reach their parts.
            this.DefinedNameCombo.ApplyTemplate();
            this.RecentFuncCombo.ApplyTemplate();
            this.EditorScrollBar.ApplyTemplate();

            this.RegisterEvent();

            this.Loaded += new RoutedEventHandler(HclEqView_Loaded);
        }

        void HclEqView_Loaded(object sender, EventArgs e)
        {
            // The size is set only while ScrollButtonSize still holds its -1 sentinel: from the
            // skin, or 20 when the skin has no entry. A later Loaded event keeps it.
            if (ScrollButtonSize == -1 && HclApp.SkinManager.Dic.Contains("_EquationBar.ScrollBar.Button.Size"))
            {
                ScrollButtonSize = (double)HclApp.SkinManager.Dic["_EquationBar.ScrollBar.Button.Size"];
            }
            else if (ScrollButtonSize == -1)
            {
                ScrollButtonSize = 20.0;
            }

            // PART_EditableTextBox and PART_Popup are the standard part names of a WPF ComboBox
            // template.
            EditDefinedNameCombo = DefinedNameCombo.Template.FindName("PART_EditableTextBox", DefinedNameCombo) as TextBox;
            EditRecentFuncCombo = RecentFuncCombo.Template.FindName("PART_EditableTextBox", RecentFuncCombo) as TextBox;
            PopupRecentFuncCombo = RecentFuncCombo.Template.FindName("PART_Popup", RecentFuncCombo) as Popup;

            // Replaces the drop-down toggle template of both combos with the shared
            // EQComboToggleButton resource (HclEqView.xaml). A missing toggle part leaves the default
            // look in place.
            ControlTemplate controlTemplate = this.FindResource("EQComboToggleButton") as ControlTemplate;

            // Each combo's toggle part is found by name; if it or the resource is missing, the
            // default toggle stays.
            ToggleButton toggleDefinedName = DefinedNameCombo.Template.FindName("5_T", DefinedNameCombo) as ToggleButton;
            ToggleButton toggleRecentFunc = RecentFuncCombo.Template.FindName("5_T", RecentFuncCombo) as ToggleButton;

            if (controlTemplate != null)
            {
                if (toggleDefinedName != null)
                {
                    toggleDefinedName.Template = controlTemplate;
                }
                if (toggleRecentFunc != null)
                {
                    toggleRecentFunc.Template = controlTemplate;
                }
            }

            // The recent-function text box is read-only, cannot take focus and shows an arrow, so
            // a click on it opens the function dialog with the shown name instead of starting a
            // text edit.
            if (EditRecentFuncCombo != null)
            {
                EditRecentFuncCombo.IsReadOnly = true;
                EditRecentFuncCombo.Focusable = false;
                EditRecentFuncCombo.Cursor = Cursors.Arrow;
                EditRecentFuncCombo.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(EditRecentFuncCombo_MouseLeftButtonDown);
            }

            // Preview handler on the popup flags a click in the list before the combo closes its
            // drop-down.
            if (PopupRecentFuncCombo != null)
            {
                PopupRecentFuncCombo.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(PopupRecentFuncCombo_MouseLeftButtonDown);
            }

            // MaxHeight keeps each arrow row no taller than ScrollButtonSize.
            this.prevRowDefinition = EditorScrollBar.Template.FindName("2_T", EditorScrollBar) as RowDefinition;
            if (this.prevRowDefinition != null)
            {
                this.prevRowDefinition.MaxHeight = ScrollButtonSize;
            }
            this.nextRowDefinition = EditorScrollBar.Template.FindName("4_T", EditorScrollBar) as RowDefinition;
            if (this.nextRowDefinition != null)
            {
                this.nextRowDefinition.MaxHeight = ScrollButtonSize;
            }
        }

        /// <summary>
        /// With a button size of 20, a bar 30 high is below 40, so each arrow row gets 15 and
        /// MinHeight 0, and the two rows split the height equally. A bar 50 high puts MinHeight
        /// back to 20.
        /// </summary>
        private void EditorScrollBar_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (EditorScrollBar.ActualHeight < 2 * ScrollButtonSize)
            {
                double overlapHeight = (double)EditorScrollBar.ActualHeight / 2;
                if (this.prevRowDefinition != null)
                {
                    this.prevRowDefinition.MinHeight = 0.0;
                    this.prevRowDefinition.Height = new GridLength(overlapHeight);
                }
                if (this.nextRowDefinition != null)
                {
                    this.nextRowDefinition.MinHeight = 0.0;
                    this.nextRowDefinition.Height = new GridLength(overlapHeight);
                }
            }
            else
            {
                if (this.prevRowDefinition != null)
                {
                    this.prevRowDefinition.MinHeight = ScrollButtonSize;
                }
                if (this.nextRowDefinition != null)
                {
                    this.nextRowDefinition.MinHeight = ScrollButtonSize;
                }
            }
        }

        private void RecentFuncCombo_DropDownClosed(object sender, EventArgs e)
        {
            // Only a click in the list acts; closing by Escape or by clicking outside does
            // nothing.
            if (IsClickedRecentFuncList)
            {
                if (RecentFuncCombo.SelectedItem != null)
                {
                    string funcName;
                    // The last item is the add-function entry appended by UpdateFuncList, which
                    // passes a single space as keyword. With three recent names plus that entry,
                    // index 3 sends " " and index 1 sends the second name.
                    if (RecentFuncCombo.SelectedIndex != RecentFuncCombo.Items.Count - 1)
                    {
                        funcName = RecentFuncCombo.SelectedItem.ToString();
                    }
                    else
                    {
                        funcName = " ";
                    }
                    this.CallFunctionDlg(funcName);
                }
            }

            // Cleared in every case, so a later close without a click does not reuse an old flag.
            IsClickedRecentFuncList = false;
        }

        void SetEqBarInEdit()
        {
            // Turns off in-cell editing only when the document reports it is on.
            if (DocProxy.IsEditingInCell())
            {
                DocProxy.SetEditingInCell(false);
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
        }

        private bool disposed = false;
        /// <summary>
        /// The disposed flag makes a second call return at once. UnregisterEvent runs before the
        /// controls are nulled because it reads all of them to detach handlers.
        /// </summary>
        public void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }

            if (disposing)
            {
                if (normalLayout != null)
                {
                    normalLayout = null;
                }

                this.UnregisterEvent();

                if (EqEdit != null)
                {
                    this.EqEdit.Dispose();
                    this.EqEdit = null;
                }
                if (this.DefinedNameCombo != null)
                {
                    this.DefinedNameCombo.Dispose();
                    this.DefinedNameCombo = null;
                }
                if (this.CancelButton != null)
                {
                    this.CancelButton.Dispose();
                    this.CancelButton = null;
                }
                if (this.ConfirmButton != null)
                {
                    this.ConfirmButton.Dispose();
                    this.ConfirmButton = null;
                }
                if (this.FunctionButton != null)
                {
                    this.FunctionButton.Dispose();
                    this.FunctionButton = null;
                }
                if (this.ExpandButton != null)
                {
                    this.ExpandButton = null;
                }
                if (this.RecentFuncCombo != null)
                {
                    this.RecentFuncCombo = null;
                }
                if (prevRowDefinition != null)
                {
                    prevRowDefinition = null;
                }
                if (nextRowDefinition != null)
                {
                    nextRowDefinition = null;
                }
                if (this.EditDefinedNameCombo != null)
                {
                    this.EditDefinedNameCombo = null;
                }
                if (this.EditRecentFuncCombo != null)
                {
                    this.EditRecentFuncCombo = null;
                }
                if (this.PopupRecentFuncCombo != null)
                {
                    this.PopupRecentFuncCombo = null;
                }
                if (this.mEqEditExt != null)
                {
                    this.mEqEditExt.Dispose();
                    this.mEqEditExt = null;
                }
            }

            disposed = true;
        }

        private void CallFunctionDlg(string funcName)
        {
            // The keyword is set just for this run of the FunctionAlways actor and then reset to
            // an empty string, so later runs of the dialog don't see it.
            HclApp.Instance.AppProperty.SetProperty((uint)HccCommonBizPropertyType.HCC_PROP_FUNCTION_KEYWORD, funcName);
            HclApp.ActorManager.Run("FunctionAlways", null);
            HclApp.Instance.AppProperty.SetProperty((uint)HccCommonBizPropertyType.HCC_PROP_FUNCTION_KEYWORD, "");
        }

        /// <summary>
        /// Every handler added here is removed in UnregisterEvent; removing with a new delegate
        /// works because delegates with the same target and method compare equal.
        /// </summary>
        private void RegisterEvent()
        {
            this.DefinedNameCombo.DropDownOpened += new EventHandler(DefinedNameCombo_DropDownOpened);
            this.DefinedNameCombo.SelectionChanged += new SelectionChangedEventHandler(DefinedNameCombo_SelectionChanged);

            this.DefinedNameCombo.KeyDown += new System.Windows.Input.KeyEventHandler(DefinedNameCombo_KeyDown);

            this.DefinedNameCombo.GotFocus += new RoutedEventHandler(DefinedNameCombo_GotFocus);
            this.DefinedNameCombo.LostFocus += new RoutedEventHandler(DefinedNameCombo_LostFocus);

            this.CancelButton.Commanding += new EventHandler(CancelButton_Commanding);

            this.ConfirmButton.Commanding += new EventHandler(ConfirmButton_Commanding);

            this.FunctionButton.Commanding += new EventHandler(FunctionButton_Commanding);

            this.ExpandButton.Click += new RoutedEventHandler(ExpandButton_Click);
            this.ExpandButton.Checked += new RoutedEventHandler(ExpandButton_Changed);
            this.ExpandButton.Unchecked += new RoutedEventHandler(ExpandButton_Changed);

            this.RecentFuncCombo.IsVisibleChanged += new DependencyPropertyChangedEventHandler(RecentFuncCombo_IsVisibleChanged);
            this.RecentFuncCombo.DropDownClosed += new EventHandler(RecentFuncCombo_DropDownClosed);

            this.EqEdit.LayoutUpdated += new EventHandler(EqEdit_LayoutUpdated);

            this.EditorScrollBar.Scroll += new System.Windows.Controls.Primitives.ScrollEventHandler(EditorScrollBar_Scroll);

            this.EditorScrollBar.SizeChanged += new SizeChangedEventHandler(EditorScrollBar_SizeChanged);

            this.LayoutUpdated += new EventHandler(OnUpdateUI);

            this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(HclEqView_IsVisibleChanged);
        }

        void HclEqView_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Acts only once the overlay exists. Showing the bar reopens the overlay if the toggle
            // is checked, and hiding the bar closes it.
            if (isPopupEQEditMode && mEqEditExt != null)
            {
                if ((bool)e.NewValue)
                {
                    if (Expanded)
                    {
                        this.PopupEQEditExt();
                    }
                }
                else
                {
                    this.CloseEQEditExt();
                }
            }
        }

        /// <summary>
        /// Template-part handlers are detached only when Loaded found those parts; the Loaded
        /// handler is detached as well.
        /// </summary>
        private void UnregisterEvent()
        {
            this.Loaded -= new RoutedEventHandler(HclEqView_Loaded);
            this.IsVisibleChanged -= new DependencyPropertyChangedEventHandler(HclEqView_IsVisibleChanged);

            if (EditRecentFuncCombo != null)
            {
                EditRecentFuncCombo.PreviewMouseLeftButtonDown -= new MouseButtonEventHandler(EditRecentFuncCombo_MouseLeftButtonDown);
            }

            if (PopupRecentFuncCombo != null)
            {
                PopupRecentFuncCombo.PreviewMouseLeftButtonDown -= new MouseButtonEventHandler(PopupRecentFuncCombo_MouseLeftButtonDown);
            }

            this.DefinedNameCombo.DropDownOpened -= new EventHandler(DefinedNameCombo_DropDownOpened);
            this.DefinedNameCombo.SelectionChanged -= new SelectionChangedEventHandler(DefinedNameCombo_SelectionChanged);

            this.DefinedNameCombo.KeyDown -= new System.Windows.Input.KeyEventHandler(DefinedNameCombo_KeyDown);

            this.DefinedNameCombo.GotFocus -= new RoutedEventHandler(DefinedNameCombo_GotFocus);
            this.DefinedNameCombo.LostFocus -= new RoutedEventHandler(DefinedNameCombo_LostFocus);

            this.CancelButton.Commanding -= new EventHandler(CancelButton_Commanding);

            this.ConfirmButton.Commanding -= new EventHandler(ConfirmButton_Commanding);

            this.FunctionButton.Commanding -= new EventHandler(FunctionButton_Commanding);

            this.ExpandButton.Click -= new RoutedEventHandler(ExpandButton_Click);
            this.ExpandButton.Checked -= new RoutedEventHandler(ExpandButton_Changed);
            this.ExpandButton.Unchecked -= new RoutedEventHandler(ExpandButton_Changed);

            this.RecentFuncCombo.IsVisibleChanged -= new DependencyPropertyChangedEventHandler(RecentFuncCombo_IsVisibleChanged);
            this.RecentFuncCombo.DropDownClosed -= new EventHandler(RecentFuncCombo_DropDownClosed);

            this.EqEdit.LayoutUpdated -= new EventHandler(EqEdit_LayoutUpdated);

            this.EditorScrollBar.Scroll -= new System.Windows.Controls.Primitives.ScrollEventHandler(EditorScrollBar_Scroll);

            this.EditorScrollBar.SizeChanged -= new SizeChangedEventHandler(EditorScrollBar_SizeChanged);

            this.LayoutUpdated -= new EventHandler(OnUpdateUI);

            ExtensionMethods.Dispose(ExpandButtonClick);
        }

        /// <summary>
        /// The name combo's text is centred while it has no focus and left-aligned while it is
        /// being edited.
        /// </summary>
        void DefinedNameCombo_LostFocus(object sender, RoutedEventArgs e)
        {
            this.DefinedNameCombo.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
        }

        void DefinedNameCombo_GotFocus(object sender, RoutedEventArgs e)
        {
            this.DefinedNameCombo.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left;
        }

        private void PopupRecentFuncCombo_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            IsClickedRecentFuncList = true;
        }

        private void EditRecentFuncCombo_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.CallFunctionDlg(EditRecentFuncCombo.Text);
        }

        private void DefinedNameCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Acts only while the list is open, so selection changes made in code outside the
            // drop-down don't navigate. The null check skips changes that leave nothing selected,
            // such as the clear in DefinedNameCombo_DropDownOpened.
            if (DefinedNameCombo.IsDropDownOpen)
            {
                if (DefinedNameCombo.SelectedItem != null)
                {
                    // Moves to the chosen name, then hands focus back to the main view.
                    DocProxy.GotoDefinedName(DefinedNameCombo.SelectedItem.ToString());
                    FrameProxy.SetFocusMainView();
                }
            }
        }

        private void DefinedNameCombo_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter commits the typed name through SetDefinedName.
            if (e.Key == Key.Return)
            {
                SetDefinedName();
            }
        }

        void RecentFuncCombo_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The recent-function list is reloaded each time the combo becomes visible.
            if (RecentFuncCombo.IsVisible)
            {
                this.UpdateFuncList();
            }
        }

        private void FunctionButton_Commanding(object sender, EventArgs e)
        {
            HclApp.ActorManager.Run("FunctionDlg", null);
        }

        private void ConfirmButton_Commanding(object sender, EventArgs e)
        {
            // Confirm and cancel differ only in the first argument: true keeps the edit, false
            // drops it.
            DocProxy.EndEdit(true, true, true);
        }

        private void CancelButton_Commanding(object sender, EventArgs e)
        {
            DocProxy.EndEdit(false, true, true);
        }

        private void ExpandButton_Click(object sender, RoutedEventArgs e)
        {
            // For a toggle button Click follows the toggle, so Expanded already holds the new
            // state here.
            if (isPopupEQEditMode)
            {
                if (Expanded)
                {
                    this.PopupEQEditExt();
                }
                else
                {
                    this.CloseEQEditExt();
                }
            }
            else
            {
                // Outside popup mode the click is forwarded to ExpandButtonClick subscribers.
                if (ExpandButtonClick != null)
                {
                    ExpandButtonClick(sender, e);
                }
            }
        }

        public void PopupEQEditExt()
        {
            // Created lazily and reused; Open is called only when the overlay is not already open,
            // so repeated calls open it once.
            if (this.mEqEditExt == null)
            {
                this.mEqEditExt = new HclEqEditExt(this, this.Frame);
            }
            if (!this.mEqEditExt.IsOpen)
            {
                this.mEqEditExt.Open(true);
            }
        }

        public void CloseEQEditExt()
        {
            if (this.mEqEditExt != null && this.mEqEditExt.IsOpen)
            {
                this.mEqEditExt.Close();
            }
        }

        private void EqEdit_LayoutUpdated(object sender, EventArgs e)
        {
            // Mirrors the editor's scroll state onto the separate scroll bar. With an extent of 60
            // and a viewport of 20, the range is 0 to 40 and a page step is 20.
            double vh = this.EqEdit.ViewportHeight;
            double eh = this.EqEdit.ExtentHeight;
            if (vh < eh)
            {
                this.EditorScrollBar.Minimum = 0.0;
                this.EditorScrollBar.Maximum = (eh - vh);
                this.EditorScrollBar.Value = this.EqEdit.VerticalOffset;
                this.EditorScrollBar.LargeChange = vh;

                // SmallChange is measured only while it is still below 1 and there is more than
                // one line; it becomes the gap between the bottoms of the first visible line and
                // the next. Bottoms at 18 and 36 give a step of 18.
                if (this.EditorScrollBar.SmallChange < 1.0 && 1 < this.EqEdit.LineCount)
                {
                    int fv = this.EqEdit.GetFirstVisibleLineIndex();
                    Rect rect1 = this.EqEdit.GetRectFromCharacterIndex(this.EqEdit.GetCharacterIndexFromLineIndex(fv));
                    double h1 = rect1.Bottom;
                    Rect rect2 = this.EqEdit.GetRectFromCharacterIndex(this.EqEdit.GetCharacterIndexFromLineIndex(fv + 1));
                    double h2 = rect2.Bottom;
                    this.EditorScrollBar.SmallChange = h2 - h1;
                }
            }
            else
            {
                // When the content fits, the range and value collapse to 0.
                this.EditorScrollBar.Minimum = 0.0;
                this.EditorScrollBar.Maximum = 0.0;
                this.EditorScrollBar.Value = 0.0;
            }
            if (this.mEqEditExt != null)
            {
                this.mEqEditExt.UpdateEqEditExt(false);
            }

            // Width is assigned only when it differs, so this handler, which runs on each editor
            // layout pass, does not set the same width again and again.
            if (DocProxy != null)
            {
                bool isSheetDirectionRTL = DocProxy.IsSheetDirectionRTL(DocProxy.GetActiveSheet());
                if (isSheetDirectionRTL && ExpandButton.Width != RTLExpandedButtonWidth)
                {
                    ExpandButton.Width = RTLExpandedButtonWidth;
                }
                else if (!isSheetDirectionRTL && ExpandButton.Width != ExpandedButtonWidth)
                {
                    ExpandButton.Width = ExpandedButtonWidth;
                }
            }
        }

        private void EditorScrollBar_Scroll(object sender, System.Windows.Controls.Primitives.ScrollEventArgs e)
        {
            // Moves the editor only when the bar's value differs from the editor's offset, which
            // keeps scrolling from bouncing between the two.
            if (e.NewValue != this.EqEdit.VerticalOffset)
            {
                this.EqEdit.ScrollToVerticalOffset(e.NewValue);
            }
        }

        void ExpandButton_Changed(object sender, RoutedEventArgs e)
        {
            // The scroll bar shows only while expanded, and the tooltip then offers the opposite
            // action.
            this.EditorScrollBar.Visibility = (this.Expanded ? Visibility.Visible : Visibility.Collapsed);
            if (this.ExpandButton.IsChecked == true)
            {
                this.ExpandButton.ToolTip = HclApp.StringManager.GetString("IDS_ExpandedButtonCollapse");
            }
            else
            {
                this.ExpandButton.ToolTip = HclApp.StringManager.GetString("IDS_ExpandedButtonExpand");
            }
        }

        void DefinedNameCombo_DropDownOpened(object sender, EventArgs e)
        {
            // Clearing the items can blank the combo's text, so the old text is saved and put back
            // when it was not empty.
            String strOldText = DefinedNameCombo.Text;
            DefinedNameCombo.Items.Clear();

            if (strOldText != null && strOldText.Length > 0)
            {
                DefinedNameCombo.Text = strOldText;
            }
            
            // The list is refilled from the document each time it opens; a null result leaves it
            // empty.
            string[] names = DocProxy.GetCellNames();
            if (names == null)
            {
                return;
            }

            for (int i = 0; i < names.Length; i++)
            {
                DefinedNameCombo.Items.Add(names[i]);
            }
        }

        public void UpdateFuncList()
        {
            // The document fills a parameter set with the recent functions. If the expected item
            // is absent, the list stays empty and nothing is selected.
            RecentFuncCombo.Items.Clear();
            TalretecParameterSet ps = new TalretecParameterSet(1090);
            ps = DocProxy.LoadRecentFuncList(ps);
            if (ps.ItemExist(16396))
            {
                TalretecParameterArray arry = ps.GetItemArray(16396);
                int i, n;
                for (i = 0; i < (n = arry.GetCount()); i++)
                {
                    string p = arry.GetString(i);
                    RecentFuncCombo.Items.Add(p);
                }

                // The localized add-function entry is appended last, and only when its string is
                // not empty; RecentFuncCombo_DropDownClosed treats the last item specially.
                string insertFunc = HclApp.StringManager.GetString("IDFS_ADD_FUNCTION");
                if (insertFunc.Length > 0)
                {
                    RecentFuncCombo.Items.Add(insertFunc);
                }
                
                // The first item is selected so the read-only text box shows a name.
                if (RecentFuncCombo.Items.Count > 0)
                {
                    RecentFuncCombo.SelectedIndex = 0;
                }
            }
        }

        public void OnUpdateUI(object sender, EventArgs e)
        {
            // Each control has one bit in each mask: a set bit in enableMask enables it, and a set
            // bit in visibleMask shows it.
            int enableMask = 0, visibleMask = 0;

            if (this.Frame != null)
            {
                // get eq bar ui info
                Frame.GetUIHelper().GetEqBarControlsState(ref enableMask, ref visibleMask);

                this.DefinedNameCombo.IsEnabled = ((enableMask & uiCtrlMask.ucEqBarDefinedNameCombo) != 0);
                this.RecentFuncCombo.IsEnabled = ((enableMask & uiCtrlMask.ucEqBarRecentFuncCombo) != 0);
                this.CancelButton.IsEnabled = ((enableMask & uiCtrlMask.ucEqBarCancel) != 0);
                this.ConfirmButton.IsEnabled = ((enableMask & uiCtrlMask.ucEqBarOk) != 0);
                this.ExpandButton.IsEnabled = ((enableMask & uiCtrlMask.ucEqBarIncreaseCellHeight) != 0);
                this.EqEdit.Focusable = (((enableMask & uiCtrlMask.ucEqBarEqeditorText) != 0) ? true : false);

                // An empty visible mask hides the whole bar. A value of 0 from GetEqViewVisibility
                // is compared as Visible, so it is collapsed only while shown.
                if (0 == visibleMask)
                { // close eqbar

                    if (0 == Frame.LayoutManager.GetEqViewVisibility())
                    {
                        Frame.LayoutManager.SetEqViewVisibility(Visibility.Collapsed);
                    }
                }
                else
                { // open eqbar

                    // Shown again when it is not visible or when it still has zero height.
                    if (0 != Frame.LayoutManager.GetEqViewVisibility() ||
                        0 == this.EQVIEW.ActualHeight)
                    {
                        Frame.LayoutManager.SetEqViewVisibility(Visibility.Visible);
                    }

                    // The combos collapse and give up their space, while the buttons turn Hidden
                    // and keep theirs.
                    this.DefinedNameCombo.Visibility = ((visibleMask & uiCtrlMask.ucEqBarDefinedNameCombo) != 0 ? Visibility.Visible : Visibility.Collapsed);
                    this.RecentFuncCombo.Visibility = ((visibleMask & uiCtrlMask.ucEqBarRecentFuncCombo) != 0 ? Visibility.Visible : Visibility.Collapsed);
                    this.CancelButton.Visibility = ((visibleMask & uiCtrlMask.ucEqBarCancel) != 0 ? Visibility.Visible : Visibility.Hidden);
                    this.ConfirmButton.Visibility = ((visibleMask & uiCtrlMask.ucEqBarOk) != 0 ? Visibility.Visible : Visibility.Hidden);
                    this.ExpandButton.Visibility = ((visibleMask & uiCtrlMask.ucEqBarIncreaseCellHeight) != 0 ? Visibility.Visible : Visibility.Hidden);
                }
            }
        }

        public void OnSplitterDragStarted()
        {
            // Starting a splitter drag opens the overlay and hands the resize to it; the delta and
            // complete handlers forward to the same overlay.
            if (isPopupEQEditMode)
            {
                this.PopupEQEditExt();
                if (this.mEqEditExt != null)
                {
                    this.mEqEditExt.StartDragResizer(true);
                }
            }
        }

        public void OnSplitterDragDelta()
        {
            if (isPopupEQEditMode && mEqEditExt != null && mEqEditExt.IsOpen)
            {
                mEqEditExt.NotifyMouseMove();
            }
        }

        public void OnSplitterDragComplete()
        {
            if (isPopupEQEditMode && mEqEditExt != null)
            {
                mEqEditExt.EndDragResizer();
            }
        }

        public void SetDefinedName()
        {
            // When the typed text does not match a name already in use, it names the current
            // selection, chosen by kind: memo first, then drawing objects, then a cell range.
            if (DocProxy.SelectIfDefinedNameUsed(EditDefinedNameCombo.Text) == false)
            {
                if (DocProxy.IsObjectSelected((int)HmObjectType.HM_OBJECT_MEMO, false))
                {
                    DocProxy.SetMemoName(EditDefinedNameCombo.Text);
                }
                else if (DocProxy.IsObjectSelected((int)HmObjectType.HM_OBJECT_ALL, false))
                {
                    // Only a single selected object can take a name; with several selected, the
                    // typed text is cleared.
                    if (DocProxy.GetSelectedObjects() == 1)
                    {
                        DocProxy.SetObjectName(EditDefinedNameCombo.Text);
                    }
                    else
                    {
                        this.DefinedNameCombo.Text = "";

                    }
                }
                else if (DocProxy.IsRangeSelected())
                {
                    int nRange = 0;
                    // The modifiers are compared for exact equality, so Shift alone gives
                    // MK_SHIFT, Control alone gives MK_CONTROL, and Shift plus Control gives 0.
                    if (System.Windows.Input.Keyboard.Modifiers == ModifierKeys.Shift)
                    {
                        nRange = MK_SHIFT;
                    }
                    else if (System.Windows.Input.Keyboard.Modifiers == ModifierKeys.Control)
                    {
                        nRange = MK_CONTROL;
                    }

                    // On success the new name joins the list; on failure the combo shows the
                    // document's current cell name again.
                    if (DocProxy.EnterDefinedName(EditDefinedNameCombo.Text, nRange))
                    {
                        DefinedNameCombo.Items.Add(EditDefinedNameCombo.Text);
                    }
                    else
                    {
                        DefinedNameCombo.Text = DocProxy.FindCellName();
                    }
                }
            }

            // Focus goes back to the main view in every case.
            FrameProxy.SetFocusMainView();
        }

        /// <summary>
        /// Raised by ExpandButton_Click when not in popup mode.
        /// </summary>
        public event RoutedEventHandler ExpandButtonClick;

        /// <summary>
        /// wheather expanded is true, equation editor hould open new window overlay for editting formulars
        /// </summary>
        public bool isPopupEQEditMode
        {
            get { return true; }
	    }

        public bool Expanded
        {
            // A null IsChecked counts as collapsed. Setting this raises Checked or Unchecked,
            // which runs ExpandButton_Changed, but not Click.
            get { return (this.ExpandButton.IsChecked.GetValueOrDefault() == true); }
            set { this.ExpandButton.IsChecked = value; }
        }

        public HclNormalLayout NormalLayout
        {
            get
            {
                return normalLayout;
            }
        }
    }
}
