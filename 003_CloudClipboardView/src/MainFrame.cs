/*
 * Hosts one of three panels inside userControl: an online view, an offline view, or a web login
 * panel. The choice comes from the ConfigData on/off mode and the result of a login started on a
 * background task, which reaches the dispatcher through InitializeCompleted and initializeView.
 * Host calls pass clipboard changes, activation, state and settings changes to both views.
 * Auto-sync, popup-close and copy-retry timers fire on pool threads; they either marshal to the
 * dispatcher or coordinate through autoSyncLock. A tray icon menu repeats the header menu
 * commands, and Dispose unhooks and releases the timers, dialogs, views, controls and shared
 * brushes.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using Talretec.Controls;
using Talretec.Controls.Manager;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Talretec.Controls.Native;
using System.Net.NetworkInformation;
using CloudClipboard.Dlg;
using CloudClipboardLib;
using CloudClipboardLib.Services;
namespace CloudClipboard.View
{
	/// <summary>
	/// MainFrame.xaml에 대한 상호 작용 논리 
	/// </summary>
	public partial class MainFrame : System.Windows.Controls.UserControl
	{
		
		#region Fields
		
		/// <summary>
		/// Returns the handle of the window that currently has the clipboard open, or zero when
		/// none does; the clipboard is read only when this is zero.
		/// </summary>
		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		private static extern IntPtr GetOpenClipboardWindow();
		/// <summary>
		/// Raised by the tray menu's open item, its O key and a double-click on the tray icon.
		/// </summary>
		public event EventHandler frameShowEvent;
		/// <summary>
		/// Raised by the tray menu exit item, its X key and the header exit button.
		/// </summary>
		public event EventHandler frameExitEvent;
		/// <summary>
		/// Asked by UseWaitCursor and, through the views' isShowFrame callbacks, by both views;
		/// with no subscriber those callbacks answer false.
		/// </summary>
		public event IsShowFrame isShowFrame;
		/// <summary>
		/// Last network state seen; FrameActivated and the address-change handler compare against
		/// it so views hear only real changes, and the online view reads it through its
		/// getNetworkAvailable callback.
		/// </summary>
		private bool networkAvailable = false;
		/// <summary>
		/// Replaced, stopped or dropped both by InitAutoSyncTimer on the UI thread and by its own
		/// Elapsed handler on a pool thread, so both paths take autoSyncLock.
		/// </summary>
		private System.Timers.Timer autoSyncTimer;
		private readonly object autoSyncLock = new object();
		/// <summary>
		/// Closes AutoModePopup one second after the latest showPopup call; null when no close is
		/// pending.
		/// </summary>
		private System.Timers.Timer popupCloseTimer;
		/// <summary>
		/// Retries the clipboard read while another window holds the clipboard; null when no retry
		/// is pending, which reTryCoptProcess checks before acting.
		/// </summary>
		private System.Timers.Timer CopyDelayTimer;
		private NotifyIcon notifyIcon;
		private ConfigDlg configDlg;
		private InfoDlg infoDlg;
		private OnlineView onlineView;
		private OfflineView offlineView;
		
		/// <summary>
		/// Static, so every instance shares these brushes; InitBrush assigns them and Dispose
		/// clears most of them.
		/// </summary>
		public static SolidColorBrush PREVIEW_TEXT_BG;
		public static ImageBrush PREVIEW_IMAGE_BG;
		
		public static SolidColorBrush TITLE_OFFLINE_COLOR;
		public static SolidColorBrush ACCOUNT_OFFLINE_COLOR;
		public static SolidColorBrush LINE_OFFLINE_COLOR;
		
		public static SolidColorBrush TITLE_ONLINE_COLOR;
		public static SolidColorBrush ACCOUNT_ONLINE_COLOR;
		public static SolidColorBrush LINE_ONLINE_COLOR;
		
		/// <summary>
		/// Icon sources cached once by InitBrush and reused whenever the header switches mode or
		/// toggle state; each stays null if its image could not be loaded.
		/// </summary>
		private BitmapSource offline_menu_icon_path = null;
		private BitmapSource online_menu_icon_path = null;
		
		private BitmapSource auto_save_on_icon_path = null;
		private BitmapSource auto_save_off_icon_path = null;
		
		private BitmapSource auto_upload_on_icon_path = null;
		private BitmapSource auto_upload_off_icon_path = null;

		/// <summary>
		/// Obtained only after a successful login, and dropped on failed initialisation, failed
		/// login or logout; views read it through the getNetfficeApi delegate, so they see the
		/// current value.
		/// </summary>
		private CloudApi netfficeApi;
		/// <summary>
		/// Last clipboard data object handed to the views; ClipboardEventProcess compares a new
		/// read against it to skip repeated notifications of the same content.
		/// </summary>
		private System.Windows.Forms.IDataObject iData;
		/// <summary>
		/// Makes Dispose run once and lets initializeView ignore a login result that arrives after
		/// disposal.
		/// </summary>
		private bool disposed = false;
		
		/// <summary>
		/// Web login panel shown in online mode when there is no session; it is disposed and
		/// created again on each failed login pass.
		/// </summary>
		private NetfficeWebLogin netfficeLogin;

		
		#endregion
		
		#region Constructors
		
		/// <summary>
		/// The order matters: brushes and icons must exist before InitControl and InitViews assign
		/// them, and the views must exist before InitNetworkChange forwards the first network state
		/// to them.
		/// </summary>
		public MainFrame()
		{
			InitializeComponent();
			InitBrush();
			InitControl();
			InitViews();
			InitAutoSyncTimer();
			InitNotification();
			InitNetworkChange();
		}

		#endregion
		
		#region Delegates
		
		/// <summary>
		/// These delegates wrap methods for Dispatcher.Invoke so that work started on timer,
		/// network or login threads runs on the UI thread; Logout is also used to wrap InitViews.
		/// </summary>
		private delegate void Login();
		private delegate void Logout();
		
		private delegate void InitializeView(Boolean result);
		
		private delegate void DoTimerElapsed();
		
		private delegate void UpdateNetworkState();
		
		private delegate void ReTryCoptProcess();
		
		#endregion
		
		#region Methods
		public void Dispose()
		{
			Dispose(true);
		}
		
		/// <summary>
		/// The only caller passes true, so the managed branch runs on the first call; a later call
		/// returns at the disposed check.
		/// </summary>
		private void Dispose(Boolean disposing)
		{
			if (disposed)
				return;

			if (disposing)
			{
				if (notifyIcon != null)
				{
					// Hidden before disposal so the icon leaves the notification area at once.
					notifyIcon.Visible = false;
					if (notifyIcon.Icon != null)
					{
						notifyIcon.Icon.Dispose();
						notifyIcon.Icon = null;
					}
					notifyIcon.Dispose();
					notifyIcon = null;
				}

				if (autoSyncTimer != null) {
					// Each timer's Elapsed handler is removed before the timer is disposed, so the
					// timer no longer calls back into this control.
					autoSyncTimer.Elapsed -= new System.Timers.ElapsedEventHandler(autoSyncTimer_Elapsed);
					autoSyncTimer.Dispose();
					autoSyncTimer = null;
				}

				if (popupCloseTimer != null) {
					popupCloseTimer.Elapsed -= new System.Timers.ElapsedEventHandler(popupCloseTimer_Elapsed);
					popupCloseTimer.Dispose();
					popupCloseTimer = null;
				}

				if (CopyDelayTimer != null) {
					CopyDelayTimer.Elapsed -= new System.Timers.ElapsedEventHandler(CopyDelayTimer_Elapsed);
					CopyDelayTimer.Dispose();
					CopyDelayTimer = null;
				}
				
				if (infoDlg != null) {
					infoDlg.Dispose();
					infoDlg = null;
				}
				
				if (configDlg != null) {
					configDlg.Dispose();
					configDlg = null;
				}

				if (onlineView != null) {
					onlineView.Dispose();
					onlineView = null;
				}
				
				if (offlineView != null) {
					offlineView.Dispose();
					offlineView = null;
				}
				
				if (netfficeApi != null) {
					netfficeApi.Dispose();
					netfficeApi = null;
				}
				
				if (netfficeLogin != null) {
					netfficeLogin.Dispose();
					netfficeLogin = null;
				}
				
				// Header controls from the markup are unhooked from their command handlers and
				// disposed, then their fields are nulled.
				if (settingBtn != null) {
					settingBtn.Commanding -= new EventHandler(setting_Commanding);
					settingBtn.Dispose();
					settingBtn = null;
				}
				
				if (helpBtn != null) {
					helpBtn.Commanding -= new EventHandler(help_Commanding);
					helpBtn.Dispose();
					helpBtn = null;
				}
				
				if (logoutBtn != null) {
					logoutBtn.Commanding -= new EventHandler(logout_Commanding);
					logoutBtn.Dispose();
					logoutBtn = null;
				}
				
				if (exitBtn != null) {
					exitBtn.Commanding -= new EventHandler(exit_Commanding);
					exitBtn.Dispose();
					exitBtn = null;
				}
				
				if (MenuBtn != null) {
					MenuBtn.Click -= new RoutedEventHandler(MenuBtn_Commanding);
					MenuBtn.Dispose();
					MenuBtn = null;
				}

				if (OnlineMode != null) {
					OnlineMode.Commanding -= new EventHandler(OnlineMode_Commanding);
					OnlineMode.Dispose();
					OnlineMode = null;
				}
				if (OfflineMode != null) {
					OfflineMode.Commanding -= new EventHandler(OfflineMode_Commanding);
					OfflineMode.Dispose();
					OfflineMode = null;
				}
				if (SelectModeBtn != null) {
					SelectModeBtn.Click -= new RoutedEventHandler(SelectModeBtn_Commanding);
					SelectModeBtn.Dispose();
					SelectModeBtn = null;
				}
				
				if (onOffBtn != null) {
					onOffBtn.Dispose();
					onOffBtn = null;
				}

				if (PopupIcon != null) {
					if (PopupIcon.Image != null)
						PopupIcon.Image.Dispose();
					PopupIcon.Dispose();
					PopupIcon = null;
				}
			}

			// NetworkChange is a static event, so its subscription holds this control until
			// removed; this runs outside the disposing branch.
			NetworkChange.NetworkAddressChanged -= new NetworkAddressChangedEventHandler(NetworkChange_NetworkAddressChanged);
			Resources = null;
			
			// Clears the shared static brushes and instance references so the released control
			// holds no images or callbacks.
			LINE_ONLINE_COLOR = null;
			ACCOUNT_ONLINE_COLOR = null;
			TITLE_ONLINE_COLOR = null;
			LINE_OFFLINE_COLOR = null;
			ACCOUNT_OFFLINE_COLOR = null;
			PREVIEW_TEXT_BG = null;
			frameShowEvent = null;
			frameExitEvent = null;
			isShowFrame = null;
			accountName = null;
			userControl = null;
			offline_menu_icon_path = null;
			online_menu_icon_path = null;
			auto_save_on_icon_path = null;
			auto_save_off_icon_path = null;
			auto_upload_on_icon_path = null;
			auto_upload_off_icon_path = null;
			disposed = true;
		}

		/// <summary>
		/// Re-polls the network on activation and notifies the views only when the state differs
		/// from the cached one, then reconciles the header's login display with the current
		/// session.
		/// </summary>
		public void FrameActivated()
		{
			if (CloudClipboardUtils.IsNetworkAvailable() != networkAvailable) {
				networkAvailable = CloudClipboardUtils.IsNetworkAvailable();
				updateNetworkState();
			}
			checkAccountChange();
		}
		
		/// <summary>
		/// Closes an open settings dialog before the control releases everything it owns.
		/// </summary>
		public void FrameClosed()
		{
			if (configDlg != null) 
				configDlg.Close();
			Dispose();
		}
		
		/// <summary>
		/// Reacts to a settings change from the tray menu, the toggle button or the settings
		/// dialog. It restarts or stops the auto-sync timer with the new values, forwards the
		/// change to both views, and redraws the toggle button.
		/// </summary>
		public void PropertyChanged()
		{
			if (App.Instance.FrameEngine == null)
				return;
			
			InitAutoSyncTimer();
			
			if (onlineView != null)
				onlineView.PropertyChanged();
			if (offlineView != null)
				offlineView.PropertyChanged();

			// A mode above zero is local mode, where the toggle shows auto-save; mode zero is
			// online, where it shows auto-sync.
			if (ConfigData.GetOnOffMode() > 0) {
				onOffBtn.ToolTip = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_AutoSave");
				if (ConfigData.GetAutoSave())
					onOffBtn.Image = auto_save_on_icon_path;
				else 
					onOffBtn.Image = auto_save_off_icon_path;
			} else {
				onOffBtn.ToolTip = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_AutoSync");
				if (ConfigData.GetAutoSync())
					onOffBtn.Image = auto_upload_on_icon_path;
				else 
					onOffBtn.Image = auto_upload_off_icon_path;
			}
			onOffBtn.UpdateLayout();
		}
		
		/// <summary>
		/// Reads the clipboard only when no window has it open. Content equal to the last data, or
		/// a read that throws, is dropped; otherwise it is stored and sent to both views. When
		/// another window holds the clipboard, a one-second retry timer starts instead.
		/// </summary>
		public void ClipboardEventProcess()
		{
			IntPtr clipboardOwner = GetOpenClipboardWindow();
			
			if (clipboardOwner == IntPtr.Zero) {
				System.Windows.Forms.IDataObject data = null;
				try {
					data = System.Windows.Forms.Clipboard.GetDataObject();
					// The duplicate test needs both objects, so the first notification, or one
					// after a null read, always passes through.
					if (iData != null && data != null && Utility.IsSameClipboard(data, iData)) {
						return;
					}
				} catch {
					return;
				}
				iData = data;
				if (iData != null) {
					if (onlineView != null)
						onlineView.ClipboardEventProcess(true, iData);
					if (offlineView != null)
						offlineView.ClipboardEventProcess(true, iData);
				}
			} else {
				// A new event while a retry is pending restarts the same timer, so the retry comes
				// one second after the latest event. For example, events at 0 s and 0.6 s give one
				// retry at 1.6 s.
				if (CopyDelayTimer != null) {
					CopyDelayTimer.Stop();
				} else {
					CopyDelayTimer = new System.Timers.Timer();
					CopyDelayTimer.Elapsed += new System.Timers.ElapsedEventHandler(CopyDelayTimer_Elapsed);
				}
				CopyDelayTimer.Interval = 1000;
				CopyDelayTimer.Start();
			}
		}
		
		public void StateChanged()
		{
		
			if (onlineView != null)
				onlineView.StateChanged();
			
			if (offlineView != null)
				offlineView.StateChanged();
		}
		
		/// <summary>
		/// Runs on a pool thread; the retry is invoked on the dispatcher because WinForms clipboard
		/// access needs the STA UI thread.
		/// </summary>
		void CopyDelayTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			ReTryCoptProcess retry = new ReTryCoptProcess(reTryCoptProcess);
			Dispatcher.Invoke(retry, new object[]{});
		}
		
		/// <summary>
		/// Returns if the retry was already completed or cancelled. While the clipboard is still
		/// held, the timer keeps running and tries again each second. Once the clipboard is free,
		/// it reads, forwards the data without the duplicate test, then stops and drops the timer.
		/// </summary>
		void reTryCoptProcess()
		{
			if (CopyDelayTimer == null)
				return;
			
			IntPtr clipboardOwner = GetOpenClipboardWindow();
			
			if (clipboardOwner == IntPtr.Zero) {
				
				iData = System.Windows.Forms.Clipboard.GetDataObject();
				if (iData != null) {
					if (onlineView != null)
						onlineView.ClipboardEventProcess(true, iData);
					if (offlineView != null)
						offlineView.ClipboardEventProcess(true, iData);
				}
				
				CopyDelayTimer.Stop();
				CopyDelayTimer = null;
			}
		}
		
		/// <summary>
		/// Hides the toggle popup and cancels its pending close when the frame loses focus.
		/// </summary>
		public void Deactivated()
		{
			AutoModePopup.IsOpen = false;
			if (popupCloseTimer != null) {
				popupCloseTimer.Stop();
				popupCloseTimer = null;
			}
		}
		
		/// <summary>
		/// Does nothing without a frame engine. Each image is loaded through the ImageManager, only
		/// its Source is kept, and the wrapper is disposed; a missing image leaves its field null.
		/// </summary>
		void InitBrush()
		{
			if (App.Instance.FrameEngine == null)
				return;
			PREVIEW_TEXT_BG = Brushes.White;
			PREVIEW_IMAGE_BG = new ImageBrush();
			Talretec.Controls.Image backgroundImage = App.Instance.FrameEngine.ControlEngine.ImageManager.GetImage("bg_peview.png", ImageCategory.Toolbar);
			if (backgroundImage != null) {
				PREVIEW_IMAGE_BG.ImageSource = backgroundImage.Source;
				backgroundImage.Dispose();
				backgroundImage = null;
			}
			PREVIEW_IMAGE_BG.TileMode = TileMode.Tile;
			PREVIEW_IMAGE_BG.ViewportUnits = BrushMappingMode.Absolute;
			// Sets the viewport to the image's own width and height in absolute units, so the
			// preview background tiles at its natural size instead of stretching.
			PREVIEW_IMAGE_BG.Viewport = new Rect(0, 0, PREVIEW_IMAGE_BG.ImageSource.Width, PREVIEW_IMAGE_BG.ImageSource.Height);
			
			
			// Offline brushes are greys and online brushes are purples, each with title, account
			// and line variants for the header.
			TITLE_OFFLINE_COLOR = new SolidColorBrush(Color.FromRgb(90, 90, 90));
			ACCOUNT_OFFLINE_COLOR = new SolidColorBrush(Color.FromRgb(166, 166, 166));
			LINE_OFFLINE_COLOR = new SolidColorBrush(Color.FromRgb(127, 127, 127));
			
			TITLE_ONLINE_COLOR = new SolidColorBrush(Color.FromRgb(114, 75, 198));
			ACCOUNT_ONLINE_COLOR = new SolidColorBrush(Color.FromRgb(175, 149, 228));
			LINE_ONLINE_COLOR = new SolidColorBrush(Color.FromRgb(135, 103, 204));

			Talretec.Controls.Image icon = App.Instance.FrameEngine.ControlEngine.ImageManager.GetImage("offline_menu.png", ImageCategory.Toolbar);
			if (icon != null) {
				offline_menu_icon_path = icon.Source;
				icon.Dispose();
				icon = null;
			}

			icon = App.Instance.FrameEngine.ControlEngine.ImageManager.GetImage("online_menu.png", ImageCategory.Toolbar);
			if (icon != null) {
				online_menu_icon_path = icon.Source;
				icon.Dispose();
				icon = null;
			}
			
			icon = App.Instance.FrameEngine.ControlEngine.ImageManager.GetImage("auto_save_on.png", ImageCategory.Toolbar);
			if (icon != null) {
				auto_save_on_icon_path = icon.Source;
				icon.Dispose();
				icon = null;
			}

			icon = App.Instance.FrameEngine.ControlEngine.ImageManager.GetImage("auto_save_off.png", ImageCategory.Toolbar);
			if (icon != null) {
				auto_save_off_icon_path = icon.Source;
				icon.Dispose();
				icon = null;
			}
			
			icon = App.Instance.FrameEngine.ControlEngine.ImageManager.GetImage("auto_upload_on.png", ImageCategory.Toolbar);
			if (icon != null) {
				auto_upload_on_icon_path = icon.Source;
				icon.Dispose();
				icon = null;
			}

			icon = App.Instance.FrameEngine.ControlEngine.ImageManager.GetImage("auto_upload_off.png", ImageCategory.Toolbar);
			if (icon != null) {
				auto_upload_off_icon_path = icon.Source;
				icon.Dispose();
				icon = null;
			}
		}
		
		/// <summary>
		/// The common re-entry point after startup, login, logout and mode switches. It creates the
		/// two views once and bridges their callbacks to this frame. It then either shows the
		/// logged-out state at once, when nothing is displayed yet, or shows a wait cursor while
		/// keeping the current panel. Finally it starts the login check in the background.
		/// </summary>
		void InitViews()
		{
			if (onlineView == null) {
				onlineView = new OnlineView(new getNetfficeApi(this.getNetfficeApi));
				// Bridges the view's question to the host's isShowFrame and answers false when
				// nobody subscribed.
				onlineView.isShowFrame += delegate() { if (isShowFrame != null) return isShowFrame(); else return false; };
				onlineView.getNetworkAvailable += delegate() { return networkAvailable; };
				onlineView.ShowNotiBalloonTip += new CloudClipboard.View.ShowNotiBalloonTip(onShowNotiBalloonTip);
			}
			if (offlineView == null) {
				offlineView = new OfflineView(new getNetfficeApi(this.getNetfficeApi));
				offlineView.isShowFrame += delegate() { if (isShowFrame != null) return isShowFrame(); else return false; };
				onlineView.getNetworkAvailable += delegate() { return networkAvailable; };
				offlineView.ShowNotiBalloonTip += new CloudClipboard.View.ShowNotiBalloonTip(onShowNotiBalloonTip);
			}
			
			// An empty container means first use, so the header and content are drawn for a failed
			// login until the real result arrives.
			if (userControl.Children.Count == 0)
				initializeView(false);
			else
				UseWaitCursor(true);
			
			// Not awaited; CloudUtils.initLogin reports through InitializeCompleted, which hops to
			// the dispatcher.
			Task loginTask = Task.Factory.StartNew(() => CloudUtils.initLogin(new AsyncBooleanResult(InitializeCompleted)));
		}

		/// <summary>
		/// Subscribes to address changes, seeds the cached state from the current check, and pushes
		/// that state to the views once.
		/// </summary>
		void InitNetworkChange()
		{
			NetworkChange.NetworkAddressChanged += new NetworkAddressChangedEventHandler(NetworkChange_NetworkAddressChanged);
			if (!CloudClipboardUtils.IsNetworkAvailable()) {
				networkAvailable = false;
			} else {
				networkAvailable = true;
			}
			updateNetworkState();
		}
		
		/// <summary>
		/// The event can arrive off the UI thread. The cached flag is updated here and the view
		/// update is marshalled through Dispatcher.Invoke, which blocks until it has run.
		/// </summary>
		void NetworkChange_NetworkAddressChanged(object sender, EventArgs e)
		{
			if (networkAvailable != CloudClipboardUtils.IsNetworkAvailable()) {
				networkAvailable = CloudClipboardUtils.IsNetworkAvailable();
				UpdateNetworkState update = new UpdateNetworkState(updateNetworkState);
				Dispatcher.Invoke(update, new object[]{});
			}
		}
		
		/// <summary>
		/// In online mode with something other than the online view showing, such as the login
		/// panel, it first re-checks the session, which may restart login. It then passes the state
		/// to each view and to the login panel that exists.
		/// </summary>
		void updateNetworkState()
		{
			if (!userControl.Children.Contains(onlineView) && ConfigData.GetOnOffMode() == 0) {
				checkAccountChange();
			}
			if (offlineView != null)
				offlineView.updateNetworkState(networkAvailable);
			if (onlineView != null)
				onlineView.updateNetworkState(networkAvailable);
			if (netfficeLogin != null)
				netfficeLogin.updateNetworkState(networkAvailable);
		}
	
		void InitAutoSyncTimer() {
			// Auto-sync runs only with an interval of at least 3 seconds; a smaller setting leaves
			// the timer off. Example: 10 gives an Interval of 10000 ms. The lock keeps a tick on a
			// pool thread from stopping or dropping the timer while it is set up here.
			lock (autoSyncLock) {
				// Requires auto-sync to be on and an interval of at least 3; a restart stops the
				// existing timer before applying the new interval.
				if (ConfigData.GetAutoSync() && ConfigData.GetAutoSyncSec() >= 3) {
					if (autoSyncTimer == null) {
						autoSyncTimer = new System.Timers.Timer();
						autoSyncTimer.Elapsed += new System.Timers.ElapsedEventHandler(autoSyncTimer_Elapsed);
					} else
						autoSyncTimer.Stop();
					
					autoSyncTimer.Interval = ConfigData.GetAutoSyncSec() * 1000;
					autoSyncTimer.Start();
				} else {
					if (autoSyncTimer != null)
						autoSyncTimer.Stop();
					autoSyncTimer = null;
				}
			}
		}

		/// <summary>
		/// Runs on a pool thread. It starts an online sync unless the offline view is uploading,
		/// then, under the lock, drops the timer when auto-sync has been turned off or there is no
		/// account data.
		/// </summary>
		void autoSyncTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			if (onlineView != null && offlineView != null && !offlineView.isUploadProcess()) {
				onlineView.autoSyncTimer_Elapsed();
			}
			lock (autoSyncLock) {
				if (!ConfigData.GetAutoSync() || CloudUtils.accounData == null) {
					if (autoSyncTimer != null)
						autoSyncTimer.Stop();
					autoSyncTimer = null;
				}
			}
		}
		
		/// <summary>
		/// Called after a successful login. It gets the API once, starts its asynchronous
		/// initialisation if needed, or reports success at once when it is already initialised. It
		/// then re-evaluates the auto-sync timer, since account data now exists.
		/// </summary>
		void InitNetfficeApi() {
			if (netfficeApi == null) {
				netfficeApi = CloudUtils.getCloudApi();
			}
			if (netfficeApi != null && !netfficeApi.InitializeCompleted()) {
				netfficeApi.Initialize(new AsyncBooleanResult(InitializeComplate));
			} else
				InitializeComplate(true);
			
			InitAutoSyncTimer();
		}
		
		/// <summary>
		/// On success it shows the online view and reloads its list; on failure it drops the API,
		/// so views receive null from getNetfficeApi.
		/// </summary>
		private void InitializeComplate(Boolean result)
		{
			if (result) {
				gotoOnlineMode();
				if (onlineView != null)
					onlineView.updataList();
			} else {
				netfficeApi = null;
			}
		}
		
		/// <summary>
		/// Passed to both views as a delegate, so they always read the current field rather than
		/// the value at construction.
		/// </summary>
		CloudApi getNetfficeApi()
		{
			return netfficeApi;
		}

		/// <summary>
		/// Builds the tray icon and its menu. Labels get access keys, the Opening handler refreshes
		/// the check marks, KeyUp maps the same letters to the same actions, and the icon appears
		/// only when Utility.getIcon returns one.
		/// </summary>
		void InitNotification() {
			
			if (App.Instance.FrameEngine == null)
				return;
			notifyIcon = new NotifyIcon();
			ContextMenuStrip notiMenu = new ContextMenuStrip();
			notifyIcon.ContextMenuStrip = notiMenu;
			
			System.Windows.Forms.ToolStripMenuItem notiMenuInfo = new System.Windows.Forms.ToolStripMenuItem();
			// The "(&A)"-style suffix marks the underlined access key; the KeyUp handler below
			// uses the same letters.
			notiMenuInfo.Text = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_NOTI_AppInfo") + "(&A)";
			notiMenuInfo.Click += delegate(object s, EventArgs e) {
				ShowInfo();
			};
			System.Windows.Forms.ToolStripMenuItem notiMenuAutoSync = new System.Windows.Forms.ToolStripMenuItem();
			notiMenuAutoSync.Text = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_NOTI_AutoSync") + "(&S)";
			// Toggling here writes the setting and then calls PropertyChanged, so the timer and
			// the header toggle follow the menu.
			notiMenuAutoSync.Click += delegate(object s, EventArgs e) {
				ConfigData.SetAutoSync(!ConfigData.GetAutoSync());
				PropertyChanged();
			};
			System.Windows.Forms.ToolStripMenuItem notiMenuAutoSave = new System.Windows.Forms.ToolStripMenuItem();
			notiMenuAutoSave.Text = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_NOTI_AutoSave") + "(&P)";
			notiMenuAutoSave.Click += delegate(object s, EventArgs e) {
				ConfigData.SetAutoSave(!ConfigData.GetAutoSave());
				PropertyChanged();
			};			
			
			System.Windows.Forms.ToolStripMenuItem notiMenuConfig = new System.Windows.Forms.ToolStripMenuItem();
			notiMenuConfig.Text = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_Config") + "(&E)";
			notiMenuConfig.Click += delegate(object s, EventArgs e) {
				ShowSetting();
			};
			System.Windows.Forms.ToolStripMenuItem notiMenuHelp = new System.Windows.Forms.ToolStripMenuItem();
			notiMenuHelp.Text = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_Help", ContainerType.Dialog) + "(&H)";
			notiMenuHelp.Click += delegate(object s, EventArgs e) {
				ShowHelp();
			};			
			
			System.Windows.Forms.ToolStripMenuItem notiMenuOpen = new System.Windows.Forms.ToolStripMenuItem();
			notiMenuOpen.Text = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_NOTI_AppOpen") + "(&O)";
			notiMenuOpen.Click += delegate(object s, EventArgs e) {
				if (frameShowEvent != null)
					frameShowEvent(this, e);
			};

			System.Windows.Forms.ToolStripMenuItem notiMenuExit = new System.Windows.Forms.ToolStripMenuItem();
			notiMenuExit.Text = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_Exit") + "(&X)";
			// Closes any open info or settings dialog before asking the host to exit.
			notiMenuExit.Click += delegate(object s, EventArgs e) {
				if (infoDlg != null) {
					infoDlg.Close();
					infoDlg = null;
				}
				if (configDlg != null) {
					configDlg.Close();
					configDlg = null;
				}
				if (frameExitEvent != null)
					frameExitEvent(this, e);
			};
			
			notiMenu.Items.Add(notiMenuInfo);
			notiMenu.Items.Add("-");
			notiMenu.Items.Add(notiMenuAutoSync);
			notiMenu.Items.Add(notiMenuAutoSave);
			notiMenu.Items.Add("-");
			notiMenu.Items.Add(notiMenuConfig);
			notiMenu.Items.Add(notiMenuHelp);
			notiMenu.Items.Add("-");
			notiMenu.Items.Add(notiMenuOpen);
			notiMenu.Items.Add(notiMenuExit);
			// Check marks are read fresh each time the menu opens, because the header toggle or
			// the settings dialog may have changed them.
			notiMenu.Opening += delegate(object s, System.ComponentModel.CancelEventArgs e) {
				notiMenuAutoSync.Checked = ConfigData.GetAutoSync();
				notiMenuAutoSave.Checked = ConfigData.GetAutoSave();
			};
			
			notiMenu.KeyUp += delegate(object s, System.Windows.Forms.KeyEventArgs e) {
				if (e.KeyCode == Keys.A) {
					ShowInfo();
				} else if (e.KeyCode == Keys.S) {
					ConfigData.SetAutoSync(!ConfigData.GetAutoSync());
					PropertyChanged();
				} else if (e.KeyCode == Keys.P) {
					ConfigData.SetAutoSave(!ConfigData.GetAutoSave());
					PropertyChanged();
				} else if (e.KeyCode == Keys.E) {
					ShowSetting();
				} else if (e.KeyCode == Keys.H) {
					ShowHelp();
				} else if (e.KeyCode == Keys.O) {
					if (frameShowEvent != null)
						frameShowEvent(this, e);
				} else if (e.KeyCode == Keys.X) {
					if (frameExitEvent != null)
						frameExitEvent(this, e);
				}
			};
			
			notifyIcon.DoubleClick += delegate(object s, EventArgs e) {
				if (frameShowEvent != null)
					frameShowEvent(this, e);
			};

			notifyIcon.ContextMenuStrip = notiMenu;

			notifyIcon.Text = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_AppName");
			System.Drawing.Icon trayIcon = Utility.getIcon(Utility.ICON_NOTI_SIZE);
			// Without an icon, the tray entry stays invisible, although the menu is built.
			if (trayIcon != null) {
				notifyIcon.Icon = trayIcon;
				notifyIcon.Visible = true;
			}
		}
		
		/// <summary>
		/// Sets captions and handlers for the header controls and draws the header for the stored
		/// mode. In both modes the account text starts as the login prompt in the offline colour,
		/// until initializeView has a login result.
		/// </summary>
		void InitControl() {
			if (App.Instance.FrameEngine == null)
				return;
			OnlineMode.RenderCaption = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_NetfficeDlg");
			OnlineMode.Commanding += new EventHandler(OnlineMode_Commanding);
			OfflineMode.RenderCaption = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_LocalPC");
			OfflineMode.Commanding += new EventHandler(OfflineMode_Commanding);
			if (ConfigData.GetOnOffMode() > 0)
				SelectModeBtn.Text = OfflineMode.RenderCaption;
			else
				SelectModeBtn.Text = OnlineMode.RenderCaption;
			SelectModeBtn.Click += new RoutedEventHandler(SelectModeBtn_Commanding);
			
			accountName.Text = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_PleaseLogin");
			accountName.Foreground = ACCOUNT_OFFLINE_COLOR;
			
			MenuBtn.ToolTip = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_Menu");
			MenuBtn.Click += new RoutedEventHandler(MenuBtn_Commanding);
			
			settingBtn.Commanding += new EventHandler(setting_Commanding);
			settingBtn.RenderCaption = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_Config");
			helpBtn.Commanding += new EventHandler(help_Commanding);
			helpBtn.RenderCaption = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_Help");
			logoutBtn.Commanding += new EventHandler(logout_Commanding);
			logoutBtn.RenderCaption = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_Logout");
			exitBtn.Commanding += new EventHandler(exit_Commanding);
			exitBtn.RenderCaption = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_Exit");
			
			onOffBtn.Click += new RoutedEventHandler(onOffBtn_Commanding);
			
			if (ConfigData.GetOnOffMode() > 0) {
				MenuBtn.Image = offline_menu_icon_path;
				onOffBtn.ToolTip = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_AutoSave");
				if (ConfigData.GetAutoSave())
					onOffBtn.Image = auto_save_on_icon_path;
				else 
					onOffBtn.Image = auto_save_off_icon_path;
				TitleBoder.BorderBrush = LINE_OFFLINE_COLOR;
				accountName.Foreground = ACCOUNT_OFFLINE_COLOR;
				SelectModeBtn.Foreground = TITLE_OFFLINE_COLOR;
				SelectModeBtn.Text = OfflineMode.RenderCaption;
			} else {
				MenuBtn.Image = online_menu_icon_path;
				onOffBtn.ToolTip = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_AutoSync");
				if (ConfigData.GetAutoSync())
					onOffBtn.Image = auto_upload_on_icon_path;
				else 
					onOffBtn.Image = auto_upload_off_icon_path;
				TitleBoder.BorderBrush = LINE_ONLINE_COLOR;
				accountName.Foreground = ACCOUNT_OFFLINE_COLOR;
				SelectModeBtn.Foreground = TITLE_ONLINE_COLOR;
				SelectModeBtn.Text = OnlineMode.RenderCaption;
			}
			
		}
		
		/// <summary>
		/// Login callback from the background task; Invoke holds that task until initializeView has
		/// finished on the UI thread.
		/// </summary>
		private void InitializeCompleted(Boolean result)
		{
			InitializeView initView = new InitializeView(initializeView);
			Dispatcher.Invoke(initView, new object[]{result});
		}
		
		/// <summary>
		/// Clears the wait cursor first, then does nothing if the control is disposed or string
		/// resources are gone. A successful login shows the account and initialises the API; a
		/// failed one clears the API and prompts for login. Local mode then shows the offline view
		/// either way. Online mode shows the online view when logged in, or else a fresh login
		/// panel.
		/// </summary>
		private void initializeView(Boolean result) {
			UseWaitCursor(false);
			
			if (disposed || App.Instance.FrameEngine == null || App.Instance.FrameEngine.ControlEngine == null || App.Instance.FrameEngine.ControlEngine.StringManager == null)
				return;
			
			if (result) {
				logoutBtn.RenderCaption = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_Logout");
				accountName.Text = CloudUtils.accounData.accountName;
				InitNetfficeApi();
			} else {
				netfficeApi = null;
				logoutBtn.RenderCaption = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_Login");
				accountName.Text = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_PleaseLogin");
			}
			
			if (ConfigData.GetOnOffMode() > 0) {
				MenuBtn.Image = offline_menu_icon_path;
				onOffBtn.ToolTip = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_AutoSave");
				if (ConfigData.GetAutoSave())
					onOffBtn.Image = auto_save_on_icon_path;
				else 
					onOffBtn.Image = auto_save_off_icon_path;
				TitleBoder.BorderBrush = LINE_OFFLINE_COLOR;
				accountName.Foreground = ACCOUNT_OFFLINE_COLOR;
				SelectModeBtn.Foreground = TITLE_OFFLINE_COLOR;
				SelectModeBtn.Text = OfflineMode.RenderCaption;
				
				gotoOfflineMode();
				
			} else {
				MenuBtn.Image = online_menu_icon_path;
				onOffBtn.ToolTip = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_AutoSync");
				if (ConfigData.GetAutoSync())
					onOffBtn.Image = auto_upload_on_icon_path;
				else 
					onOffBtn.Image = auto_upload_off_icon_path;
				TitleBoder.BorderBrush = LINE_ONLINE_COLOR;
				
				String pleaseLogin = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_PleaseLogin");
				
				// The account colour follows the text: while it still reads as the login prompt it
				// uses the offline colour, otherwise the online one.
				if (pleaseLogin != null && accountName.Text.Equals(pleaseLogin))
					accountName.Foreground = ACCOUNT_OFFLINE_COLOR;
				else 
					accountName.Foreground = ACCOUNT_ONLINE_COLOR;
				
				SelectModeBtn.Foreground = TITLE_ONLINE_COLOR;
				SelectModeBtn.Text = OnlineMode.RenderCaption;
				
				if (result) {
					gotoOnlineMode();
				} else {
					if (netfficeLogin != null) {
						netfficeLogin.Dispose();
						netfficeLogin = null;
					}
					// Its callbacks either re-run the login check after the user signs in, or
					// switch to local mode.
					netfficeLogin = new NetfficeWebLogin(new loginCompleted(loginCompleted), new gotoLocalMode(this.gotoLocalMode));
					if (userControl.Children.Count > 0)
						userControl.Children.RemoveRange(0, userControl.Children.Count);
					
					userControl.Children.Add(netfficeLogin);
				}
			}
		}
		
		/// <summary>
		/// Chosen from the login panel: stores local mode (1) and rebuilds through InitViews, which
		/// then shows the offline view.
		/// </summary>
		void gotoLocalMode() {
			ConfigData.SetOnOffMode(1);
			InitViews();
		}
		
		/// <summary>
		/// Ignores the result and re-runs InitViews on the dispatcher, so a new login check decides
		/// what is shown.
		/// </summary>
		void loginCompleted(Boolean result) {
			Logout reload = new Logout(InitViews);
			Dispatcher.Invoke(reload, new object[]{});
		}
		
		/// <summary>
		/// Acts only while the host reports the frame as shown. Clearing is skipped while either
		/// view is still copying, so a copy's wait cursor stays until it ends. Header commands use
		/// the cursor as a busy flag through IsWaitCursor.
		/// </summary>
		void UseWaitCursor(Boolean set)
		{
			if (isShowFrame != null) {
				if (isShowFrame()) {
					if (set) {
						System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
					} else {
						if (onlineView == null || offlineView == null || (!offlineView.isDoCopyProcess() && !onlineView.isDoCopyProcess()))
							System.Windows.Input.Mouse.OverrideCursor = null;
					}
				}
			}
		}
		
		Boolean IsWaitCursor()
		{
			return (System.Windows.Input.Mouse.OverrideCursor != null);
		}
		
		/// <summary>
		/// One button serves both login and logout. With account data it asks for confirmation, and
		/// the first button resets the header and logs out on the dispatcher. Without an account it
		/// does nothing in online mode; in local mode it switches to online mode and rebuilds,
		/// which brings up the login panel.
		/// </summary>
		void logout_Commanding(object sender, EventArgs e)
		{
			if (App.Instance.FrameEngine == null)
				return;
			
			// The menu is closed before the busy check, so a click while busy still dismisses it.
			MenuBtn.ContextMenu.IsOpen = false;
			if (IsWaitCursor())
				return;

			if (CloudUtils.accounData != null) {
				Engine engine = App.Instance.FrameEngine.ControlEngine;
				String message = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_LOGOFF_MESSAGE", ContainerType.Dialog);
				String title = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_AppName");
				Talretec.Controls.MessageBox.ButtonStyle buttonStyle = Talretec.Controls.MessageBox.ButtonStyle.TwoButton;
				Talretec.Controls.MessageBox.IconStyle iconStyle = Talretec.Controls.MessageBox.IconStyle.Question;
				String[] buttons = { App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_End"), App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_Cancel") };
				Talretec.Controls.MessageBox.Result result = Talretec.Controls.MessageBox.Show(engine, message, title, buttonStyle, iconStyle, buttons);
				if (result == Talretec.Controls.MessageBox.Result.Button1) {
					accountName.Text = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_PleaseLogin");
					accountName.Foreground = ACCOUNT_OFFLINE_COLOR;
					logoutBtn.RenderCaption = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_Login");
					Logout doLogout = new Logout(logout);
					Dispatcher.Invoke(doLogout, new object[]{});
				}
			} else {
				if (ConfigData.GetOnOffMode() == 0)
					return;
				ConfigData.SetOnOffMode(0);
				InitViews();
			}
		}
		
		/// <summary>
		/// Ends the session with the current API, drops the API, resets the online view, and
		/// re-runs the login check so the header and content follow the new session state.
		/// </summary>
		void logout() {
			CloudUtils.logout(netfficeApi);
			netfficeApi = null;
			if (onlineView != null)
				onlineView.logout();
			InitViews();
		}
		
		/// <summary>
		/// Replaces the whole content with the online view and tells it that it is now active;
		/// gotoOfflineMode below does the same for the offline view.
		/// </summary>
		void gotoOnlineMode() 
		{
			if (userControl.Children.Count > 0)
				userControl.Children.RemoveRange(0, userControl.Children.Count);
			userControl.Children.Add(onlineView);
			onlineView.FrameActivated();
		}
		
		void gotoOfflineMode() 
		{
			if (userControl.Children.Count > 0)
				userControl.Children.RemoveRange(0, userControl.Children.Count);
			userControl.Children.Add(offlineView);
			offlineView.FrameActivated();
		}
		
		/// <summary>
		/// Toggles the header menu below the button; ignored while busy.
		/// </summary>
		void MenuBtn_Commanding(object sender, EventArgs e)
		{
			if (IsWaitCursor())
				return;
			
			MenuBtn.ContextMenu.PlacementTarget = MenuBtn;
			MenuBtn.ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
			MenuBtn.ContextMenu.IsOpen = !MenuBtn.ContextMenu.IsOpen;
		}
		
		void SelectModeBtn_Commanding(object sender, EventArgs e)
		{
			if (IsWaitCursor())
				return;
			
			SelectModeBtn.ContextMenu.PlacementTarget = SelectModeBtn;
			SelectModeBtn.ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
			SelectModeBtn.ContextMenu.IsOpen = !SelectModeBtn.ContextMenu.IsOpen;
		}

		/// <summary>
		/// Ignores a request for the mode already in use; otherwise it stores online mode (0) and
		/// rebuilds the content through InitViews.
		/// </summary>
		void OnlineMode_Commanding(object sender, EventArgs e)
		{
			SelectModeBtn.ContextMenu.IsOpen = false;
			
			if (IsWaitCursor())
				return;

			if (ConfigData.GetOnOffMode() == 0)
				return;

			ConfigData.SetOnOffMode(0);
			InitViews();
			
		}
		
		void OfflineMode_Commanding(object sender, EventArgs e)
		{
			SelectModeBtn.ContextMenu.IsOpen = false;
			
			if (IsWaitCursor())
				return;

			if (ConfigData.GetOnOffMode() > 0)
				return;
			
			ConfigData.SetOnOffMode(1);
			InitViews();
		}

		/// <summary>
		/// Toggles auto-save in local mode or auto-sync in online mode, shows the confirmation
		/// popup, then applies the change to the timer and the button icon.
		/// </summary>
		void onOffBtn_Commanding(object sender, EventArgs e)
		{
			if (IsWaitCursor())
				return;

			if (ConfigData.GetOnOffMode() > 0) {
				ConfigData.SetAutoSave(!ConfigData.GetAutoSave());
			} else {
				ConfigData.SetAutoSync(!ConfigData.GetAutoSync());
			}

			showPopup();
			PropertyChanged();
		}
		
		/// <summary>
		/// Disposes the previous popup image before loading the one that matches the new state. It
		/// opens the popup and replaces any earlier close timer, so only the latest click schedules
		/// the close. For example, clicks at 0 s and 0.5 s close it at 1.5 s.
		/// </summary>
		void showPopup() {
			if (App.Instance.FrameEngine == null)
				return;
			
			if (PopupIcon.Image != null) {
				PopupIcon.Image.Dispose();
				PopupIcon.Image = null;
			}
			
			if (ConfigData.GetOnOffMode() > 0) {				
				if (ConfigData.GetAutoSave())
					PopupIcon.Image = App.Instance.FrameEngine.ControlEngine.ImageManager.GetImage("auto_save_on_popup.png", ImageCategory.Toolbar);
				else 
					PopupIcon.Image = App.Instance.FrameEngine.ControlEngine.ImageManager.GetImage("auto_save_off_popup.png", ImageCategory.Toolbar);
			} else {				
				if (ConfigData.GetAutoSync())
					PopupIcon.Image = App.Instance.FrameEngine.ControlEngine.ImageManager.GetImage("auto_upload_on_popup.png", ImageCategory.Toolbar);
				else 
					PopupIcon.Image = App.Instance.FrameEngine.ControlEngine.ImageManager.GetImage("auto_upload_off_popup.png", ImageCategory.Toolbar);
			}
			AutoModePopup.IsOpen = true;
			
			if (popupCloseTimer != null) {
				popupCloseTimer.Stop();
				popupCloseTimer.Dispose();
				popupCloseTimer = null;
			}
			popupCloseTimer = new System.Timers.Timer();
			popupCloseTimer.Interval = 1000;
			popupCloseTimer.Elapsed += new System.Timers.ElapsedEventHandler(popupCloseTimer_Elapsed);
			popupCloseTimer.Start();
		}
		
		/// <summary>
		/// The popup is a WPF element, so the close is marshalled from the timer thread to the
		/// dispatcher.
		/// </summary>
		void popupCloseTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			DoTimerElapsed closePopup = new DoTimerElapsed(doTimerElapsed);
			Dispatcher.Invoke(closePopup, new object[]{});
		}
		
		/// <summary>
		/// Closes the popup and ends the timer here, so each showPopup call closes the popup once.
		/// </summary>
		void doTimerElapsed()
		{
			AutoModePopup.IsOpen = false;
			if (popupCloseTimer != null) {
				popupCloseTimer.Stop();
				popupCloseTimer.Dispose();
				popupCloseTimer = null;
			}
		}
		
		void setting_Commanding(object sender, EventArgs e)
		{
			MenuBtn.ContextMenu.IsOpen = false;
			
			if (IsWaitCursor())
				return;

			ShowSetting();
		}
		
		void help_Commanding(object sender, EventArgs e)
		{
			MenuBtn.ContextMenu.IsOpen = false;
			
			if (IsWaitCursor())
				return;

			ShowHelp();
		}
		
		void exit_Commanding(object sender, EventArgs e)
		{
			MenuBtn.ContextMenu.IsOpen = false;
			
			if (IsWaitCursor())
				return;

			if (frameExitEvent != null)
				frameExitEvent(this, e);
		}
		
		/// <summary>
		/// Keeps a single settings dialog. If one exists and is not active, the current frame is
		/// activated. Otherwise a new dialog is created whose change event reapplies settings and
		/// whose closing clears the field, so the next call creates a fresh one.
		/// </summary>
		void ShowSetting() {
			if (App.Instance.FrameEngine == null)
				return;
			
			if (configDlg != null) {
				if (!configDlg.IsActive){
					App.Instance.FrameEngine.FrameManager.CurrentFrame.Activate();
				}
			} else {
				configDlg = new ConfigDlg(App.Instance.FrameEngine.ControlEngine);
				configDlg.configChangeEvent += delegate(object s, EventArgs e) {
					PropertyChanged();
				};
				configDlg.closing += delegate { configDlg = null; };
				configDlg.ShowDialog();
			}
		}
		
		public void ShowHelp() {
			if (App.Instance.FrameEngine == null)
				return;
			
			HelpUtil.DoHelp(App.Instance.FrameEngine.ControlEngine, null, null);
		}

		/// <summary>
		/// Same single-instance pattern as ShowSetting, applied to the info dialog.
		/// </summary>
		public void ShowInfo() {
			if (App.Instance.FrameEngine == null)
				return;
			
			if (infoDlg != null) {
				if (!infoDlg.IsActive){
					App.Instance.FrameEngine.FrameManager.CurrentFrame.Activate();
				}
			} else {
				infoDlg = new InfoDlg(App.Instance.FrameEngine.ControlEngine);
				infoDlg.closing += delegate { infoDlg = null; };
				infoDlg.ShowDialog();
			}
		}
		
		/// <summary>
		/// Shows a tray balloon for a status code sent by the views. Code 0, copy complete, is
		/// shown only when sync notifications are enabled. The other codes pick a title of upload,
		/// save, copy or the app name, and a success, failure, storage-full or network-disconnected
		/// text.
		/// </summary>
		void onShowNotiBalloonTip(int type)
		{
			if (App.Instance.FrameEngine == null)
				return;
			if (type == 0) {
				if (!ConfigData.GetSyncNotification())
					return;
			}
			notifyIcon.BalloonTipIcon = ToolTipIcon.Info;
			switch(type) {
				case 0:
					notifyIcon.BalloonTipTitle = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_Upload");
					notifyIcon.BalloonTipText = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_NOTITYPE_COPY_COMPLETE");
					break;
					
				case 1:
					notifyIcon.BalloonTipTitle = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_Upload");
					notifyIcon.BalloonTipText = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_ERROR_COPY_FAIL_FULL");
					break;
				case 6:
					notifyIcon.BalloonTipTitle = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_Save");
					notifyIcon.BalloonTipText = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_ERROR_FAIL");
					break;
				case 5:
					notifyIcon.BalloonTipTitle = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_Save");
					notifyIcon.BalloonTipText = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_ERROR_SAVE_FAIL_FULL");
					break;
				case 10:
					notifyIcon.BalloonTipTitle = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_AppName");
					notifyIcon.BalloonTipText = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_ERROR_NETWORK_DISCONNECT");
					break;
				case 9:
					notifyIcon.BalloonTipTitle = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_Upload");
					notifyIcon.BalloonTipText = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_ERROR_NETWORK_DISCONNECT");
					break;
				case 7:
					notifyIcon.BalloonTipTitle = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_Copy");
					notifyIcon.BalloonTipText = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_ERROR_FAIL");
					break;
				case 8:
					notifyIcon.BalloonTipTitle = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_Copy");
					notifyIcon.BalloonTipText = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_ERROR_SAVE_FAIL_FULL");
					break;
				case 2:
					notifyIcon.BalloonTipTitle = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_Upload");
					notifyIcon.BalloonTipText = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_ERROR_FAIL");
					break;
			}
			notifyIcon.ShowBalloonTip(1000);
		}
		
		/// <summary>
		/// Reconciles the header with the session. It rebuilds when the session is gone but the
		/// header still shows an account, or when a session exists, the network is up and the
		/// header still shows the login prompt. A missing prompt string counts as the login prompt
		/// being shown.
		/// </summary>
		void checkAccountChange()
		{
			if (App.Instance.FrameEngine == null)
				return;
			
			String pleaseLogin = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_PleaseLogin");
			Boolean loggedOutShown = (pleaseLogin == null || accountName.Text.Equals(pleaseLogin));
			
			if (CloudUtils.getSessionId() == null && !loggedOutShown) {
				InitViews();
			} else if (CloudUtils.getSessionId() != null && CloudClipboardUtils.IsNetworkAvailable() && loggedOutShown) {
				InitViews();
			}
		}

		#endregion
	}
}
