/*
 * Moves the equation editor's border and scroll bar out of the equation view and into a popup
 * placed below the equation panel, so the editor can grow over the sheet and later return to its
 * saved grid cells. Open calls ResetControls to move the controls in and sets the height from
 * expandedHeight, and Close calls RestoreControls to put them back. Handlers on the host window
 * keep the popup aligned with the panel, close it while the window is minimized or resized with
 * the left button, and reopen it afterwards through the window message hook. Mouse movement either
 * resizes the popup during a drag on EqResizer or runs DoAutoCollapse, which shrinks or grows it
 * from the pointer position unless the pin is checked. Dispose removes the handlers added in the
 * constructor and in Opened, then drops its references.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;

namespace Hcl.Layout
{
	/// <summary>
	/// EQEdit 편집을 스프레드시트와 분리시키기 위한 Extension class.
	/// EQEdit 편집 창을 분리해서 편집 가능하도록 board cast함.
	/// </summary>
	public partial class HclEqEditExt : System.Windows.Controls.Primitives.Popup, IDisposable
	{
		#region [Fields]

		#region [private Fields]

		/// <summary>
		/// Flags passed to SetWindowPos in UpdateEqEditExt and message ids compared in
		/// HclEqEditExt_WindowMessageProc.
		/// </summary>
		private const int SWP_NOSIZE = 1;
		private const int SWP_NOMOVE = 2;
		private const int SWP_NOACTIVATE = 16;
		private const int WM_ERASEBKGND = 20;
		private const int WM_SETCURSOR = 32;
		private const int WM_MOUSEMOVE = 512;

		/// <summary>
		/// Upper limit read by the expandedHeight getter; EndDragResizer overwrites it with the
		/// last dragged height.
		/// </summary>
		private double mExpandedHeight = 80;					//확장모드시 사이즈
		private double mDefaultHeight = 43;						//축소모드시 사이즈
		private double mSplitHeight = 5;						//row 나누기 사이즈
		private double mExpandLevelHeight = 16;					//확장 레밸
		/// <summary>
		/// Pointer Y captured at drag start or mouse down; NotifyMouseMove adds the pointer's
		/// movement since then to mOldHeight.
		/// </summary>
		private double mStartMouseY;
		private double mOldHeight;
		/// <summary>
		/// Grid row and column of EQBorder and EditorScrollBar inside the equation view, saved by
		/// ResetControls and reapplied by RestoreControls, so Open must run before Close for them
		/// to hold real values.
		/// </summary>
		private int mOldRowEqBorder;
		private int mOldColEqBorder;
		private int mOldRowScroll;
		private int mOldColScroll;
		private bool isDragStarted;								// Resizer 리사이즈 조절 상태 값
		/// <summary>
		/// Set together when minimizing closes an open popup; the message hook reopens the popup
		/// once the window is Normal again.
		/// </summary>
		private bool isbeforeMinimized;							// 최소화 되기 전의 상태index
		private bool isbeforeOpened;							// Board cast 열려졌는지 상태 index
		private bool isAutoCollapseStandBy;						// 자동으로 축소가 될 수 있는지 index 
		private bool isExpandedHitTest = false;					// 확장모드시 mouse hit 상태 index;
		private bool isAutoCollapseMode = true;					// 자동으로 축소 시킬건 말건 index
		private bool isEnableAutoCollapse = false;				// 수식편집창에서 이벤트가 있을 수 있는지 index
		/// <summary>
		/// Set when a left-button resize of the window closed the popup; the message hook reopens
		/// it after the button is released.
		/// </summary>
		private bool isCloseSizeChanged = false;				// resize 이벤트에서 닫혀진 값  index
		private bool disposed;

		#region factor
		/// <summary>
		/// Both controls come from EqResizer's template and are looked up by name in the
		/// constructor.
		/// </summary>
		private Talretec.Controls.Native.SliderImpl mEqOpacitySlider;
		private Talretec.Controls.Native.CheckBoxImpl mEqPin;

		#endregion [FrameWorkFactor]

		private HclEqView mEqView;
		private Window mWindow;
		private HclFrame mFrame;

		#endregion [private Fields]

		#endregion [Fields]

		#region [region2] Properties

		/// <summary>
		/// These accessors return null once Dispose has cleared mFrame, or when no frame was given.
		/// </summary>
		HclAppModule.HclFrameProxy FrameProxy
		{
			get
			{
				if (mFrame == null)
				{
					return null;
				}

				return mFrame.FrameProxy;
			}
		}

		HclAppModule.HclDocProxy DocProxy
		{
			get
			{
				if (mFrame == null)
				{
					return null;
				}

				return mFrame.DocProxy;
			}
		}

		Talretec.Controls.Views.FrameWindow frameWindow
		{
			get
			{
				if (mFrame == null)
				{
					return null;
				}

				return mFrame.FrameWindow;
			}
		}

		/// <summary>
		/// Extension window를 펼쳤을 때의 높이.
		/// </summary>
		double expandedHeight
		{
			get
			{
				// Returns the smaller of the stored limit and the height that reaches the bottom
				// of the sheet panes. Example: ViewPanesHeight 300 and a resizer 10 high give 300
				// + 43 - 10 + 5 = 338, so the limit 80 wins; panes only 20 high give 58.
				double rHeight = mExpandedHeight;

				if (EqResizer != null && mEqView != null && mEqView.NormalLayout != null && mEqView.NormalLayout.SheetTabView != null)
				{
					rHeight = mEqView.NormalLayout.SheetTabView.ViewPanesHeight + mDefaultHeight - EqResizer.ActualHeight + mSplitHeight;
				}
				return rHeight < mExpandedHeight ? rHeight : mExpandedHeight;
			}
			set
			{
				mExpandedHeight = value;
			}
		}
		#endregion [region2] Properties

		#region [Constructors]

		public HclEqEditExt(HclEqView eqView, HclFrame frame)
		{
			// Must run first, because EqResizer and popupPanel come from the XAML and are used
			// below.
			InitializeComponent();

			mEqView = eqView;
			mFrame = frame;

			#region [Factor]

			this.Opened += new EventHandler(HclEqEditExt_Opened);
			this.GotFocus += new RoutedEventHandler(HclEqEditExt_GotFocus);
			this.PreviewMouseMove += new System.Windows.Input.MouseEventHandler(HclEqEditExt_PreviewMouseMove);
			this.PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(HclEqEditExt_PreviewMouseDown);
			this.GotKeyboardFocus += new System.Windows.Input.KeyboardFocusChangedEventHandler(HclEqEditExt_GotKeyboardFocus);
			EqResizer.DragStarted += new DragStartedEventHandler(EqResizer_DragStarted);
			EqResizer.DragCompleted += new DragCompletedEventHandler(EqResizer_DragCompleted);
			EqResizer.PreviewMouseMove += new System.Windows.Input.MouseEventHandler(EqResizer_PreviewMouseMove);
			EqResizer.MouseDoubleClick += new System.Windows.Input.MouseButtonEventHandler(EqResizer_MouseDoubleClick);

			// The template's named parts do not exist until it is applied, so FindName below
			// depends on this call.
			EqResizer.ApplyTemplate(); // Template 강제기동

			mEqOpacitySlider = (Talretec.Controls.Native.SliderImpl)EqResizer.Template.FindName("EqOpacitySlider", EqResizer);
			mEqOpacitySlider.ValueChanged += new RoutedPropertyChangedEventHandler<double>(mEqOpacitySlider_ValueChanged);
			mEqOpacitySlider.ToolTip = HclApp.StringManager.GetString("IDS_Transparency");

			mEqPin = (Talretec.Controls.Native.CheckBoxImpl)EqResizer.Template.FindName("EqPin", EqResizer);
			mEqPin.Caption = HclApp.StringManager.GetString("IDS_TogglePin");
			mEqPin.Checked += new RoutedEventHandler(mEqPin_Click);
			mEqPin.Unchecked += new RoutedEventHandler(mEqPin_Click);
			#endregion [Factor]
		}

		#endregion [Constructors]

		#region [Dispose]

		#region [IDisposable Members]

		public void Dispose()
		{
			Dispose(true);
		}

		#endregion [IDisposable Members]	

		protected virtual void Dispose(bool disposing)
		{
			// A second call does nothing; references are released only when disposing is true.
			if (disposed)
			{
				return;
			}

			if (disposing)
			{
				//여기서 release 코드
				UnregisterEvent();

				if (mWindow != null)
				{
					mWindow = null;
				}
				if (mEqView != null)
				{
					mEqView = null;
				}

				if (mFrame != null)
				{
					mFrame = null;
				}
				#region [Factor]
				if (mEqOpacitySlider != null)
				{
					mEqOpacitySlider = null;
				}
				if (mEqPin != null)
				{
					mEqPin = null;
				}
				#endregion [Factor]
			}

			disposed = true;
		}

		#endregion []

		#region [UnregisterEvents]

		/// <summary>
		/// Dispose된 이벤트를 해제
		/// </summary>
		private void UnregisterEvent()
		{
			// Each new delegate compares equal to the one added earlier for the same method and
			// target, so -= removes the original subscription.
			this.Opened -= new EventHandler(HclEqEditExt_Opened);
			this.GotFocus -= new RoutedEventHandler(HclEqEditExt_GotFocus);
			this.GotKeyboardFocus -= new System.Windows.Input.KeyboardFocusChangedEventHandler(HclEqEditExt_GotKeyboardFocus);
			EqResizer.DragStarted -= new DragStartedEventHandler(EqResizer_DragStarted);
			EqResizer.DragCompleted -= new DragCompletedEventHandler(EqResizer_DragCompleted);
			EqResizer.PreviewMouseMove -= new System.Windows.Input.MouseEventHandler(EqResizer_PreviewMouseMove);
			EqResizer.MouseDoubleClick -= new System.Windows.Input.MouseButtonEventHandler(EqResizer_MouseDoubleClick);
			this.PreviewMouseMove -= new System.Windows.Input.MouseEventHandler(HclEqEditExt_PreviewMouseMove);
			this.PreviewMouseDown -= new System.Windows.Input.MouseButtonEventHandler(HclEqEditExt_PreviewMouseDown);

			if (mWindow != null)
			{
				mWindow.LocationChanged -= new EventHandler(mWindow_LocationChanged);
				mWindow.SizeChanged -= new SizeChangedEventHandler(mWindow_SizeChanged);
				mWindow.StateChanged -= new EventHandler(mWindow_StateChanged);
				(mWindow as Talretec.Controls.Native.FrameWindowImpl).WindowMessageProc -= HclEqEditExt_WindowMessageProc;
			}
			#region [Factor]
			if (mEqOpacitySlider != null)
			{
				mEqOpacitySlider.ValueChanged -= new RoutedPropertyChangedEventHandler<double>(mEqOpacitySlider_ValueChanged);
			}

			if (mEqPin != null)
			{
				mEqPin.Checked -= new RoutedEventHandler(mEqPin_Click);
				mEqPin.Unchecked -= new RoutedEventHandler(mEqPin_Click);
			}
			#endregion [Factor]
		}
		#endregion [UnregisterEvents]

		#region [Event Functions]

		private void mEqPin_Click(object sender, RoutedEventArgs e)
		{
			// IsChecked is a nullable bool, so both checked and indeterminate disable auto
			// collapse; only an unchecked pin enables it.
			isAutoCollapseMode = mEqPin.IsChecked == false;
		}

		private void mEqOpacitySlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			popupPanel.Opacity = mEqOpacitySlider.Value;
		}

		private void EqResizer_PreviewMouseMove(object sender, System.Windows.Input.MouseEventArgs e)
		{
			// Hovering the resizer arms isEnableAutoCollapse, which lets DoAutoCollapse resize the
			// popup even when no mouse button is pressed.
			EqResizer.Cursor = System.Windows.Input.Cursors.SizeNS;
			isEnableAutoCollapse = true; //자동 축소되기 위한 이벤트 조건
		}

		/// <summary>
		/// Resizer 더블클릭 시 창을 닫도록 한다.
		/// </summary>
		private void EqResizer_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			// Closing also clears the view's Expanded flag through UpdateEQExpandButton.
			if (IsOpen == true)
			{
				Close();
				UpdateEQExpandButton();
			}
		}

		private void HclEqEditExt_GotKeyboardFocus(object sender, System.Windows.Input.KeyboardFocusChangedEventArgs e)
		{
			DoAutoCollapse();
		}

		/// <summary>
		/// 마우스 클릭시 eqFrame으로 포커스를 옮기도록 한다.
		/// </summary>
		private void HclEqEditExt_PreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			// Recorded so that a drag started from this press measures its movement from here.
			mStartMouseY = System.Windows.Input.Mouse.GetPosition(frameWindow.Impl).Y;

			// Only when neither the frame window is active nor the popup holds keyboard focus does
			// a click activate the frame and move focus into the editor.
			if (frameWindow != null && (false == frameWindow.IsActive && false == IsKeyboardFocusWithin))
			{
				frameWindow.Activate();
				if (mEqView.EqEdit.IsFocused == false)
				{
					mEqView.EqEdit.Focus();
				}
			}
		}

		public void HclEqEditExt_PreviewMouseMove(object sender, System.Windows.Input.MouseEventArgs e)
		{
			NotifyMouseMove();
		}

		private bool IsFocusedView()
		{
			// Checks the four sheet panes; a pane that is not present comes back null and is
			// skipped in the test below.
			Hcl.View.HclViewHost viewHost = mEqView.NormalLayout.SheetTabView.GetView(Talretec.Controls.Views.DocumentTabItem.ViewPos.Left) as Hcl.View.HclViewHost;
			Hcl.View.HclViewHost viewHost2 = mEqView.NormalLayout.SheetTabView.GetView(Talretec.Controls.Views.DocumentTabItem.ViewPos.Right) as Hcl.View.HclViewHost;
			Hcl.View.HclViewHost viewHost3 = mEqView.NormalLayout.SheetTabView.GetView(Talretec.Controls.Views.DocumentTabItem.ViewPos.Top) as Hcl.View.HclViewHost;
			Hcl.View.HclViewHost viewHost4 = mEqView.NormalLayout.SheetTabView.GetView(Talretec.Controls.Views.DocumentTabItem.ViewPos.Bottom) as Hcl.View.HclViewHost;

			bool bRet = false;

			// True when the native focus window is the handle of any of the four sheet view hosts.
			if (viewHost != null && viewHost.Handle == Talretec.Controls.Native.NativeMethods.GetFocus()
				|| viewHost2 != null && viewHost2.Handle == Talretec.Controls.Native.NativeMethods.GetFocus()
				|| viewHost3 != null && viewHost3.Handle == Talretec.Controls.Native.NativeMethods.GetFocus()
				|| viewHost4 != null && viewHost4.Handle == Talretec.Controls.Native.NativeMethods.GetFocus())
			{
				bRet = true;
			}

			return bRet;
		}

		private void HclEqEditExt_GotFocus(object sender, RoutedEventArgs e)
		{
			// Focus goes to the editor only when it has a window source, no sheet pane holds
			// native focus, and no cell is being edited in place; otherwise focus goes back to the
			// frame window.
			HwndSource source = (HwndSource)HwndSource.FromVisual(mEqView.EqEdit);

			if (source != null && !IsFocusedView() && !DocProxy.IsEditingInCell())
			{
				IntPtr sourceHandle = source.Handle;
				// The Win32 focus is moved to the editor's window first, so the WPF Focus call
				// after it applies within a window that already has native focus.
				Talretec.Controls.Native.NativeMethods.SetFocus(sourceHandle);
				mEqView.EqEdit.Focus();
			}
			else
			{
				if (frameWindow != null)
				{
					frameWindow.Focus();
				}
			}
		}

		private void HclEqEditExt_Opened(object sender, EventArgs e)
		{
			// The host window is hooked only once, on the first open; Dispose unhooks it through
			// UnregisterEvent.
			if (mWindow == null)
			{
				mWindow = Window.GetWindow(this);
				mWindow.LocationChanged += new EventHandler(mWindow_LocationChanged);
				mWindow.SizeChanged += new SizeChangedEventHandler(mWindow_SizeChanged);
				mWindow.StateChanged += new EventHandler(mWindow_StateChanged);
				(mWindow as Talretec.Controls.Native.FrameWindowImpl).WindowMessageProc += HclEqEditExt_WindowMessageProc;
			}
			#region [Factor]
			if (mEqPin != null
				&& mEqPin.ToolTip == null)
			{
				mEqPin.ToolTip = HclApp.StringManager.GetString("IDS_TogglePinToolTip");
			}
			#endregion [Factor]
		}

		private void mWindow_StateChanged(object sender, EventArgs e)
		{
			// Minimizing closes an open popup and records that it was open, so the message hook
			// can reopen it; a closed popup clears isbeforeOpened instead.
			if (mWindow.WindowState == WindowState.Minimized)
			{
				if (IsOpen == true)
				{
					Close();
					isbeforeMinimized = true;
					isbeforeOpened = true;
				}
				else
				{
					isbeforeOpened = false;
				}
			}
		}

		private IntPtr HclEqEditExt_WindowMessageProc(IntPtr hwnd, Int32 msg, IntPtr wParam, IntPtr lParam, ref Boolean handled)
		{
			// After a restore from minimize, the first WM_ERASEBKGND seen while the window is
			// Normal reopens the popup, and isbeforeOpened is cleared so this happens only once.
			if (mWindow.WindowState == WindowState.Normal && isbeforeMinimized == true && msg == WM_ERASEBKGND && isbeforeOpened)
			{
				if (!IsOpen)
				{
					Open();
					isbeforeMinimized = false;
				}
				isbeforeOpened = false;
			}

			if (IsOpen)
			{
				// Moves focus back into the editor when the document is editing outside a cell,
				// the frame's window has native focus, no mouse button is held, keyboard focus is
				// inside the frame, and no context menu is open.
				if (DocProxy != null
					&& DocProxy.IsEditing()
					&& !DocProxy.IsEditingInCell()
					&& mEqView != null
					&& mEqView.EqEdit != null
					&& !mEqView.EqEdit.IsFocused
					&& Talretec.Controls.Native.NativeMethods.GetFocus() == ((IntPtr)frameWindow.GetWindowHandle())
					&& System.Windows.Forms.Control.MouseButtons == System.Windows.Forms.MouseButtons.None
					&& frameWindow.GetNativeImpl().IsKeyboardFocusWithin
					&& !HclApp.ControlEngine.ContextMenuManager.IsOpenedContextMenu(false)
				)
					mEqView.EqEdit.Focus();

				// For WM_SETCURSOR the high word of lParam holds the mouse message that caused it,
				// so pointer moves over the window also reach NotifyMouseMove.
				if (msg == WM_SETCURSOR && (lParam.ToInt32() >> 16) == WM_MOUSEMOVE)
					NotifyMouseMove();
			}

			// Reopens after a resize that closed the popup, but only once the left button is up,
			// so it does not reopen while the user is still dragging.
			if (IsOpen == false
				&& isCloseSizeChanged == true
				&& System.Windows.Forms.Control.MouseButtons != System.Windows.Forms.MouseButtons.Left
			)
			{
				isCloseSizeChanged = false;
				Open();
			}

			// Returns zero and leaves handled unchanged, so the message continues to the window's
			// normal processing.
			return ((IntPtr)0);
		}

		private void mWindow_SizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
		{
			// Only a size change made while the left button is held closes the popup; the message
			// hook reopens it later.
			if (IsOpen == true && System.Windows.Forms.Control.MouseButtons == System.Windows.Forms.MouseButtons.Left)
			{
				Close();
				isCloseSizeChanged = true;
			}
		}

		private void mWindow_LocationChanged(object sender, EventArgs e)
		{
			UpdateEqEditExt();
		}
		#endregion [Event Functions]

		#region [DragFunctions]

		public void EqResizer_DragStarted(object sender, DragStartedEventArgs e)
		{
			StartDragResizer(false);
		}

		public void EqResizer_DragCompleted(object sender, DragCompletedEventArgs e)
		{
			EndDragResizer();
		}

		public void StartDragResizer(bool init)
		{
			isDragStarted = true;
			// Height is NaN until it is first set, so a first drag or an init call starts from the
			// default height.
			if ((double.IsNaN(Height) || init == true))
			{
				Height = mDefaultHeight;
			}

			mStartMouseY = System.Windows.Input.Mouse.GetPosition(frameWindow.Impl).Y;
			mOldHeight = Height;

			EqTab.Visibility = System.Windows.Visibility.Hidden; //드레그중인 리사이저에서는 애니메이션 탭을 없앤다.
		}

		public void EndDragResizer()
		{
			isDragStarted = false;
			UpdateEQExpandButton();
			isAutoCollapseStandBy = false;
			EqTab.Visibility = System.Windows.Visibility.Hidden; //드레그중인 리사이저에서는 애니메이션 탭을 없앤다.

			// A drag that ends at the default height closes the popup instead of leaving it
			// collapsed open.
			if (Height == mDefaultHeight)
			{
				Close();
				return;
			}

			// The dragged height becomes the new limit; the getter still caps it by the sheet
			// panes' height.
			expandedHeight = Height;
		}

		public void NotifyMouseMove()
		{
			if (isDragStarted == true)
			{
				double doubleCheck = System.Windows.Input.Mouse.GetPosition(frameWindow.Impl).Y;
				// The bottom of the sheet panes, in frame coordinates, marks the point past which
				// the drag is clamped.
				Point normalTabViewY = mEqView.TranslatePoint(new Point(0, mEqView.NormalLayout.SheetTabView.ViewPanesHeight), frameWindow.Impl);

				// The height follows the pointer only when the target differs from the current
				// height by more than mExpandLevelHeight, or when the pointer is past the panes.
				// Example: mOldHeight 43, start Y 100, pointer at 130 gives a target of 73, a
				// change of 30 over 16, so the height becomes 73; a pointer at 110 gives a change
				// of 10, which is ignored.
				if (Math.Abs(Height - (mOldHeight + doubleCheck - mStartMouseY)) > mExpandLevelHeight || doubleCheck > normalTabViewY.Y)
				{
					if (mOldHeight + doubleCheck - mStartMouseY > mDefaultHeight)
					{
						if (doubleCheck > normalTabViewY.Y)
						{
							// Uses the same formula as the expandedHeight getter, so dragging past
							// the panes stops at their bottom.
							Height = mEqView.NormalLayout.SheetTabView.ViewPanesHeight + mDefaultHeight - EqResizer.ActualHeight + mSplitHeight;
						}
						else
						{

							Height = mOldHeight + doubleCheck - mStartMouseY;
						}
						EqResizer.Opacity = 1;
					}
					else
					{
						// A target at or below the default snaps to the default and nearly hides
						// the resizer.
						Height = mDefaultHeight;
						EqResizer.Opacity = 0.0001;
					}
				}

				UpdateEQExpandButton();
				return;
			}
			// Outside a drag, each mouse move may resize the popup through auto collapse.
			DoAutoCollapse();
		}
		#endregion [DragFunctions]

		#region [Events Function]

		public void Open(bool open = true)
		{
			// Moves the editor controls into the popup before it is shown; passing false prepares
			// the popup without opening it.
			ResetControls();

			PlacementTarget = mEqView.EqPanel;
			StaysOpen = true;
			PopupAnimation = System.Windows.Controls.Primitives.PopupAnimation.None;
			Visibility = System.Windows.Visibility.Visible;
			PlacementRectangle = new Rect(0, 0, 0, 0);
			Placement = PlacementMode.Bottom;

			Height = expandedHeight;
			EqResizer.Opacity = 1;

			EqTab.Visibility = System.Windows.Visibility.Hidden; //팝업창이 사용자의 이벤트에 의해 자동확장될 때에 Tab형태의 애니메이션 아이콘을 보이는 것 (탭 > < 형태의 아이콘)
			isAutoCollapseStandBy = false;

			IsOpen = open;
		}

		public void Close()
		{
			// Restores the controls only when the popup is open, so a repeat Close leaves the
			// equation view unchanged.
			if (IsOpen == true)
			{
				RestoreControls();
				IsOpen = false;

				if (frameWindow != null && false == frameWindow.IsActive)
				{
					frameWindow.Activate();
				}
			}
		}

		/// <summary>
		/// 확장모드시 hittest 여부 확인
		/// </summary>
		private bool HitTestExpandedEQEdit(bool isPressedMouseButton)
		{
			Point PanelPoint = mEqView.EqPanel.TranslatePoint(new Point(0, 0), frameWindow.Impl);
			Point MousePoint = System.Windows.Input.Mouse.GetPosition(frameWindow.Impl);

			// Tests the popup area at full expanded height, minus the scroll bar's width, with
			// strict comparisons, so a pointer exactly on an edge counts as outside.
			if (PanelPoint.X < MousePoint.X && PanelPoint.X + Width - mEqView.EditorScrollBar.Width > MousePoint.X && PanelPoint.Y < MousePoint.Y && PanelPoint.Y + expandedHeight > MousePoint.Y)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		///자동 축소 
		/// </summary>
		private void DoAutoCollapse()
		{
			// Auto collapse is skipped during a drag or while the pin is checked.
			if (isDragStarted == true || isAutoCollapseMode == false) //조건에 부합하면 함수호출을 막음
			{
				return;
			}

			if (mEqView.EqEdit.IsFocused == true)
			{
				// While the editor has focus the popup stays expanded, unless the document reports
				// a range being selected with the arrow keys, in which case it collapses so the
				// sheet stays visible.
				if (DocProxy.GetSelectRangeWithArrowKey() == false)
				{
					SetExpandedHeightEdit();
				}
				else
				{
					SetDefaultHeightEdit();
				}

				isEnableAutoCollapse = false;
				return;

			}
			bool isPressedMouseButton = System.Windows.Forms.Control.MouseButtons == System.Windows.Forms.MouseButtons.None ? false : true;

			isExpandedHitTest = HitTestExpandedEQEdit(isPressedMouseButton);

			if (isExpandedHitTest == true && isAutoCollapseStandBy == false)
			{
				// Inside the area without a button pressed, nothing changes until the resizer has
				// been hovered.
				if (isEnableAutoCollapse == false && isPressedMouseButton == false)
				{
					return;
				}

				Point PanelPoint = mEqView.EqPanel.TranslatePoint(new Point(0, 0), frameWindow.Impl);
				Point MousePoint = System.Windows.Input.Mouse.GetPosition(frameWindow.Impl);
				double mousePosY = MousePoint.Y;

				// The pointer counts as above the panel when it is more than 10 units above the
				// top of the resizer.
				bool isUpperPanel = PanelPoint.Y + Height - EqResizer.ActualHeight - 10 > mousePosY;  //패널의 위에(수식편집창위) 마우스가 있는지 
				bool isUnderPanel = PanelPoint.Y + Height < mousePosY;					// 패널 아래(수식편집창아래) 마우스가 있는지 
				bool isOverDefaultHeight = Height > mDefaultHeight; 					// 패널의 높이를 기본(default)높이보다 높은지 
				bool isUnderExpandedHeight = Height < expandedHeight;					// 패널의 높이를 max(expanded) 높이보다 낮은지

				if (isOverDefaultHeight == true || isUnderExpandedHeight == true)
				{
					if (isUpperPanel == true)
					{
						// Shrinks by a third when the pointer is above the new bottom. The new
						// height is kept only when it exceeds twice the default (86); otherwise
						// the popup collapses. Example: 150 becomes 100 and is kept, while 120
						// becomes 80 and collapses to 43.
						double height = Height - Height / 3;

						if (PanelPoint.Y + height > mousePosY)
						{
							if (height > mDefaultHeight && height > mDefaultHeight * 2)
							{
								Height = height;
							}
							else
							{
								SetDefaultHeightEdit();
							}
						}
					}
					else if (isUnderPanel == true && isPressedMouseButton == false)
					{
						// Grows by half when the pointer is below the new bottom and no button is
						// pressed. Example: 60 becomes 90, which is kept only if it stays under
						// expandedHeight; otherwise the popup expands fully.
						double height = Height + Height / 2;

						if (PanelPoint.Y + height < mousePosY)
						{
							if (height < expandedHeight)
							{
								Height = height;
							}
							else
							{
								SetExpandedHeightEdit();
							}
						}
					}

					if (isAutoCollapseStandBy == false)
					{
						EqResizer.Opacity = 1;
						popupPanel.Opacity = mEqOpacitySlider.Value;
					}
				}
			}
			else if (isExpandedHitTest == true && isAutoCollapseStandBy == true)
			{
				// In the collapsed stand-by state the pointer moves only the tab indicator: toward
				// the lower edge when it is below half the expanded height, otherwise slightly up.
				Point PanelPoint = mEqView.EqPanel.TranslatePoint(new Point(0, 0), frameWindow.Impl);
				double mousePosY = System.Windows.Input.Mouse.GetPosition(frameWindow.Impl).Y;
				Thickness tempTabMargin = EqTab.Margin;
				if (expandedHeight / 2 + PanelPoint.Y < mousePosY)
				{
					tempTabMargin.Top = 0; // 확장형 아이콘(Tab)이 마우스가 가는 방향으로 이동
				}
				else
				{
					tempTabMargin.Top = -2;
				}
				EqTab.Margin = tempTabMargin;

			}
			else if (isExpandedHitTest == false)
			{
				// A pointer that leaves the area with no button held expands the popup again.
				if (isPressedMouseButton == false)
				{
					SetExpandedHeightEdit();
				}
			}
		}

		private void SetExpandedHeightEdit()
		{
			// The visual changes apply only when the height actually changes, but both flags are
			// cleared every time.
			if (Height != expandedHeight)
			{
				Height = expandedHeight;
				EqResizer.Opacity = 1;
				popupPanel.Opacity = mEqOpacitySlider.Value;
				EqTab.Visibility = System.Windows.Visibility.Hidden;
			}
			isAutoCollapseStandBy = false;
			isEnableAutoCollapse = false;
		}

		private void SetDefaultHeightEdit()
		{
			// Collapsing sets isAutoCollapseStandBy, so later hovers only move the tab until the
			// popup is expanded again, and scrolls the caret's line into view within the smaller
			// height.
			if (Height != mDefaultHeight)
			{
				Height = mDefaultHeight;
				EqResizer.Opacity = 0.0001;
				popupPanel.Opacity = 1;
				isAutoCollapseStandBy = true;
				EqTab.Visibility = System.Windows.Visibility.Visible;
				mEqView.EqEdit.ScrollToLine(mEqView.EqEdit.GetLineIndexFromCharacterIndex(mEqView.EqEdit.CaretIndex));
			}
		}

		private void UpdateEQExpandButton()
		{
			if (IsOpen == true)
			{
				// The view counts as expanded only while the popup is open and taller than the
				// default height.
				mEqView.Expanded = Height > mDefaultHeight ? true : false;
			}
			else
			{
				mEqView.Expanded = false;
			}
		}

		/// <summary>
		/// 창의 변화가 생기면 이벤트를 처리하도록 한다
		/// </summary>
		public void UpdateEqEditExt(bool isAutoCollapse = true)
		{
			if (IsOpen == true)
			{
				// Keeps the popup's window at the panel's screen top-left and matches the panel's
				// width; SWP_NOSIZE keeps the window size, and SWP_NOACTIVATE keeps focus where it
				// is.
				IntPtr hwndPopup = ((HwndSource)HwndSource.FromVisual(Child)).Handle;
				Point panel = mEqView.EqPanel.PointToScreen(new Point(0, 0));
				Point button = mEqView.ExpandButton.PointToScreen(new Point(0, 0));

				Width = mEqView.EqPanel.ActualWidth;

				SetWindowPos(hwndPopup, -2, (Int32)panel.X, (Int32)panel.Y, 0, 0, SWP_NOSIZE | SWP_NOACTIVATE);

				if (isAutoCollapse == true)
				{
					DoAutoCollapse();
				}
			}
		}
		#endregion [Events Funtion]

		#region [DLL Import]

		/// <summary>
		/// Win32 imports; SetWindowPos is the one used in UpdateEqEditExt.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll")]
		static extern Int32 SetWindowPos(IntPtr hWnd, Int32 hwndInsertAfter, Int32 x, Int32 y, Int32 cx, Int32 cy, Int32 wFlags);

		[System.Runtime.InteropServices.DllImport("user32.dll", SetLastError = false)]
		internal static extern bool MoveWindow(IntPtr hWnd, int pixelX, int pixelY, int pixelWidth, int pixelHeight, bool bRepaint);

		[System.Runtime.InteropServices.DllImport("user32.dll")]
		public static extern bool GetWindowRect(IntPtr hWnd, out Talretec.Controls.Native.RECT pixelRect);

		#endregion [DLL Import]

		private void ResetControls()
		{
			// Positions are saved before removal, because RestoreControls needs them to put the
			// controls back in the same grid cells.
			mOldRowEqBorder = Grid.GetRow(mEqView.EQBorder);
			mOldColEqBorder = Grid.GetColumn(mEqView.EQBorder);
			mOldRowScroll = Grid.GetRow(mEqView.EditorScrollBar);
			mOldColScroll = Grid.GetColumn(mEqView.EditorScrollBar);

			// Each element is removed from its current parent before being added to popupPanel,
			// because a WPF element can belong to only one parent panel. The scroll bar lives in
			// EqPanel's parent grid, not in EqPanel itself.
			mEqView.EqPanel.Children.Remove(mEqView.EQBorder);
			(mEqView.EqPanel.Parent as Grid).Children.Remove(mEqView.EditorScrollBar);

			popupPanel.Children.Add(mEqView.EQBorder);
			Grid.SetRow(mEqView.EQBorder, 0);
			Grid.SetColumn(mEqView.EQBorder, 0);
			Grid.SetColumnSpan(mEqView.EQBorder, 1);
			popupPanel.Children.Add(mEqView.EditorScrollBar);
			Grid.SetRow(mEqView.EditorScrollBar, 0);
			Grid.SetColumn(mEqView.EditorScrollBar, 1);
		}

		private void RestoreControls()
		{
			// Reverses ResetControls: each control is taken out of popupPanel first, then returned
			// to its original panel with its saved row and column.
			popupPanel.Children.Remove(mEqView.EQBorder);
			popupPanel.Children.Remove(mEqView.EditorScrollBar);

			mEqView.EqPanel.Children.Add(mEqView.EQBorder);
			Grid.SetRow(mEqView.EQBorder, mOldRowEqBorder);
			Grid.SetColumn(mEqView.EQBorder, mOldColEqBorder);

			(mEqView.EqPanel.Parent as Grid).Children.Add(mEqView.EditorScrollBar);
			Grid.SetRow(mEqView.EditorScrollBar, mOldRowScroll);
			Grid.SetColumn(mEqView.EditorScrollBar, mOldColScroll);
		}
	}
}
