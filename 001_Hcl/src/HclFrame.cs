/*
 * Wraps one application window and ties it to the document layer: the constructor builds an
 * automation site, a frame proxy, layout and status bar managers and the window itself, then
 * subscribes to the window's events. Window events (load, close, keys, resize, drops, native
 * messages) are routed to the frame proxy and, once a document is attached, to the document proxy
 * kept in DocProxy. Layout switching between Normal and Preview swaps the window's View and
 * reshapes the menu tabs, tool area and workspaces, remembering the Normal state so it can be
 * restored. Window-level events are registered lazily before the first Show, while Dispose,
 * reached from the Closed callback, undoes the registrations and releases every helper.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Threading;

using Talretec.Controls;
using Talretec.Controls.Native;
using Talretec.Controls.Panels;
using Talretec.Controls.Views;
using Talretec.Controls.Widgets;
using Talretec.Frame;
using Talretec.Office.Controls;
using Talretec.Office.Controls.Widgets;
using Talretec.Office.Util;

using HclAppModule;
using TalretecOfficeModule;
using TalretecParameterSetModule;

using Hcl.Actor;
using Hcl.Define;
using Hcl.View;

namespace Hcl
{
	/// <summary>
	/// Frame에 관련된 처리
	/// U(Dispatcher) - S(HclFrame)
	/// </summary>
	public sealed class HclFrame : IHclFrameSiteCli
	{
		/// <summary>
		/// Created by the frame manager in the constructor and set back to null in Dispose, so
		/// methods that run after closing test it for null.
		/// </summary>
		private FrameWindow							frameWindow		= null;
		public FrameWindow FrameWindow
		{
			get { return frameWindow; }
		}

		/// <summary>
		/// Kept so UnregisterEvent can detach the UxXmlChanged handler from the same manager it was
		/// attached to.
		/// </summary>
		private FrameManager frameManager;
		/// <summary>
		/// Created in the constructor; most public methods return a neutral value when this is
		/// null, which is its state after Dispose.
		/// </summary>
		public HclFrameProxy FrameProxy { get; private set; }

		/// <summary>
		/// Stays null until NewDocument first obtains it from the frame proxy; every
		/// document-dependent method checks for that.
		/// </summary>
		public HclDocProxy DocProxy { get; private set; }

		private Hcl.Layout.HclLayoutManager layoutManager;
		public Hcl.Layout.HclLayoutManager LayoutManager
		{
			get { return layoutManager; }
		}

		private HclStatusbarManager statusbarManager;
		public HclStatusbarManager StatusbarManager
		{
			get { return statusbarManager; }
		}

		/// <summary>
		/// Maps a FrameLayout value, as an integer, to the menu tab ids shown in that layout;
		/// filled with Normal and Preview in the constructor and read by ChangeFrameLayout.
		/// </summary>
		private Dictionary<Int32, List<string>> m_LayoutTabs;

		/// <summary>
		/// Handed to the frame proxy at construction, and its IsExecutedModifyMethod flag lets
		/// RegisterPluginModule run again after the first registration.
		/// </summary>
		private FrameAutomationSite				frameAutomationSite = null;
		/// <summary>
		/// Set at the very end of Dispose(bool); a second Dispose returns at once, and the
		/// search-text callback skips its work once this is true.
		/// </summary>
		private bool							disposed			= false;

		/// <summary>
		/// 프레임이 닫을 때 SaveOption
		/// </summary>
		private HclDef.FrameSaveOption SaveOption { get; set; }

		/// <summary>
		/// 프레임이 Show 되었는지 
		/// </summary>
		public bool FrameLoaded { get; private set; }

		/// <summary>
		/// 프레임이 닫혔는지
		/// </summary>
		private bool FrameClosed { get; set; }

		/// <summary>
		/// Whether the tool area was expanded before Preview was entered; ChangeFrameLayout
		/// collapses it again on leaving Preview when this is false.
		/// </summary>
		private bool OldToolAreaExpanded { get; set; }

		/// <summary>
		/// Menu tab ids saved when Preview is entered and restored when the Normal layout returns;
		/// empty strings or null mean nothing is restored.
		/// </summary>
		private string OldSelectedMenuTabId { get; set; }
		private string OldLastMenuTabId { get; set; }

		/// <summary>
		/// Set after the first successful plugin registration so later Loaded events do not
		/// register plugins twice.
		/// </summary>
		private bool hasRegisteredPlugin;

		/// <summary>
		/// True between RegisterWindowEvent and UnregisterWindowEvent; ShowFrame and
		/// SetShowFrameInPlaceActive test it so the window-level handlers are attached only once.
		/// </summary>
		private bool windowEventRegistered;

		private HCell.Actor.HclTranslateWorker translateWorker;

		/// <summary>The worker that runs this frame's translations; made on first use.</summary>
		public BackgroundWorker TranslateWorker
		{
			get
			{
				if (translateWorker == null)
					translateWorker = new HCell.Actor.HclTranslateWorker();
				return translateWorker;
			}
		}

		/// <summary>
		/// The order of steps matters: the automation site must exist before the frame proxy that
		/// receives it, the window must exist before the site and panel flags can be set, and
		/// frameManager must be assigned before RegisterEvent subscribes to its UxXmlChanged event.
		/// </summary>
		public HclFrame()
		{
			Talretec.Util.ProfileUtil.Current("HclFrame::생성자 진입");
			HclAppMain.UpdateSplashProgress(80);
			Talretec.Util.ProfileUtil.Begin("HclFrame::Create - new Talretec.Office.Util.FrameAutomationSite");
			// 우선 FrameAutomationSite를 생성
			// 프레임 Object IFrameAutomationSite
			frameAutomationSite = new FrameAutomationSite();
			Talretec.Util.ProfileUtil.End("HclFrame::Create - new Talretec.Office.Util.FrameAutomationSite");

			// 프레임Proxy
			Talretec.Util.ProfileUtil.Begin("HclFrame::Create - new HclFrameProxy");
			FrameProxy = new HclFrameProxy(this, frameAutomationSite);
			Talretec.Util.ProfileUtil.End("HclFrame::Create - new HclFrameProxy");

			HclAppMain.UpdateSplashProgress(85);
			layoutManager = new Hcl.Layout.HclLayoutManager(this);
			statusbarManager = new HclStatusbarManager();

			Talretec.Util.ProfileUtil.Begin("HclFrame::Create - HclApp.FrameManager.CreateFrame");
			// The Closed handler is passed to CreateFrame here rather than attached in
			// RegisterEvent, so UnregisterEvent never detaches it.
			frameWindow = (FrameWindow)HclApp.FrameManager.CreateFrame(new FrameEventHandler(frameWindow_Closed), false, true, true);
			Talretec.Util.ProfileUtil.End("HclFrame::Create - HclApp.FrameManager.CreateFrame");
			HclAppMain.UpdateSplashProgress(90);

			frameAutomationSite.FrameWindow = this.FrameWindow;

			// Auto loading is switched off until frameWindow_Loaded loads each panel explicitly
			// and then turns it back on.
			frameWindow.ToolBoxPanel.IsAutoLoad			= false;
			frameWindow.ToolBarPanel.IsAutoLoad			= false;
			frameWindow.StatusBarPanel.IsAutoLoad		= false;

			// Only Normal and Preview get entries; ChangeFrameLayout does nothing to the tabs for
			// any other layout value.
			m_LayoutTabs = new Dictionary<Int32, List<string>>();
			m_LayoutTabs.Add((Int32)HclDef.FrameLayout.Normal, GetLayoutTab(HclDef.FrameLayout.Normal));
			m_LayoutTabs.Add((Int32)HclDef.FrameLayout.Preview, GetLayoutTab(HclDef.FrameLayout.Preview));

			frameManager = HclApp.FrameManager;

			// 프레임 관련 Property
			SaveOption = HclDef.FrameSaveOption.DoNotSaveChanges;
			// FrameClosed stays false until frameWindow_Closed runs; CloseFrame(int) reports it
			// back to the caller.
			FrameClosed = false;
			OldToolAreaExpanded = true;

			FrameWindow.OleClientAppIconPath = "hcell.ico";


			// 프레임 관련 이벤트
			Talretec.Util.ProfileUtil.Begin("HclFrame::Create - RegisterEvent");
			// Registered last, after every field the handlers read has been set; window-level
			// events such as keys and size wait for RegisterWindowEvent.
			RegisterEvent();
			Talretec.Util.ProfileUtil.End("HclFrame::Create - RegisterEvent");
		}

		public void Dispose()
		{
			this.Dispose(true);
		}

		/// <summary>
		/// Releases the helpers in a fixed order: workspaces are closed while the window still
		/// exists, the proxies are disposed after the managers, and the event handlers are detached
		/// just before the window reference is cleared. The frame is then removed from the
		/// application list, so it is no longer found there.
		/// </summary>
		public void Dispose(bool disposing)
		{
			if (this.disposed)
				return;

			if (disposing)
			{
				if (frameAutomationSite != null)
				{
					frameAutomationSite.Dispose();
					frameAutomationSite = null;
				}

				// Workspaces are closed here, while the window and its workspace manager are still
				// reachable.
				if (this.FrameWindow != null && this.FrameWindow.WorkspaceManager != null)
					this.FrameWindow.WorkspaceManager.CloseAllWorkspaces();

				if (statusbarManager != null)
				{
					statusbarManager.Dispose();
					statusbarManager = null;
				}

				if (layoutManager != null)
				{
					layoutManager.Dispose();
					layoutManager = null;
				}

				if (DocProxy != null)
				{
					DocProxy.Dispose();
					DocProxy = null;
				}

				if (FrameProxy != null)
				{
					FrameProxy.Dispose();
					FrameProxy = null;
				}

				if (m_LayoutTabs != null)
				{
					// Each tab list is cleared before the dictionary itself so no list outlives
					// the frame with its contents.
					foreach (List<string> tabs in m_LayoutTabs.Values)
						tabs.Clear();

					m_LayoutTabs.Clear();
					m_LayoutTabs = null;
				}


				// UnregisterEvent dereferences frameWindow, so it must run before the field is
				// nulled.
				if (frameWindow != null)
				{
					UnregisterEvent();
					frameWindow = null;
				}
				// Reached from frameWindow_Closed through Dispose(), so a frame that closes
				// removes itself from the application.
				HclApp.Instance.RemoveFrame(this);
			}

			this.disposed = true;
		}
		
		/// <summary>
		/// Runs once the window has loaded: releases the start-up mutex, registers plugins, loads
		/// the panels that the constructor kept from auto loading, refreshes the tool box and
		/// finally loads the serialized workspaces.
		/// </summary>
		private void frameWindow_Loaded(FrameWindow frame)
		{
			// The mutex is released, disposed and nulled, so only the first frame to load does
			// this and later frames skip it.
			if (HclAppMain.FrameMutex != null)
			{
				HclAppMain.FrameMutex.ReleaseMutex();
				HclAppMain.FrameMutex.Dispose();
				HclAppMain.FrameMutex = null;
			}
			// Plugin and workspace setup needs the frame proxy; when it is gone only the panel
			// loading below takes place.
			if (this.FrameProxy != null)
			{
				//  OLE 와 다시 연결되기 때문에 체크해서 넣어준다.

				// status progress bar 는 로딩해 놓음
				ProgressBarHwndHostWidget.CreateStatusProgressBar(frame);

				RegisterPluginModule();

				DisableTFOfficeWorkspaceItem("IDC_WORKSPACE_Dic");
				frame.WorkspaceManager.IsDisableWorkspace("IDC_ChatBot");
            }

			// Loads each panel explicitly and then re-enables auto loading, matching the three
			// flags the constructor cleared.
			frameWindow.ToolBoxPanel.LoadCurrent(frameWindow.MenuBar.GetDefaultToolBoxId());
			frameWindow.ToolBarPanel.LoadCurrent();
			frameWindow.StatusBarPanel.LoadCurrent();

			HclAppMain.UpdateSplashProgress(95);
			frameWindow.ToolBoxPanel	.IsAutoLoad = true;;
			frameWindow.ToolBarPanel	.IsAutoLoad = true;;
			frameWindow.StatusBarPanel	.IsAutoLoad = true;;

			// Set before UpdateLayout and UpdateToolBox; InitFrameLayout reads this flag to decide
			// whether the new view starts hidden.
			this.FrameLoaded = true;

			this.FrameWindow.UpdateLayout(); // Update된 Menus가 미리 나와야 PlugIn에서 접근할 수 있다.

			// Uses DocProxy, so nothing happens here if no document has been attached yet.
			this.UpdateToolBox();


			// Normal일 경우에는 Visibility it Visible이다.
			// 시작화면에서 Pre Normal 시킨 것을 Normal로 나갈 때는 다시 Hidden으로 <- 세상에!, MainView를 Hide시킨다. 거지 같다!
			if (frameWindow != null && frameWindow.View != null && frameWindow.View.Visibility != Visibility.Visible)
				frameWindow.View.Visibility = Visibility.Visible;


			// UxXml이 반영되지 않은 WorkspaceItem들이 있을 수 있으므로 FrameLoaded가 isTrue일 때 WorkspaceManager에서 Workspace를 불러옴.
			if (frameWindow != null && frameWindow.WorkspaceManager != null)
			{
				// LoadSerializedWorkspace 한번만 수행함.
				// 이 밑에서 UpdateLayout() 수행함.
				frameWindow.WorkspaceManager.LoadSerializedWorkspace();
			}
		}

		/// <summary>
		/// Cancels the close when Preview is active, so the first close only ends Preview.
		/// Otherwise the frame proxy decides, using SaveOption, whether closing may go on; on
		/// success the file lock is released.
		/// </summary>
		private void frameWindow_Closing(object sender, CancelEventArgs e)
		{
			// EndPreview returns true only when the active layout was Preview and the end-preview
			// command ran successfully.
			if(this.EndPreview())
			{
				e.Cancel = true;
				return;
			}

			if (FrameProxy != null && DocProxy != null)
			{
				if(frameWindow.IsOleClient)
					FrameProxy.OleCloseInplaceItem();
 
				// The full path is read before OnClosingFrame so the unlock uses the name the
				// document had while it was open.
				string path = this.GetDocumentFullName();
				// A false result from the proxy, for example when the user cancels a save prompt,
				// keeps the window open.
				if (!FrameProxy.OnClosingFrame((Int32)SaveOption))
				{
					e.Cancel = true;
				}
				else
				{
					//  파일 unLock 은 모든 종료 과정이다 저장 후 종료(Phase 6) 처리 됐을 때 실행 
					//  저장후 종료 -> 저장 될 수도 있고 안될수도 있다. (취소)


					NetfficeUtil.FileUnlock(HclApp.ControlEngine, path);
				}
			}

			// Reset after every attempt so the option passed to CloseFrame applies to one close
			// only.
			this.SaveOption = HclDef.FrameSaveOption.DoNotSaveChanges;
		}

		/// <summary>
		/// Called by the frame manager after the window closed; marks the frame closed, unregisters
		/// the add-in action module and disposes the whole frame.
		/// </summary>
		private void frameWindow_Closed(FrameWindow frame)
		{
			this.FrameClosed = true;
            if (FrameProxy != null)
			{
				FrameProxy.UnRegisterXllActionModule();
			}
			this.Dispose();
		}

 		/// <summary>
 		/// Activation and deactivation are forwarded so the frame proxy knows which frame is
 		/// active.
 		/// </summary>
 		private void frameWindow_Activated(FrameWindow frame)
		{
			if (this.FrameProxy != null)
				this.FrameProxy.OnActivate(true);
		}

		private void frameWindow_Deactivated(FrameWindow frame)
		{
			if (this.FrameProxy != null)
				this.FrameProxy.OnActivate(false);
		}

		/// <summary>
		/// Handles Ctrl and Ctrl+Shift shortcuts. A single-character key that the document
		/// registered as an invoke key is left for the document; other keys are offered to the
		/// window's shortcut handler with a mode set chosen by the current state: launcher, Normal
		/// layout, Preview layout or a view host source.
		/// </summary>
		private void frameWindow_KeyDown(object sender, KeyEventArgs e)
		{
			if (FrameProxy == null)
				return;

			// When the document disables shortcuts, the key is left entirely unhandled here and
			// the status bar is not refreshed.
			if (DocProxy != null && !DocProxy.IsEnableShortCut())
				return;

			bool isValidKey = false;
			string realKey = "";
			// Ctrl alone gives a lower-case name and Ctrl+Shift an upper-case one, so Ctrl+A
			// yields "a" and Ctrl+Shift+A yields "A"; any other modifier set leaves realKey empty.
			if (e.KeyboardDevice.Modifiers == ModifierKeys.Control && !e.GetRealKey().IsModifierKey())
			{
				// Ctrl + key
				realKey = e.GetRealKey().ToString().ToLower();
			}
			else if (e.KeyboardDevice.Modifiers == (ModifierKeys.Control | ModifierKeys.Shift) && !e.GetRealKey().IsModifierKey())
			{
				// Ctrl + Shift + key
				realKey = e.GetRealKey().ToString().ToUpper();
			}

			// Only one-character names can match: Ctrl+F5 gives "f5", length 2, so it goes on to
			// the frame shortcut handlers.
			if (realKey.Length == 1 && DocProxy != null && DocProxy.IsExistInvokeKey(realKey))
				isValidKey = true;

			if (isValidKey == false)
			{
				if (frameWindow.Launcher.IsShow())
				{
					// Launcher 일 때
					e.Handled = frameWindow.ProcessShortCut(e, ShortCutMode.GeneralSettingUI | ShortCutMode.ToolBox) == true;
				}
				else if (LayoutManager.GetActiveLayoutType() == HclDef.FrameLayout.Normal)
				{
					// Normal Layout
					e.Handled = frameWindow.ProcessShortCut(e, ShortCutMode.Tool | ShortCutMode.MenuTab, true) == true;
					// In the Normal layout, edit-view shortcuts are tried only when tool and menu
					// tab shortcuts did not handle the key and the active view has focus.
					if (!e.Handled && FrameProxy.IsActiveViewFocused())
						e.Handled = frameWindow.ProcessShortCut(e, ShortCutMode.EditView) == true; // Edit Mode
				}
				else if (LayoutManager.GetActiveLayoutType() == HclDef.FrameLayout.Preview)
				{
					//  인쇄 미리보기 키보드 단축키 기능 추가.
					e.Handled = frameWindow.ProcessShortCut(e, ShortCutMode.MenuTab
																| ShortCutMode.PageDown 
																| ShortCutMode.NextView
																| ShortCutMode.PageUp
																| ShortCutMode.PrevView) == true; // Preview
				}
				else if (e.Source is HclViewHost)
				{
					// Application Drop Down
					e.Handled = frameWindow.ProcessShortCut(e, ShortCutMode.Tool | ShortCutMode.MenuTab, true) == true;
				}
			}

			// StatusBar  SUM 등 갱신
			if(this.frameWindow != null && this.frameWindow.StatusBarPanel != null)
			{
				// Queued at SystemIdle so the status bar values such as the sum are recomputed
				// after the key has been processed; the window is checked again because the frame
				// may be disposed before the callback runs.
				frameWindow.Dispatcher.BeginInvoke(new System.Action(delegate()
				{
					if (this.frameWindow != null && this.frameWindow.StatusBarPanel != null)
						this.frameWindow.StatusBarPanel.Update();
				}), System.Windows.Threading.DispatcherPriority.SystemIdle, null);
			}

		}

		/// <summary>
		/// The new size is truncated to integers before it reaches the proxy, so a width of 1023.6
		/// is sent as 1023; LayoutUpdated is called even when neither dimension changed.
		/// </summary>
		private void frameWindow_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			if (FrameProxy != null)
			{
				if (e.WidthChanged || e.HeightChanged)
					FrameProxy.OnSizeChanged((int)e.NewSize.Width, (int)e.NewSize.Height);

				FrameProxy.LayoutUpdated();
			}

			// The smart tag is repositioned on both resize and move.
			if (HclApp.Instance.SmartTag != null)
				HclApp.Instance.SmartTag.UpdateCtrl();
		}

		private void frameWindow_LocationChanged(object sender, EventArgs e)
		{
			if (HclApp.Instance.SmartTag != null)
				HclApp.Instance.SmartTag.UpdateCtrl();
		}

		/// <summary>
		/// Runs a document action with the search text at Send priority, then moves focus back to
		/// the quick search box. The action and its parameter set are disposed after execution; the
		/// disposed check skips the work if the frame closed before the callback ran.
		/// </summary>
		private void frameWindow_SearchTextChanged(object sender, string e)
		{
			frameWindow.Dispatcher.BeginInvoke(new System.Action(delegate()
			{
				if (!disposed)
				{
					// The action and parameter set ids and the slot values are fixed by the action
					// layer; they are passed through unchanged.
					TalretecAction action = CreateAction(34263);
					TalretecParameterSet set = new TalretecParameterSet(1309);
					action.GetDefault(set);
					set.SetInt(16401, 5, 0);
					set.SetInt(16419, 5, 1);
					set.SetString(16385, e);
					action.Execute(set);
					set.Dispose();
					action.Dispose();

					FrameWindow.MoveFocusQuickSearchEdit();
				}
			}), System.Windows.Threading.DispatcherPriority.Send, null);
		}

		/// <summary>
		/// Native message hook: a file-open request from another instance is handled first, then
		/// the frame proxy may consume the message, and only then are command, context menu and
		/// file drop messages handled here.
		/// </summary>
		private IntPtr frameWindow_WindowMessageProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
		{
			// Another Instance가 실행될 때 uMessage로 온다. 'lParam'은 COPYDATA structure이다.
			if (msg == HclAppMain.UM_FILE_OPEN)
			{
				// lParam is widened to 64 bits and passed as a number; a zero pointer becomes 0.
				Int64 lp = 0;
				if (lParam == IntPtr.Zero)
					lp = 0;
				else
					lp = lParam.ToInt64();

				HclApp.Instance.AppMain.OpenFromOtherInstance(lp);
				return IntPtr.Zero;
			}

			// When PreTranslateMessage returns true, the message is marked handled and the switch
			// below is skipped.
			if (this.FrameProxy != null)
			{
				if (this.FrameProxy.PreTranslateMessage(hwnd, msg, wParam, lParam))
				{
					handled = true;
					return IntPtr.Zero;
				}
			}

			switch (msg)
			{
				case HclAppMain.WM_COMMAND:
					{
						// The command id is the low 16 bits of wParam; for wParam 0x00018001 it is
						// 0x8001, that is 32769.
						int nCommandID = (wParam.ToInt32() & 0xFFFF);
						if (nCommandID == 24064)
						{
							if (FrameProxy.OleCloseInplaceItem())
							{
								handled = true;
							}
						}
						// Both bounds are exclusive, so 32769 through 57342 go to OnCommandAction
						// and 32768 itself does not.
						if (nCommandID > 32768 && nCommandID < 57343)
						{
							FrameProxy.OnCommandAction(nCommandID, ref handled);
						}
						break;
					}

				case HclAppMain.WM_CONTEXTMENU:
					{
						// The popup menu opens only when the pointer is over the status bar and
						// Preview is not active; the tooltip is hidden in every case.
						bool mouseOver = this.FrameWindow.StatusBarPanel.GetNativeImpl().IsMouseOver;
						if (mouseOver && !IsPreview())
							HclApp.Framework.PopupMenu(15, 0, 0, 0, null);
						HclApp.Framework.HideToolTip();
						break;
					}

				case HclAppMain.WM_DROPFILES:
					{
						// The frame is activated before the drop so the files are opened against
						// this frame.
						string[] path = FrameProxy.GetDropFilesPath(wParam);
						if (path != null && path.Length > 0)
						{
							FrameProxy.OnActivate(true);
							HclDropFile.DropFiles(this, path);
						}
						break;
					}
			}
			return IntPtr.Zero;
		}

		/// <summary>
		/// MenuTab 바뀔 때를 체크해서 Focused View를 설정
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void frameWindow_MenuTabChanged(object sender, EventArgs e)
		{
			if (FrameProxy != null)
				FrameProxy.OnMenuTabChanged();
		}

		/// <summary>
		/// Raised by the window when focus should go to the editing view; the layout manager places
		/// it.
		/// </summary>
		private void FrameWindow_FocusedOnEditingView(object sender, RoutedEventArgs e)
		{
			if (this.layoutManager != null)
				this.layoutManager.SetFocus();
		}
		/// <summary>
		/// WPF drag-and-drop counterpart of the WM_DROPFILES branch; only the file-drop format is
		/// read, and a missing or empty list is ignored.
		/// </summary>
		private void FrameWindow_Drop(object sender, DragEventArgs e)
		{
			string[] path = null;
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
				path = e.Data.GetData(DataFormats.FileDrop, true) as string[];

			if (path == null || path.Length == 0)
				return;

			HclDropFile.DropFiles(this, path);
		}

		private void FrameWindow_UpdateMenuTabRequested(object sender, EventArgs e)
		{
			UpdateToolBox();
		}

		/// <summary>
		/// When the UI description changes, the caption and tool box are rebuilt so they match the
		/// new menus.
		/// </summary>
		private void FrameManager_UxXmlChanged(object sender, EventArgs e)
		{
			this.UpdateCaption();
			this.UpdateToolBox();
		}
		#region TFOffice WorkspaceItem 활성/비활성화 관련 메서드

		/// <summary>
		/// Deferred at Background priority so the launcher has finished closing before the Normal
		/// layout is built and updated and the caption is set.
		/// </summary>
		private void FrameWindow_Launcher_Closed(object sender, EventArgs e)
		{
			frameWindow.Dispatcher.BeginInvoke(new System.Action(delegate()
			{
				InitFrameLayout();
				this.UpdateLayout(-1);
				this.UpdateCaption();
			}), DispatcherPriority.Background);
		}

		private void FrameWindow_Launcher_Shown(object sender, EventArgs e)
		{
			//  작업창 비표시 설정
			bool isToolbarShow = true;
			// isToolbarShow starts true, so the launcher body is removed only when the property
			// read sets it to false.
			HclApp.Instance.AppProperty.GetProperty(136u, ref isToolbarShow);
			if (!isToolbarShow)
			{
				this.FrameWindow.Launcher.SetBodyPanel(LauncherBodyType.None);
			}
		}

		#endregion
		/// <summary>
		/// Moves the current View into the OLE in-place host when in-place activation starts and
		/// puts it back when it ends. While active, the window's View is null, and the element is
		/// only restored if no other view was set meanwhile.
		/// </summary>
		private void FrameWindow_ActiveOleInPlaceChanged(bool active)
		{
			FrameworkElement frameworkelem;
			if (active)
			{
				frameworkelem = this.frameWindow.View;
				this.frameWindow.View = null;

				this.FrameWindow.SetOleInPlaceUIElement(active, frameworkelem);
				frameworkelem.Visibility = System.Windows.Visibility.Visible;
			}
			else
			{
				frameworkelem = this.FrameWindow.GetOleInPlaceUIElement();
				this.FrameWindow.SetOleInPlaceUIElement(active, null);

				if (this.FrameWindow.View == null && frameworkelem != null)
					this.frameWindow.View = frameworkelem;
			}
		}

		/// <summary>
		/// Forwarded to the frame proxy; does nothing once the frame is disposed.
		/// </summary>
		public void OnIdle()
		{
			if (this.FrameProxy != null)
				this.FrameProxy.OnIdle();
		}

		/// <summary>
		/// Prepares and shows the window: window events are attached on the first call, the Normal
		/// layout is built unless the launcher is showing, and the caption is refreshed. When
		/// isShow is false the window is minimized, shown and hidden at once, so it exists without
		/// appearing.
		/// </summary>
		public void ShowFrame(bool isShow)
		{
			if (frameWindow == null) return;

			if (!windowEventRegistered)
				RegisterWindowEvent();

			if (!frameWindow.Launcher.IsShow())
			{
				InitFrameLayout();
			}
			
			this.UpdateCaption();

			if (!disposed)
			{
				if (isShow)
				{
					HclAppMain.UpdateSplashProgress(100);
					frameWindow.Show();
					// Show 메시지를 모두 처리한 후에 표시하기 위해서리 Show lazy loading 수행함.
					if (frameWindow != null)
						frameWindow.Dispatcher.BeginInvoke(new System.Action(delegate()
						{
							if (frameWindow != null)
								Talretec.Office.Controls.Widgets.ProgressBarHwndHostWidget.EnableStatusProgressBar(frameWindow, true);
						}), System.Windows.Threading.DispatcherPriority.Loaded);
				}
				else
				{
					frameWindow.WindowState = WindowState.Minimized;
					frameWindow.Show();
					frameWindow.Hide();
				}
			}
		}

		/// <summary>
		/// Returns the proxy's result, or -1 when there is no frame proxy. The first call also
		/// captures the document proxy, which later methods rely on.
		/// </summary>
		public int NewDocument()
		{
			if (FrameProxy != null)
			{
				int result = FrameProxy.NewDocument();

				if(this.DocProxy == null)
					this.DocProxy = FrameProxy.GetDocProxy();

				return result;
			}

			return -1;
		}

		/// <summary>
		/// Editing mode is ended first; when that fails, a warning is shown, focus goes back to the
		/// editing view and false is returned without saving.
		/// </summary>
		public bool SaveDocument(uint saveattr, string path = null, HclDef.HclFileType fileType = HclDef.HclFileType.HclFileTypeAll)
		{
			if (FrameProxy == null || DocProxy == null)
				return false;

			//////////
			// 현재 문서가 편집 모드이라면 편집 모드를 해제한다.
			if(DocProxy.IsEditingMode() == true)
			{
				if(DocProxy.EndEditMode(true, false, false) == false)
				{
					string Caption =  HclDlgApp.ControlEngine.StringManager.GetFormatString("SSERROR_FILE_OPEN_DENIED_WHILE_EDITING", ContainerType.DocumentWindow);
					HclDlgApp.ControlEngine.Framework.WarningMessage(Caption, "", 0, null, 0, "");
					this.FrameWindow.FocusEditingView( );
					return false;
				}
			}
			////////////////	

			return FrameProxy.SaveDocument(path, (int)fileType, saveattr);
		}

		/// <summary>
		/// The path is read before closing so the unlock uses the document's name while it was
		/// still open; the lock is released only when the close succeeded.
		/// </summary>
		public bool CloseDocument()
		{
			if (FrameProxy == null)
				return false;

			//  파일 unLock 은 모든 종료 과정이다 저장 후 종료(Phase 6) 처리 됐을 때 실행 
			//  저장후 종료 -> 저장 될 수도 있고 안될수도 있다. (취소)
			
			string path = GetDocumentFullName();
			if (FrameProxy.CloseDocument())
			{
				NetfficeUtil.FileUnlock(HclApp.ControlEngine, path);
				return true;
			}

			return false;
		}

		/// <summary>
		/// Stores the option for frameWindow_Closing to pass to the proxy, then asks the window to
		/// close; the close may still be cancelled there.
		/// </summary>
		public void CloseFrame(HclDef.FrameSaveOption option = HclDef.FrameSaveOption.DoNotSaveChanges)
		{
			this.SaveOption = option;
			this.FrameWindow.Close();
		}

		public bool IsAttachDocument()
		{
			if(this.DocProxy == null)
				return false;
			else 
				return true;
		}

		public String GetDocumentPath()
		{
			if (this.DocProxy == null)
				return null;
			else
				return this.DocProxy.GetDocumentPath();
		}

		public String GetDocumentTitle()
		{
			if (this.DocProxy == null)
				return null;
			else
				return this.DocProxy.GetDocumentTitle();
		}

		public String GetDocumentFullName()
		{
			if (this.DocProxy == null)
				return null;
			else
				return this.DocProxy.GetDocumentFullName();
		}

		/// <summary>
		/// Runs only while the window has no view: activates the Normal layout, makes it the view,
		/// hides it until the window has loaded, resets the selection and clears native memory.
		/// </summary>
		private void InitFrameLayout()
		{
			if (this.layoutManager != null && this.frameWindow.View == null)
			{
				this.layoutManager.SetActiveLayout(HclDef.FrameLayout.Normal);

				frameWindow.View = this.layoutManager.GetLayout(HclDef.FrameLayout.Normal);
				// Kept hidden so an unloaded frame does not show its layout; frameWindow_Loaded
				// sets it Visible again.
				if (FrameLoaded == false)
					frameWindow.View.Visibility = System.Windows.Visibility.Hidden;


				if (this.DocProxy != null)
					this.DocProxy.InitSelection();

				HclApp.Instance.ClearNativeMemory(true);
			}
		}

		/// <summary>
		/// Does nothing when the requested layout is already active. Otherwise it activates the
		/// layout, installs its view, adjusts menus and panels through ChangeFrameLayout and
		/// reactivates the proxy.
		/// </summary>
		public void SetActiveLayout(int layoutType)
		{
			// The cast value is replaced by the manager's active layout before use.
			HclDef.FrameLayout activeType = (HclDef.FrameLayout)layoutType;

			if (this.layoutManager != null)
			{
				activeType = this.layoutManager.GetActiveLayoutType();
				if ((int)activeType != layoutType)
				{
					this.layoutManager.SetActiveLayout((HclDef.FrameLayout)layoutType);
					this.FrameWindow.View = this.layoutManager.GetLayout((HclDef.FrameLayout)layoutType);
					this.ChangeFrameLayout((HclDef.FrameLayout)layoutType);

					this.FrameProxy.OnActivate(true);
				}
			}
		}

		/// <summary>
		/// 현재 Preview인지 확인
		/// </summary>
		/// <returns></returns>
		public bool IsPreview()
		{
			if (layoutManager == null)
				return false;

			return (layoutManager.GetActiveLayoutType() == HclDef.FrameLayout.Preview);
		}

		/// <summary>
		/// Preview 끝내기
		/// </summary>
		/// <returns></returns>
		public bool EndPreview()
		{
			// Returns true only when Preview was active and the end-preview command reported
			// success; frameWindow_Closing relies on this to cancel a close.
			if (layoutManager == null)
				return false;

			if (this.layoutManager.GetActiveLayoutType() == HclDef.FrameLayout.Preview)
			{
				HclCommand command = HclApp.CommandManager.GetCommand(53314) as HclCommand;
				if (command != null)
					return HclApp.ActorManager.Run(command, this.FrameProxy.GetMarker());
			}
			return false;
		}

		/// <summary>
		/// The action methods below pass this frame's marker so the action manager runs the action
		/// against this frame.
		/// </summary>
		public bool ExecuteAction(int actionID)
		{
			return HclActionManager.GetInstance().ExecuteAction(this.FrameProxy.GetMarker(), actionID);
		}
		public bool ExecuteSetAction(int actionID, TalretecParameterSet set)
		{
			return HclActionManager.GetInstance().ExecuteAction(this.FrameProxy.GetMarker(), actionID, set);
		}

		/// <summary>
		/// The action is created for this frame, asked for its default parameters and disposed; a
		/// null action gives false.
		/// </summary>
		public bool GetDefault(int actionID, TalretecParameterSet set)
		{
			TalretecAction action = this.CreateAction(actionID);
			if (action == null)
				return false;
			bool result = action.GetDefault(set);
			action.Dispose();
			return result;
		}

		public TalretecAction CreateAction(int actionID)
		{
			return HclActionManager.GetInstance().CreateAction(this.FrameProxy.GetMarker(), actionID);
		}

		public bool IsEnabledAction(int actionID)
		{
			return HclActionManager.GetInstance().IsEnabledAction(this.FrameProxy.GetMarker(), actionID);
		}

		/// <summary>
		/// 버튼 체크 여부
		/// </summary>
		/// <param name="actionID"></param>
		/// <returns></returns>
		public bool IsCheckedAction(int actionID)
		{
			// False when the frame proxy, and with it the UI helper, is gone.
			return (this.GetUIHelper() != null) ? this.GetUIHelper().IsCheckedAction(actionID) : false;
		}

		public bool HasParam(int actionID)
		{
			return HclActionManager.GetInstance().HasParam(actionID);
		}

		/// <summary>
		/// Returns true for every color scheme set.
		/// </summary>
		public bool IsChangedColorScheme(TalretecParameterSet colorSchemeSet)
		{
			return true;
		}

		/// <summary>
		/// Returns a zero handle when the proxy or its image manager is missing; otherwise the
		/// image manager produces the drawn item for the given control, group and item.
		/// </summary>
		public IntPtr GetOwnerDrawItem(int ctrlID, int groupIndex, int itemIndex, int imageWidth, int imageHeight, bool isEnabled, int hashCode = 0)
		{
			if (this.FrameProxy == null)
				return (IntPtr)0;

			UIImageManager manager = this.FrameProxy.GetUIImageManager();
			if (manager != null)
				return manager.GetDrawItem(ctrlID, groupIndex, itemIndex, imageWidth, imageHeight, hashCode);

			return (IntPtr)0;
		}

		public bool IsResetOwnerDraw(int ctrlID, int groupIndex, int itemIndex, int imageWidth, int imageHeight)
		{
			if (this.FrameProxy == null)
				return false;
			UIImageManager manager = this.FrameProxy.GetUIImageManager();

			return (manager == null) ? false : manager.IsResetOwnerDraw(ctrlID, groupIndex, itemIndex, imageWidth, imageHeight);
		}

		public string GetOwnerDrawItemCaption(int ctrlID, int groupIndex, int itemIndex)
		{ 
			if (this.FrameProxy == null)
				return "";

			UIImageManager manager = this.FrameProxy.GetUIImageManager();
			if (manager != null)
				return manager.GetOwnerDrawItemCaption(ctrlID, groupIndex, itemIndex);

			return "";
		}

		public UIHelper GetUIHelper()
		{
			if (this.FrameProxy == null)
				return null;

			return this.FrameProxy.GetUIHelper();
		}

		/// <summary>
		/// Fills the ref arguments from the saved PDF options. Keys that are not listed are ignored
		/// and values absent from the list leave the caller's values unchanged. HiddenSheet can
		/// only set 1, never 0: for "Range"="2" and "HiddenSheet"="False", nRange becomes 2 and
		/// nHiddenSheet keeps its old value.
		/// </summary>
		public void GetSavePdfOptions(ref Int32 nRange, ref Int32 nTarget, ref Int32 nQuality, ref Int32 nHiddenSheet, ref Int32 nStartPage, ref Int32 nEndPage)
		{
			OfficeRecentManager rent = HclApp.ControlEngine.RecentManager as OfficeRecentManager;
			if(rent != null)
			{
				List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
				rent.GetSaveAsPdfOption(ref list);

				foreach(KeyValuePair<string, string> pair in list)
				{
                    switch (pair.Key)
					{
						case "Range":
							// Int16.Parse throws for a value that is not a number or lies outside
							// -32768 to 32767.
							nRange = Int16.Parse(pair.Value);
                        break;
						case "StartPage":
							nStartPage = Int16.Parse(pair.Value);
							break;
						case "EndPage":
							nEndPage = Int16.Parse(pair.Value);
							break;
						case "Target":
							nTarget = Int16.Parse(pair.Value);
							break;
						case "HiddenSheet":
							if(bool.Parse(pair.Value) == true)
								nHiddenSheet = 1;
							break;
						case "Quality":
							nQuality = Int16.Parse(pair.Value);
							break;
					}
				}
			}
		}

		public void SetFocusMainView()
		{
			if (layoutManager != null)
			{
				layoutManager.SetFocus();
			}
		}

		public bool DoVerbOleClient(int index)
		{
			if (this.FrameProxy == null)
				return false;

			return this.FrameProxy.DoVerbOleClient(index);
		}

		/// <summary>
		/// Each handler attached here has a matching removal in UnregisterEvent; a new delegate for
		/// the same method and target compares equal, so the -= there removes it.
		/// </summary>
		private void RegisterEvent()
		{
			frameWindow.Loaded						+= new FrameEventHandler(frameWindow_Loaded);
			frameWindow.Activated					+= new FrameEventHandler(frameWindow_Activated);
			frameWindow.Deactivated					+= new FrameEventHandler(frameWindow_Deactivated);
			frameWindow.Closing						+= new CancelEventHandler(frameWindow_Closing);
			frameWindow.SearchTextChanged				+= new Talretec.Controls.Native.StringEventHandler(frameWindow_SearchTextChanged);
			frameWindow.LocationChanged				+= new EventHandler(frameWindow_LocationChanged);
			frameWindow.WindowMessageProc			+= new WindowMessageProcHandler(frameWindow_WindowMessageProc);
			frameWindow.MenuTabChanged				+= new EventHandler(frameWindow_MenuTabChanged);

			frameWindow.MenuTabClosed				+= new EventHandler<MenuTabClosingEventArgs>(FrameWindow_MenuTabClosed);
			frameWindow.UpdateMenuTabRequested		+= new EventHandler(FrameWindow_UpdateMenuTabRequested);

			frameWindow.WindowMessageClose			+= new EventHandler(this.FrameWindow_WindowMessageClose);

			#region TFOffice WorkspaceItem 활성/비활성화 관련 메서드

			// The launcher may be absent, so its handlers are attached only when it exists;
			// UnregisterEvent makes the same test.
			if (frameWindow.Launcher != null)
			{
				frameWindow.Launcher.Closed			+= new EventHandler(FrameWindow_Launcher_Closed);
				frameWindow.Launcher.Shown			+= new EventHandler(FrameWindow_Launcher_Shown);
			}
			
			#endregion
			frameWindow.ActiveOleInPlaceChanged		+= new ActiveOleInPlaceEventHandler(FrameWindow_ActiveOleInPlaceChanged);
			
			frameManager.UxXmlChanged				+= new EventHandler(this.FrameManager_UxXmlChanged);
		}

		/// <summary>
		/// Called from Dispose while frameWindow is still set; it also removes the window-level
		/// handlers when they had been attached.
		/// </summary>
		private void UnregisterEvent()
		{
			frameWindow.Loaded						-= new FrameEventHandler(frameWindow_Loaded);
			frameWindow.Activated					-= new FrameEventHandler(frameWindow_Activated);
			frameWindow.Deactivated					-= new FrameEventHandler(frameWindow_Deactivated);
			frameWindow.Closing						-= new CancelEventHandler(frameWindow_Closing);
			frameWindow.SearchTextChanged				-= new Talretec.Controls.Native.StringEventHandler(frameWindow_SearchTextChanged);
			frameWindow.LocationChanged				-= new EventHandler(frameWindow_LocationChanged);
			frameWindow.WindowMessageProc			-= new WindowMessageProcHandler(frameWindow_WindowMessageProc);
			frameWindow.MenuTabChanged				-= new EventHandler(frameWindow_MenuTabChanged);

			frameWindow.MenuTabClosed				-= new EventHandler<MenuTabClosingEventArgs>(FrameWindow_MenuTabClosed);
			frameWindow.UpdateMenuTabRequested		-= new EventHandler(FrameWindow_UpdateMenuTabRequested);

			frameWindow.WindowMessageClose			-= new EventHandler(this.FrameWindow_WindowMessageClose);
			if (windowEventRegistered)
				UnregisterWindowEvent();

			#region TFOffice WorkspaceItem 활성/비활성화 관련 메서드

			if (frameWindow.Launcher != null)
			{
				frameWindow.Launcher.Closed			-= new EventHandler(this.FrameWindow_Launcher_Closed);
				frameWindow.Launcher.Shown			-= new EventHandler(this.FrameWindow_Launcher_Shown);
			}

			#endregion
			frameWindow.ActiveOleInPlaceChanged		-= new ActiveOleInPlaceEventHandler(FrameWindow_ActiveOleInPlaceChanged);

			frameManager.UxXmlChanged				-= new EventHandler(this.FrameManager_UxXmlChanged);
		}

		/// <summary>
		/// The events of the WPF window (keys, size, drops, focus, document tabs). They are raised
		/// only once the window is shown, so the frame registers them before its first Show.
		/// </summary>
		private void RegisterWindowEvent()
		{
			windowEventRegistered = true;
			frameWindow.KeyDown						+= new KeyEventHandler(frameWindow_KeyDown);
			frameWindow.SizeChanged					+= new SizeChangedEventHandler(frameWindow_SizeChanged);
			frameWindow.FocusedOnEditingView			+= new RoutedEventHandler(FrameWindow_FocusedOnEditingView);
			frameWindow.Drop						+= new DragEventHandler(FrameWindow_Drop);
			frameWindow.DocumentClosing				+= new RoutedEventHandler(FrameWindow_DocumentClosing);
		}

		/// <summary>
		/// Clears the flag so a later ShowFrame would attach the handlers again.
		/// </summary>
		private void UnregisterWindowEvent()
		{
			windowEventRegistered = false;
			frameWindow.KeyDown						-= new KeyEventHandler(frameWindow_KeyDown);
			frameWindow.SizeChanged					-= new SizeChangedEventHandler(frameWindow_SizeChanged);
			frameWindow.FocusedOnEditingView			-= new RoutedEventHandler(FrameWindow_FocusedOnEditingView);
			frameWindow.Drop						-= new DragEventHandler(FrameWindow_Drop);
			frameWindow.DocumentClosing				-= new RoutedEventHandler(FrameWindow_DocumentClosing);
		}

		/// <summary>
		/// Registers the start plugins, the add-in action module and the start workspace plugins
		/// for this frame. The first call always runs; later calls run only when the automation
		/// site reports that a modify method was executed.
		/// </summary>
		public void RegisterPluginModule()
		{
			if (this.FrameWindow == null || this.FrameProxy == null || this.frameAutomationSite == null)
				return;
			if (this.hasRegisteredPlugin == true && this.frameAutomationSite.IsExecutedModifyMethod == false)
				return;

			// This frame is activated for the registration when it is not the current one, and the
			// previously current frame is activated again afterwards.
			HclFrame lastFrame = HclApp.Instance.Current; // 활성화 되어있는 마지막 Frame
			if (lastFrame != this) Activate();
			FrameProxy.RegisterStartPluginActionModule();
			this.FrameProxy.RegisterXllActionModule();
			FrameProxy.RegisterStartPluginWorkspaceModule();            // Cell 신규 플러그인 연동 시 스마트폴더 WorkspaceItem AddIn 되지 않는 현상 수정
			lastFrame.Activate(); // 마지막 Frame을 다시 활성화 시킨다.
			this.hasRegisteredPlugin = true;
		}
		/// <summary>
		/// Returns a new list on every call: ten tab ids for Normal, one for Preview and an empty
		/// list for any other layout.
		/// </summary>
		private List<string> GetLayoutTab(HclDef.FrameLayout layoutType)
		{
			List<string> layoutTabs = new List<string>();
			if(layoutType == HclDef.FrameLayout.Normal)
			{
				layoutTabs.Add(  "IDC_File");
				layoutTabs.Add(  "IDC_Edit");
				layoutTabs.Add(  "IDC_View");
				layoutTabs.Add(  "IDC_Insert");
				layoutTabs.Add(  "IDC_Format");
				layoutTabs.Add(  "IDC_Equation");
				layoutTabs.Add(  "IDC_Data");
				layoutTabs.Add(  "IDC_Tool");
				layoutTabs.Add(  "IDC_PageLayout");
				layoutTabs.Add(  "IDC_Review");
			}
			else if(layoutType == HclDef.FrameLayout.Preview)
			{
				layoutTabs.Add(  "IDC_Preview");
			}

			return layoutTabs;
		}

		/// <summary>
		/// Adapts the window to a layout: toolbar, menu tabs, status bar, menu bar buttons,
		/// workspaces and tool area. Entering Preview saves the tab selection, workspaces and tool
		/// area state; any other layout restores them.
		/// </summary>
		private void ChangeFrameLayout(HclDef.FrameLayout layoutType)
		{
			if (layoutType == HclDef.FrameLayout.Normal)
				FrameWindow.ShowToolBarPanel(true);
			else
				FrameWindow.ShowToolBarPanel(false);

			List<string> layoutTabs;
			if(this.m_LayoutTabs.TryGetValue((int)layoutType, out layoutTabs))
			{
				if (layoutType == HclDef.FrameLayout.Preview)
				{
					// Saved before the Preview tabs replace the visible ones, so the Normal
					// selection can be restored later.
					this.OldSelectedMenuTabId = FrameWindow.SelectedMenuTabId;
					this.OldLastMenuTabId = FrameWindow.LastMenuTabId;
					FrameWindow.ShowMenuTabs(layoutTabs.ToArray(), true);
					FrameWindow.SelectFirstToolBoxTab();

				}
				else
				{
					FrameWindow.ShowMenuTabs(layoutTabs.ToArray(), true);
					// An empty saved id, as on the first switch, leaves the current tab as it is.
					if (!string.IsNullOrEmpty(this.OldLastMenuTabId))
						FrameWindow.LastMenuTabId = this.OldLastMenuTabId;
					if (!string.IsNullOrEmpty(this.OldSelectedMenuTabId))
						FrameWindow.SelectMenuTab(this.OldSelectedMenuTabId, true, false);	
				}
			}

					

			if (layoutType == HclDef.FrameLayout.Preview)
			{
				FrameWindow.StatusBarPanel.Visibility = AttrType.Visibility.Collapsed;

				FrameWindow.MenuBar.SearchVisibility		= false;
				FrameWindow.MenuBar.FoldVisibility			= false;
				FrameWindow.MenuBar.CloseDocVisibility		= false;

				// Launcher일 때도 WorkspaceManager가 없다.
				if (FrameWindow.WorkspaceManager != null && FrameWindow.WorkspaceManager.IsOpenWorkspaceItem()==true)
				{
					// 인쇄미리보기 상태일 때 작업창(검색, 링크, 변경이력 등)이 1개 이상 열려 있을시 종료 시 오류가 발생함
					FrameWindow.WorkspaceManager.SaveOpeningWorkspacesId();
					FrameWindow.WorkspaceManager.CloseAllWorkspaces();
				}
					

				// Preview always shows the tool area: a collapsed area is expanded and false is
				// remembered so it collapses again on return.
				if (FrameWindow.ToolAreaExpanded == false)
				{
					FrameWindow.ToggleToolArea();
					this.OldToolAreaExpanded = false;
				}
				else
					this.OldToolAreaExpanded = true;
			}
			else
			{
				FrameWindow.StatusBarPanel.Visibility = AttrType.Visibility.Visible;

				FrameWindow.MenuBar.SearchVisibility		= true;
				FrameWindow.MenuBar.FoldVisibility			= true;
				FrameWindow.MenuBar.CloseDocVisibility		= true;

				// Launcher일 때도 WorkspaceManager가 없다.
				if (FrameWindow.WorkspaceManager != null)
					FrameWindow.WorkspaceManager.OpenSavedWorkspace();

				// Collapses the area again only when it was collapsed before Preview; for an
				// expanded area nothing changes.
				if (this.OldToolAreaExpanded == false)
					FrameWindow.ToggleToolArea();
			}
		}


		/// <summary>
		/// Maps a command id to a workspace item: the command's actor supplies the workspace id,
		/// which is looked up in the workspace manager. Returns null when the command or a
		/// workspace actor is missing.
		/// </summary>
		private WorkspaceItem GetWorkspaceItem(int nID)
		{
			HclCommand command = HclApp.CommandManager.GetCommand(nID) as HclCommand;
			if (command != null)
			{
				HclWorkspaceViewActor actor = HclApp.ActorManager.Create(command.Name, this.FrameProxy.GetMarker()) as HclWorkspaceViewActor;
				if (actor != null)
					return FrameWindow.WorkspaceManager.Find(actor.WorkspaceId, false) as WorkspaceItem;
			}
			return null;
		}


		#region TFOffice WorkspaceItem 활성/비활성화 관련 메서드

		/// <summary>
		/// Disables the named workspace item only when the framework has the option enabled; a
		/// missing item is ignored.
		/// </summary>
		private void DisableTFOfficeWorkspaceItem(string workSpaceControlId)
		{
			bool isTFOfficeModule = this.frameWindow.Engine.Framework.IsOption("TFOffice");
			if (isTFOfficeModule == true)
			{
				WorkspaceItem workspaceItem = FrameWindow.WorkspaceManager.Find(workSpaceControlId, true) as WorkspaceItem;
				if (workspaceItem != null)
					workspaceItem.IsEnabled = false;
			}
		}
		#endregion

		#region IHclFrameSiteCli 구현
		public IntPtr GetWindowHandle()
		{
			return this.FrameWindow.GetWindowHandle(true);
		}

		public void Activate()
		{
			this.FrameWindow.Activate();
		}

		/// <summary>
		/// Returns FrameClosed, which is true only when the Closed handler has already run by the
		/// time Close returns; a cancelled close returns false.
		/// </summary>
		public bool CloseFrame(int option)
		{
			CloseFrame((HclDef.FrameSaveOption)option);
			return this.FrameClosed;
		}

		/// <summary>
		/// Returns the visibility before the call, not after it.
		/// </summary>
		public bool ShowWindow(bool bShow)
		{
			bool wasVisible = IsWindowVisible();
			ShowFrame(bShow);
			return wasVisible;
		}

		public bool IsWindowVisible()
		{
			return FrameWindow.IsVisible();
		}

		/// <summary>
		/// FrameWindow.Show으로 강력하게 처리함.
		/// IHclMananger의 HclInstall > SaveVersionInfoInstallDoc()에서 사용함
		/// </summary>
		public bool SetShowFrameInPlaceActive(bool show)
		{
			// Attaches the window events if needed, then shows and restores the window; hiding
			// minimizes first. The result is always true.
			if (show)
			{
				if (!windowEventRegistered)
					RegisterWindowEvent();
				FrameWindow.Show();
				FrameWindow.RestoreState();
			}
			else
			{
				FrameWindow.Minimize();
				FrameWindow.Hide();
			}
			return true;
		}

		public void SetWindowState(int state)
		{
			FrameWindow.WindowState = (WindowState)state;
		}

		public int GetWindowState()
		{
			return (Int32)FrameWindow.WindowState;
		}

		public System.Windows.Size GetViewAreaSize()
		{
			return this.layoutManager.GetViewAreaSize();
		}

		/// <summary>
		/// Unknown type values are ignored, as is a missing control engine.
		/// </summary>
		public void ArrangeWindow(int type)
		{
			Talretec.Controls.Engine engine = HclApp.ControlEngine;
			if(engine != null)
			{
				switch(type)
				{
				// The two tile ids pass 1 and 0 to WindowAlignTile.
				case 23348: engine.FrameSite.WindowAlignCascade(); break;
				case 23346: engine.FrameSite.WindowAlignTile(1); break;
				case 23347: engine.FrameSite.WindowAlignTile(0); break;
				case 23349: engine.FrameSite.WindowMinimizeAll(); break;
				}
			}
		}



		/// <summary>
		/// Both overloads pass this frame to the file manager, which performs the open.
		/// </summary>
		public bool OpenDocument(uint openattr = 0)
		{
			return HclFileManager.Instance.OpenDocument(this, openattr, false);
		}

		public bool OpenDocument(string path, uint opentype, uint openattr, string arg = null)
		{
			return HclFileManager.Instance.OpenDocument(this, path, opentype, openattr, arg);
		}

		/// <summary>
		/// 파일을 가져오기 위해서 <see cref="Microsoft.Win32.OpenFileDialog"/> 윈도우를 보여줍니다.
		/// </summary>
		/// <returns>OpenFileDialog가 취소되었을 경우 false를 반환합니다. OpenFileDialog에서 파일을 가져온 경우 true를 반환합니다.</returns>
		/// <remarks>FunctionImportMethod="GetOpenFilename"</remarks>
		public bool GetOpenFilename(ref List<string> pathList, ref uint openAttr, string fileFilter, int filterIndex, string dialogTitle, bool allowMultiSelect)
		{
			// The dialog is owned by this frame's window handle and the frame marker is passed
			// along.
			return HclFileDialogManager.GetOpenFilename(ref pathList, ref openAttr, this.FrameProxy.GetMarker(), this.FrameWindow.GetWindowHandle(true), fileFilter, filterIndex, dialogTitle, allowMultiSelect);
		}

		/// <summary>
		/// 파일을 저장하기 위해서 <see cref="Microsoft.Win32.SaveFileDialog"/> 윈도우를 보여줍니다.
		/// </summary>
		/// <returns>SaveFileDialog가 취소되었을 경우 false를 반환합니다. SaveFileDialog에서 경로를 선택하고 확인 버튼을 누른 경우 true를 반환합니다.</returns>
		/// <remarks>FunctionImportMethod="GetSaveAsFilename"</remarks>
		public bool GetSaveAsFilename(ref string path, ref uint saveAttr, ref Int32 filterIndex, string initialFileName, string fileFilter, string dialogTitle)
		{
			return HclFileDialogManager.GetSaveAsFilename(ref path, ref saveAttr, ref filterIndex, this.FrameProxy.GetMarker(), FrameWindow.GetWindowHandle(true), initialFileName, fileFilter, dialogTitle);
		}

		/// <summary>
		/// 전체보기를 설정 합니다.
		/// </summary>
		public bool StartFullScreen()
		{
			// Setting only when the state differs makes both calls idempotent; each returns true.
			if (this.frameWindow.IsFullScreen == false)
				this.frameWindow.IsFullScreen = true;

			return true;
		}

		/// <summary>
		/// 전체보기를 해제 합니다.
		/// </summary>
		public bool EndFullScreen()
		{
			if (this.frameWindow.IsFullScreen == true)
				this.frameWindow.IsFullScreen = false;

			return true;
		}

		public bool IsFullScreen()
		{
			return this.frameWindow.IsFullScreen;
		}

		/// <summary>
		/// 시트 분할 바 포지션 설정함
		/// </summary>
		/// <param name="x">Column idx</param>
		/// <param name="y">Row idx</param>
		public void SetSplitPos(int x, int y)
		{
			// The split position is applied only in the Normal layout, through its sheet tab view;
			// in other layouts the call has no effect.
			if (layoutManager != null)
			{
				HclDef.FrameLayout activeType = layoutManager.GetActiveLayoutType();
				if (activeType == HclDef.FrameLayout.Normal)
				{
					SheetTabView sheetTabView = layoutManager.HclNormalLayout.SheetTabView;
					sheetTabView.SetSplitPos(x, y);
				}
			}
		}
		/// <summary>
		/// SheetTabHorzSplitbarView.InitSplit()에서 호출해서 에러날 때 강제로 복구함
		/// </summary>
		/// <param name="height">Height</param>
		/// <returns></returns>
		public void NeedsRecoverSplitHorz(int height)
		{
			// Like SetSplitPos, recovery applies only in the Normal layout.
			if (layoutManager != null)
			{
				HclDef.FrameLayout activeType = layoutManager.GetActiveLayoutType();
				if (activeType == HclDef.FrameLayout.Normal)
				{
					SheetTabView sheetTabView = layoutManager.HclNormalLayout.SheetTabView;
					sheetTabView.NeedsRecoverSplitHorz(height);
				}
			}
		}

		/// <summary>
		/// SheetTabVertSplitbarView.InitSplit()에서 호출해서 에러날 때 강제로 복구함
		/// </summary>
		/// <param name="width">Width</param>
		/// <returns></returns>
		public void NeedsRecoverSplitVert(int width)
		{
			if (layoutManager != null)
			{
				HclDef.FrameLayout activeType = layoutManager.GetActiveLayoutType();
				if (activeType == HclDef.FrameLayout.Normal)
				{
					layoutManager.HclNormalLayout.SheetTabView.NeedsRecoverSplitVert(width);
				}
			}
		}

		/// <summary>
		/// 수식 입력줄 높이 얻어 오기
		/// </summary>
		/// <returns>수식 입력줄 높이</returns>
		public int GetEqBarHeight()
		{
			// Falls back to 0 when the layout manager or the Normal layout is missing.
			if (this.LayoutManager != null && this.LayoutManager.HclNormalLayout != null)
				return this.LayoutManager.HclNormalLayout.EqBarHeight;
			return 0;
		}

		/// <summary>
		/// 수식 입력줄 크기 얻어 오기
		/// </summary>
		/// <returns>수식 입력줄 보여지는 줄 수</returns>
		public int GetEqBarVisibleLines()
		{
			// Falls back to 1 line without a Normal layout.
			if (this.LayoutManager != null && this.LayoutManager.HclNormalLayout != null)
				return this.LayoutManager.HclNormalLayout.EqBarVisibleLines;
			return 1;
		}

		/// <summary>
		/// 수식 입력줄 보여지는 줄 수 설정 하기
		/// </summary>
		/// <param name="nLines">수식 입력줄 보여지는 줄 수</param>
		public void SetEqBarVisibleLines(int nLines)
		{
			if (this.LayoutManager != null && this.LayoutManager.HclNormalLayout != null)
				this.LayoutManager.HclNormalLayout.EqBarVisibleLines = nLines;
		}

		/// <summary>
		/// 이름 정의 영역에 텍스트를 설정하기
		/// </summary>
		/// <param name="lpszText">텍스트 문자열</param>
		public void SetNameDefineText(string lpszText)
		{
			// Each link of the chain is tested, so the call does nothing until the name combo
			// exists.
			if (this.LayoutManager != null && this.LayoutManager.HclNormalLayout != null
				&& this.LayoutManager.HclNormalLayout.EqView != null
				&& this.LayoutManager.HclNormalLayout.EqView.DefinedNameCombo != null)
			{
				this.LayoutManager.HclNormalLayout.EqView.DefinedNameCombo.Text = lpszText;
			}
		}

		/// <summary>
		/// StatusBar Description 텍스트 설정
		/// </summary>
		/// <param name="text">Description 텍스트</param>
		public void SetStatusBarText(string text)
		{
			// Normal writes to the description element, which is hidden for null or empty text and
			// shown otherwise; Preview writes to the preview info element. Elements that cannot
			// hold text are left alone.
			IView element = null;

			HclDef.FrameLayout type = this.layoutManager.GetActiveLayoutType();
			if (type == HclDef.FrameLayout.Normal)
			{
				element = FrameWindow.StatusBarPanel.Find("StatusBarDescription", true);
				if (element != null)
					element.Visibility = string.IsNullOrEmpty(text) ? AttrType.Visibility.Hidden : AttrType.Visibility.Visible;
			}
			else if (type == HclDef.FrameLayout.Preview)
				element = FrameWindow.StatusBarPanel.Find("StatusBarPreviewInfo", true);

			if(element != null)
			{
				ITextable textable = element as ITextable;
				if (textable != null)
					textable.Text = text;
			}
		}

		/// <summary>
		/// StatusBar Description 텍스트 얻기
		/// </summary>
		public string GetStatusBarText()
		{
			// Reads the same element SetStatusBarText writes for the active layout; returns an
			// empty string when none is found.
			IView element = null;

			HclDef.FrameLayout type = this.layoutManager.GetActiveLayoutType();
			if (type == HclDef.FrameLayout.Normal)
				element = FrameWindow.StatusBarPanel.Find("StatusBarDescription", true);
			else if (type == HclDef.FrameLayout.Preview)
				element = FrameWindow.StatusBarPanel.Find("StatusBarPreviewInfo", true);

			if (element != null)
			{
				ITextable textable = element as ITextable;
				if (textable != null)
					return textable.Text;
			}

			return "";
		}


		/// <summary>
		/// Returns an empty string after Dispose has cleared the window.
		/// </summary>
		public String GetFrameId()
		{
			if (this.FrameWindow == null)
				return String.Empty;

			return this.FrameWindow.Id;
		}

		public void EnableStatusProgressBar(bool enabled)
		{
			if (frameWindow != null)
				ProgressBarHwndHostWidget.EnableStatusProgressBar(frameWindow, enabled);
		}

		/// <summary>
		/// 문서 열기시 ProgressBar 관련
		/// </summary>
		public void ProgressStatus(int value, string text)
		{
			ProgressBarHwndHostWidget.ProgressStatus(this.FrameWindow, value, text);
		}

		/// <summary>
		/// Caption 업데이트
		/// 자세한 정보는 <see cref="HclAppModule.IHclDocSite.GetDocumentData"/><br />
		/// 참조
		/// </summary>
		public void UpdateCaption()
		{
			// Without a document the caption is left unchanged.
			if (this.DocProxy == null)
				return;

			// While the launcher is visible, the application caption and the task title replace
			// the document caption.
			if (this.FrameWindow.Launcher.IsShow())
			{
				this.FrameWindow.Title = HclApp.Instance.Caption;
				this.FrameWindow.AppTitle = HclApp.StringManager.GetString("IDS_TaskTitle", false);
				return;
			}

			String title = this.DocProxy.GetDocumentTitle();
			String path = this.DocProxy.GetDocumentPath();
			// The last argument is true when more than one sheet is selected, so the caption can
			// reflect a grouped selection.
			HclFileManager.Instance.SetFrameCaption(this, title, path, this.DocProxy.IsReadOnlyFile(), this.DocProxy.GetSelectedSheets() > 1);
		}

		/// <summary>
		/// Layout 을 업데이트함.
		/// 파일이 열리거나 제품의 상태가 변경되거나 설정이 변경되었을 후에 호출 됨.
		/// </summary>
		/// <param name="layoutType">레이아웃 타입</param>
		public void UpdateLayout(int layoutType)
		{
			// The layout manager is updated first so that LayoutUpdated sees the new layout.
			if (layoutManager != null)
			{
				layoutManager.UpdateLayout(layoutType);
			}

			if (this.FrameProxy != null)
			{
				FrameProxy.LayoutUpdated();
			}
		}

		/// <summary>
		/// Three command ids are run directly through their command and the method returns without
		/// using show. Any other id, or one of those three whose command is missing, is looked up
		/// as a workspace item and shown or hidden.
		/// </summary>
		public void ShowWorkSpace(int nID, bool show)
		{
			switch (nID)
			{
                case 45777:
                case 54416:
				case 47746: // 빠른 실행 작업창
				{
					HclCommand command = HclApp.CommandManager.GetCommand(nID) as HclCommand;
					if (command != null)
					{
						HclApp.ActorManager.Run(command, this.FrameProxy.GetMarker());
						return;
					}
				}
				break;
			}

			WorkspaceItem item = GetWorkspaceItem(nID);
			if (item != null)
			{
				if (show == true)
					item.VisibilityStatus = AttrType.Visibility.Visible;
				else
					item.VisibilityStatus = AttrType.Visibility.Hidden;
			}
		}

		/// <summary>
		/// False when the item cannot be found.
		/// </summary>
		public bool IsWorkSpaceVisible(int nID)
		{
			WorkspaceItem item = GetWorkspaceItem(nID);
			return (item != null && item.VisibilityStatus == AttrType.Visibility.Visible);
		}
		#endregion

		/// <summary>
		/// When only the Preview tab closes, the current application frame returns to the Normal
		/// layout and the close action is run.
		/// </summary>
		private void FrameWindow_MenuTabClosed(object sender, MenuTabClosingEventArgs e)
		{
			if (e.ClosingMenuTabIds.Length == 1			// MenuTab을 하나만 닫을 때
				&& e.ClosingMenuTabIds[0] == "IDC_Preview")	// IDC_Preview에 대해서
			{
				HclApp.Instance.Current.SetActiveLayout((int)HclDef.FrameLayout.Normal);
                HclApp.ControlEngine.ActorManager.Run("Close", null);
			}
		}

		/// <summary>
		/// Looks in the current frame of the frame manager, not necessarily this frame; the catalog
		/// is cleared under the hash code of the found element.
		/// </summary>
		public void ClearUserCatalog()
		{
			Linear linear = HclApp.FrameManager.CurrentFrame.WorkspaceManager.Find("IDC_UserCatalogLinear", true) as Linear;
			if (linear == null) return;

			HclWSUserCatalogProxy.GetInstance().CategoryClear(linear.GetHashCode());
		}

		/// <summary>
		/// Checks the translator's sign-in again after it changed: the paid amount left is read anew
		/// and the translate pane shows the new state.
		/// </summary>
		public void CheckTranslatorValidSession()
		{
			// Nothing is refreshed when the frame proxy has no translate manager.
			TranslateManager translateManager = this.FrameProxy.GetTranslateManager();
			if (translateManager == null)
				return;

			translateManager.RefreshPaidRemainAmount();
			HclApp.Framework.Update(4194304);
		}

		#region etc.

		/// <summary>
		/// Same sequence as CloseDocument: the path is read first and the lock is released only
		/// when the close succeeded.
		/// </summary>
		private void FrameWindow_DocumentClosing(object sender, RoutedEventArgs e)
		{
			if (FrameProxy != null)
			{
				string path = this.GetDocumentFullName();
				if (FrameProxy.CloseDocument())
				{
					NetfficeUtil.FileUnlock(HclApp.ControlEngine, path);
				}
			}
		}

		/// <summary>
		/// Notifies the proxy before the window handles the close message.
		/// </summary>
		private void FrameWindow_WindowMessageClose(object sender, EventArgs e)
		{
			if (this.FrameProxy != null)
				this.FrameProxy.OnBeforeClose();
		}

		/// <summary>
		/// Rebuilds the object menu tabs for the selection and picks which tab to select. With -1
		/// the document's selected objects are read and the first gives the type; any other value
		/// is used alone. -2, sent by UpdateRangeToolBox, matches no case, so menuTab stays empty
		/// and the last menu tab is selected.
		/// </summary>
		private void UpdateObjectToolBox(Int32 selectedObj, bool isSelect)
		{
			// menu tab 을 다시 구성해야 하기 때문에 object에 대한 menu tab 을 모두 숨긴다.
			this.FrameWindow.MenuBar.HideObjectMenuItems();

			List<Int32> selectedObjList = new List<int>();
			if (selectedObj == -1)
			{
				this.DocProxy.GetSelectedObjectList(selectedObjList);
				if (selectedObjList.Count > 0)
					selectedObj = selectedObjList[0];
			}
			else
				selectedObjList.Add(selectedObj);
			
			// CollectShowObjectTabs returns a list in every case, empty when no type matches.
			List<string> showObjectTabs = this.CollectShowObjectTabs(selectedObjList);
			if (showObjectTabs != null)
			{
				MainMenuItem shapeMainMenu = FrameWindow.FindMenuItem("IDC_Shape");
				if(shapeMainMenu != null)
				{
					// When none of the collected tabs is an object main menu item, the shape tab
					// is added but disabled.
					if(this.FrameWindow.ContainsObjectMainMenuItem(showObjectTabs) == false)
					{
						showObjectTabs.Add("IDC_Shape");
						shapeMainMenu.IsEnabled = false;
					}
					else
					{
						shapeMainMenu.IsEnabled = true;
					}
				}

				this.FrameWindow.ShowMenuTabs(showObjectTabs.ToArray(), false);
			}

			// 새로 추가된 차트관련 메뉴는 따로 체크를 한다. (선택된 object만)
			string menuTab = "";
			switch (selectedObj)
			{
				case 0: // Shape
					menuTab = "IDC_Shape";
					break;
				case 2: // Picture
					menuTab = "IDC_Picture";
					break;
				case 3: // Chart
				case 9: // ExcelControl
					{
						// For a chart, the design tab is chosen unless the chart format tab is
						// already selected; in that case, or when no tab is selected, menuTab
						// stays empty and the last tab is reselected.
						if (selectedObj == 3)
						{
							if (FrameWindow.SelectedMenuTabId != null && !FrameWindow.SelectedMenuTabId.Equals("IDC_ChartFormat"))
								menuTab = "IDC_ChartDesign";
						}
						else
							menuTab = "IDC_ChartDesign";

						// The first main menu item whose tool box is the chart design one gets a
						// style: ChartString for type 9, ChartValue for type 3.
						foreach (MenuItemBase mainMenuItem in this.FrameWindow.MenuBar.Children)
						{
							if (mainMenuItem is MainMenuItem)
							{
								MainMenuItem mainMenu = mainMenuItem as MainMenuItem;
								if (mainMenu.ToolBoxId == "IDC_ChartDesignToolBox")
								{
									if (selectedObj == 9)
									{
										mainMenu.ItemStyle = MainMenuItemStyle.ChartString;
										break;
									}
									else
									{
										mainMenu.ItemStyle = MainMenuItemStyle.ChartValue;
										break;
									}
								}
							}
						}
						break;
					}
				case 6:
					menuTab = "IDC_Wordshop"; // 워드숍 MenuTab
					break;
				case 5: // FormObject
				case 7: // Wordshop
				case 10: // ExcelControl
					menuTab = "IDC_Shape";
					break;
				case 12: // UnitedShape
					menuTab = "IDC_Shape";
					break;
				case 15: // 다이어그램
					menuTab = "IDC_Diagram";
					break;
			}

			if (!string.IsNullOrEmpty(menuTab))
			{
				if (isSelect)
					FrameWindow.SelectMenuTab(menuTab, true, false);
				else
				{
					// When not selecting, a tab with a chart or pivot style is reselected by that
					// style and the method returns; otherwise the last menu tab is selected.
					var mainMenuItem = FrameWindow.FindMenuItem(FrameWindow.SelectedMenuTabId);
					if (mainMenuItem != null)
					{
						if (mainMenuItem.ItemStyle == MainMenuItemStyle.ChartValue ||
							mainMenuItem.ItemStyle == MainMenuItemStyle.ChartString ||
							mainMenuItem.ItemStyle == MainMenuItemStyle.PivotTableNormal)
						{
							FrameWindow.SelectMenuTab(mainMenuItem.ItemStyle, true);
							return;
						}
					}

					FrameWindow.SelectMenuTab(FrameWindow.LastMenuTabId, true, false);
				}
			}
			else
			{
				//CHPane 상태가 최초로 변경되었을때도 정상적으로 UpdateMenuTab이 호출될 수 있도록 추가 처리.
				FrameWindow.SelectMenuTab(FrameWindow.LastMenuTabId, true, false);
			}
		}

		/// <summary>
		/// 선택된 object List에 대해서  window에 나타나야 할 OBJECT Tap List를 반환.
		/// </summary>
		/// <param name="selectedObjs"></param>
		/// <returns></returns>
		private List<string> CollectShowObjectTabs(List<Int32> selectedObjs)
		{
			// Maps each selected object type to its tab ids; types without a case add nothing, and
			// repeats are kept, so two shapes give IDC_Shape twice. A chart adds two tabs, design
			// and format.
			List<string> object_tbls_list = new List<string>();
			foreach (Int32 selectedObj in selectedObjs)
			{
				switch (selectedObj)
				{
					case 0: // Shape
						object_tbls_list.Add("IDC_Shape");
						break;
					case 2: // Picture
					case 8: // Equation
						object_tbls_list.Add("IDC_Picture");
						break;
					case 3: // Chart
						// Normal : 차트디자인 & 차트서식 추가 => 차트 디자인, 차트 서식 
						// Edit Mode : 차트 서식 => 차트 서식
						object_tbls_list.Add("IDC_ChartDesign");
						object_tbls_list.Add("IDC_ChartFormat");
						break;
					case 9: // ExcelControl
						// Held Normal Mode : 차트디자인 추가 => 차트 디자인
						// Held Edit Mode : 엑셀 컨트롤 (추가 안함) => 도형
						object_tbls_list.Add("IDC_ChartDesign");
						break;
					case 6: // Wordshop
						object_tbls_list.Add("IDC_Wordshop");
						break;
					case 5: // FormObject
					case 7: // Wordshop
					case 10: // ExcelControl
					case 11: // Ole,
						object_tbls_list.Add("IDC_Shape");
						break;
					case 12: // UnitedShape
						object_tbls_list.Add("IDC_Shape");
						break;
					case 15: // 다이어그램
						object_tbls_list.Add("IDC_Diagram");
						break;
				}
			}

			return object_tbls_list;
		}

		/// <summary>
		/// A non-empty list replaces the object tabs and selects its first tab; an empty list
		/// resets the object tabs through UpdateObjectToolBox with -2.
		/// </summary>
		private void UpdateRangeToolBox(List<string> rangeTabs)
		{
			if (rangeTabs.Count > 0)
			{
				this.FrameWindow.MenuBar.HideObjectMenuItems(); // object에 대한 menu tab 을 모두 숨긴다.
				this.FrameWindow.ShowMenuTabs(rangeTabs.ToArray(), false);

				// Range는 항상 선택되어 있다. 이때 다른 object가 선택되어도 object의 속도가 더 빠르기 때문에 RangeMenu가 나타나지 않는다.
				this.FrameWindow.SelectMenuTab(rangeTabs[0], true, false);
			}
			else
			{
				this.UpdateObjectToolBox(-2, false);
			}
		}

		/// <summary>
		/// ObjectSelectionChange에서, Toolbox 업데이트를 할 때, object에 대해 갱신을 할 것인지 여부.
		/// </summary>
		/// <param name="bForceUpdateObjectToolBox"> 강제로 ObjectToolBox를 갱신한다. </param>
		public void UpdateToolBox(bool bForceUpdateObjectToolBox = false)
		{
			// A range selection takes precedence over objects; within it a pivot table wins over a
			// smart table, and a range with neither gives an empty list.
			if (DocProxy == null)
				return;

			if (DocProxy.IsRangeSelected() == true)
			{
				List<string> rangeTabs = new List<string>();
				if (DocProxy.IsPivotTableSelected())
				{
					rangeTabs.Add("IDC_PivotTable");
				}
				else if (DocProxy.IsSmartTableSelected())
				{
					rangeTabs.Add("IDC_TableDesign");
				}
				this.UpdateRangeToolBox(rangeTabs);
			}
			else if(DocProxy.IsObjectSelected(-1, true) == true || (bForceUpdateObjectToolBox == true))
			{
				// The second argument is whether insert-shape mode is on, which decides if the
				// object tab is selected.
				this.UpdateObjectToolBox(DocProxy.GetSelectedObjectType(), DocProxy.IsInsertShapeMode());
			}
		}

		/// <summary>
		/// Enables or disables the pivot workspace: with a pivot layout manager it is enabled only
		/// when that manager allows it, pivot protection is off and a pivot table is selected.
		/// Without that manager bIsEnabled stays true.
		/// </summary>
		public void UpdateWorkspace()
		{
			bool bIsValid = FrameWindow.WorkspaceManager.IsValid;
			bool bIsEnabled = true;

			HclAppModule.CHclPivotLayoutMgrProxy pivot_layout_mgr_proxy = this.DocProxy.GetPivotLayoutManager();
			if (pivot_layout_mgr_proxy != null)
			{
				bIsEnabled &= pivot_layout_mgr_proxy.IsEnableWorkSpace();
				bIsEnabled &= !this.DocProxy.GetEnableSheetProtection(8192); // 피벗 보호 해제 상태 체크
				bIsEnabled &= this.DocProxy.IsPivotTableSelected();
			}

			// Runs when the workspace manager is valid or the pivot workspace is enabled; an
			// enabled item is opened and a disabled one closed.
			if (bIsValid || bIsEnabled)
			{
				WorkspaceItem item = FrameWindow.WorkspaceManager.Find("IDC_PivotWorkspace", true) as WorkspaceItem;
				if (item != null)
				{
					item.IsEnabled = bIsEnabled;

					if (bIsEnabled)
						item.OpenWorkspaceItem();
					else
						item.CloseWorkspaceItem();
				}
			}
		}

		/// <summary>
		/// Moves each floating workspace off the active cell. The cell's pixel rectangle is
		/// converted to device-independent units and compared with the workspace; only the first
		/// edge the cell straddles causes a move, and a cell wholly inside the workspace matches
		/// none.
		/// </summary>
		public void UpdateFloatingWorkspacePos()
		{
			System.Collections.Generic.List<FrameworkElement> floatingWorkSpaces = FrameWindow.WorkspaceManager.GetFloatingWorkspaces();
			if (floatingWorkSpaces != null)
			{
				foreach (FrameworkElement ele in floatingWorkSpaces)
				{
					FloatingWorkspaceImpl floatingWorkspace = (FloatingWorkspaceImpl)ele;
					if (floatingWorkspace != null)
					{
						Int32 left = 0;
						Int32 top = 0;
						Int32 right = 0;
						Int32 bottom = 0;
						DocProxy.GetActiveCellScreenRect(ref left, ref top, ref right, ref bottom);
						Rect activeCellRect = Talretec.Controls.CoordinateUtil.PixelRectToDipRect(new Rect(left, top, right - left, bottom - top));

						Rect workspaceRect = floatingWorkspace.GetRect();
						if (workspaceRect.IntersectsWith(activeCellRect))
						{
							// Example: a workspace spanning 100 to 300 and a cell spanning 80 to
							// 120 straddles the left edge, so the workspace moves to x 120.
							if (activeCellRect.Left < workspaceRect.Left && activeCellRect.Right > workspaceRect.Left)
							{
								// 왼쪽
								floatingWorkspace.Move(activeCellRect.Right, workspaceRect.Top);
							}
							else if (activeCellRect.Left < workspaceRect.Right && activeCellRect.Right > workspaceRect.Right)
							{
								// 오른쪽
								floatingWorkspace.Move(workspaceRect.Left - (workspaceRect.Right - activeCellRect.Left), workspaceRect.Top);
							}
							else if (activeCellRect.Top < workspaceRect.Top && activeCellRect.Bottom > workspaceRect.Top)
							{
								// 위
								floatingWorkspace.Move(workspaceRect.Left, activeCellRect.Bottom);
							}
							else if (activeCellRect.Top < workspaceRect.Bottom && activeCellRect.Bottom > workspaceRect.Bottom)
							{
								// 아래
								floatingWorkspace.Move(workspaceRect.Left, workspaceRect.Top - (workspaceRect.Bottom - activeCellRect.Top));
							}
						}
					}
				}
			}
		}
		#endregion
		#region IHclFrameSiteCli 멤버


		/// <summary>
		/// The explicit interface members forward to the public methods of the same name.
		/// </summary>
		void IHclFrameSiteCli.NeedsRecoverSplitHorz(int height)
		{
			this.NeedsRecoverSplitHorz(height);
		}

		void IHclFrameSiteCli.NeedsRecoverSplitVert(int width)
		{
			this.NeedsRecoverSplitVert(width);
		}

		#endregion
	}
}
