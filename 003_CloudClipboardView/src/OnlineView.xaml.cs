/*
 * A WPF control that shows what is on the system clipboard next to a list of entries kept by a
 * cloud clipboard service, and moves data between the two in both directions. Clipboard changes
 * enter through ClipboardEventProcess, which stores the data object, redraws the preview in
 * UpdateSystemClipboard and may upload through DoCopyToCloud. PasteDataUpdate reloads the list,
 * and its callback rebuilds clipCollection on the dispatcher thread, downloading thumbnails when
 * some are missing. Copying an entry down calls downloadClipboard; DownloadCompleted then builds a
 * DataObject in pasteData, and copyToSystem(bool, bool) places it on the clipboard. Service
 * callbacks return through Dispatcher.Invoke, while doCopyProcess and the wait cursor block new
 * work until an upload or request finishes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Media;
using CefSharp.Wpf;
using CefSharp;
using System.Drawing;
using System.Drawing.Imaging;

using System.Windows.Media.Imaging;
using CloudClipboardLib;
using Talretec.Controls;
using stringId = Talretec.Controls.MessageBox;
using Utility = CloudClipboard.Utility;
using DataObject = System.Windows.Forms.DataObject;
using IDataObject = System.Windows.Forms.IDataObject;
using Clipboard = System.Windows.Forms.Clipboard;
using DataFormats = System.Windows.Forms.DataFormats;
using UserControl = System.Windows.Controls.UserControl;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;
using KeyEventHandler = System.Windows.Input.KeyEventHandler;
using Cursors = System.Windows.Input.Cursors;
using Talretec.Controls.Native;

using System.Windows.Threading;

using Application = System.Windows.Application;

using Button = Talretec.Controls.Native.ButtonImpl;

namespace CloudClipboard.View{

    public partial class OnlineView : UserControl{
        /// <summary>
        /// Each delegate type matches one handler of the same signature, so service callbacks can
        /// pass their results to Dispatcher.Invoke and have the UI updated on the dispatcher
        /// thread.
        /// </summary>
        private delegate void UpdateListItem(List<CloudClipboardLib.clipboard.ClipboardData> result, bool error);
        private delegate void DeleteResultUpdate(bool fail);
        public delegate void CopyToSystem(bool sync, bool fail);
        private delegate void ThreadPasteDataUpdate();
        private delegate void ThreadWarningMassage(int type);
        private delegate void DoTimerElapsed();
        private delegate void UpdateThumb(string id, string thumbnail);
        private delegate void DoCopyToSystemBySync(string id, bool sync);

        /// <summary>
        /// Returns the handle of the window that currently has the clipboard open, or zero when
        /// none does. FrameActivated reads the clipboard and DoCopyToCloud uploads only when this
        /// returns zero.
        /// </summary>
        [DllImport("user32.dll")]
        static extern IntPtr GetOpenClipboardWindow();

        /// <summary>
        /// These events are supplied by the host. isShowFrame is asked in UseWaitCursor.
        /// ShowNotiBalloonTip is raised with the numeric codes 0, 1, 2, 7, 9 and 10 seen below.
        /// getNetworkAvailable is checked before deletes and when choosing the empty-list text.
        /// </summary>
        public event IsShowFrame isShowFrame;
        public event ShowNotiBalloonTip ShowNotiBalloonTip;
        public event GetNetworkAvailable getNetworkAvailable;

        /// <summary>
        /// Set to true in DoCopyToCloud and set back to false in SetClipboardResult. While it is
        /// true, ClipboardEventProcess and autoSyncTimer_Elapsed return at once, and
        /// UseWaitCursor(false) keeps the wait cursor on.
        /// </summary>
        private bool doCopyProcess = false;

        /// <summary>
        /// The last entry id handed over by the sync check. When the same id arrives again it is
        /// ignored, so each new synced entry is copied to the system clipboard once.
        /// </summary>
        private string syncProcessId;

        /// <summary>
        /// iconCollection feeds PreviewIcon with one icon per data format, and clipCollection feeds
        /// listView. InitList binds both collections.
        /// </summary>
        private ObservableCollection<Utility.IconItem> iconCollection = new ObservableCollection<Utility.IconItem>();
        private ObservableCollection<Utility.ClipDataItem> clipCollection = new ObservableCollection<Utility.ClipDataItem>();

        /// <summary>
        /// Holds the DataObject built from the latest successful download; copyToSystem(bool, bool)
        /// puts it on the system clipboard.
        /// </summary>
        private DataObject pasteData = null;

        /// <summary>
        /// The last clipboard object accepted by canUploadData. Incoming data that equals it is
        /// ignored, and its formats drive the preview icons and the upload. SystemTextbackup keeps
        /// its full text, before line breaks are flattened, so the text preview can be shown again
        /// later.
        /// </summary>
        private IDataObject systemiData;
        private string SystemTextbackup;

        private bool disposed = false;

        /// <summary>
        /// Called on every use rather than cached. When it returns null, the methods that talk to
        /// the service simply return.
        /// </summary>
        private getNetfficeApi getNetfficeApi;

        /// <summary>
        /// No handler can be attached to isShowFrame while the constructor runs, so this first
        /// UseWaitCursor call leaves the cursor unchanged. InitializeComponent must run before
        /// InitButtons and InitList, because both touch controls named in the XAML.
        /// </summary>
        public OnlineView(getNetfficeApi api){
            UseWaitCursor(true);
            getNetfficeApi = api;

            InitializeComponent();
            InitButtons();
            InitList();
            PropertyChanged();
        }
        /// <summary>
        /// Reads the clipboard only when no other window holds it open. It passes auto as false, so
        /// activation refreshes the preview but never uploads. It then rebinds the list and reloads
        /// the scroll style.
        /// </summary>
        public void FrameActivated(){ 
            IntPtr hWnd = GetOpenClipboardWindow();
            if (hWnd == IntPtr.Zero){
                IDataObject iData = Clipboard.GetDataObject();
                ClipboardEventProcess(false, iData);
            }
            
            InitList();
            initPreviewScrollViewer();
            UpdateButton();
        }
        /// <summary>
        /// Disposes the view; after this the fields are null and the view must not be used again.
        /// </summary>
        public void FrameClosed(){ 
            Dispose(); 
        }
        /// <summary>
        /// Runs three early-exit checks: an upload is already in progress, the data is null, or the
        /// data equals the stored systemiData. Data accepted by canUploadData becomes the new
        /// systemiData and is previewed. Other data resets the preview to its empty state without
        /// replacing systemiData.
        /// </summary>
        public void ClipboardEventProcess(bool auto, IDataObject iData){
            if(doCopyProcess)   return;

            if (iData == null || (systemiData != null && systemiData.Equals(iData))) return;
            if (CloudClipboardUtils.canUploadData(iData)){
                systemiData = iData;
                UpdateSystemClipboard();

                // Auto-upload skips data carrying the "DramezaCloudClipboard" marker, which this
                // view adds to everything it copies back from the cloud, so a downloaded entry is
                // never sent up again. It also requires auto to be true, so FrameActivated, which
                // passes false, only refreshes the preview.
                if (ConfigData.GetAutoSync() && !iData.GetDataPresent("DramezaCloudClipboard") 
                    && !iData.GetDataPresent("HANCOMSMARTINPUT") && !iData.GetDataPresent("HANCOMSPEECHINPUT") && auto)
                {
                    // When the network is down, the automatic upload is dropped and the host is
                    // told with balloon code 9.
                    if (CloudClipboardUtils.IsNetworkAvailable()){
                        DoCopyToCloud(true);
                    }else{
                        ShowNotiBalloonTip(9);
                    }
                }
            }else{
                // The data can't be uploaded, so the preview shows the empty panel with no format
                // icons and the upload button is disabled.
                iconCollection.Clear();
                PreviewLayout.Background = MainFrame.PREVIEW_IMAGE_BG;
                SystemItemLayout.Visibility = Visibility.Hidden;
                PreviewImageLayout.Visibility = Visibility.Hidden;
                PreviewTextLayout.Visibility = Visibility.Hidden;
                PreviewEmpty.Visibility = Visibility.Visible;

                // An object that has formats, just none that can be uploaded, gets the
                // not-supported text. An object with no formats at all gets the plain empty text.
                if (iData != null && iData.GetFormats().Length > 0)
                    PreviewEmptyText.Caption = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_NOT_SURPORT_TEXT");
                else
                    PreviewEmptyText.Caption = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_PREVIEW_EMPTY");

                uploadBtn.IsEnabled = false;
            }
        }
        /// <summary>
        /// UpdateSystemClipboard skips its work while the main window is minimized or hidden, so
        /// calling it on a window state change redraws the preview once the window is visible
        /// again.
        /// </summary>
        public void StateChanged(){
            UpdateSystemClipboard();
        }
        /// <summary>
        /// Reloads the cloud list under the wait cursor, and does nothing when no API object is
        /// available.
        /// </summary>
        public void updataList() {
            if (getNetfficeApi() != null)
            {
                UseWaitCursor(true);
                PasteDataUpdate();
            }
        }

        /// <summary>
        /// The cursor is released first, then set again only if a reload starts. When offline, the
        /// list is emptied and hidden behind the disconnect text and balloon code 10 is raised. In
        /// both cases the buttons and preview are refreshed afterwards.
        /// </summary>
        public void updateNetworkState(bool networkAvailable){
            UseWaitCursor(false);
            if (networkAvailable){
                networkErrorText.Visibility = Visibility.Collapsed;
                listView.Visibility = Visibility.Visible;
                if (getNetfficeApi() != null)
                {
                    UseWaitCursor(true);
                    PasteDataUpdate();
                }
            }else{
                networkErrorText.Caption = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_ERROR_NETWORK_DISCONNECT");
                networkErrorText.Visibility = Visibility.Visible;
                clipCollection.Clear();
                listView.Visibility = Visibility.Collapsed;

                ShowNotiBalloonTip(10);
            }
            
            UpdateButton();
            UpdateSystemClipboard();
        }

        /// <summary>
        /// Each tick needs auto-sync on, an account, an API object and the network; it also skips
        /// while an upload is running. The request itself goes through Dispatcher.Invoke so that
        /// doTimerElapsed runs on the dispatcher thread.
        /// </summary>
        public void autoSyncTimer_Elapsed(){
            if(doCopyProcess)   return;
            if (ConfigData.GetAutoSync() && CloudUtils.accounData != null && getNetfficeApi() != null){
                if (CloudClipboardUtils.IsNetworkAvailable()){
                    DoTimerElapsed DTE = new DoTimerElapsed(doTimerElapsed);
                    Dispatcher.Invoke(DTE);
                }
            }
        }
        /// <summary>
        /// Asks the service for the id of the current sync entry; the answer arrives in
        /// syncUpdateCallBack.
        /// </summary>
        void doTimerElapsed()
        {
            if(getNetfficeApi() == null)    return;
            getNetfficeApi().getSyncClipboardDataId(syncUpdateCallBack);
        }
        /// <summary>
        /// A non-null id names an entry to copy down, unless it matches syncProcessId. For example,
        /// the ids "a", "a", "b" cause two downloads, one for "a" and one for "b". A null id with
        /// update set to true only reloads the list.
        /// </summary>
        void syncUpdateCallBack(string id, bool update)
        {

            if (id != null)
            {
                if (syncProcessId != null && syncProcessId.Equals(id))   return;
                syncProcessId = id;


                // sync is true on this path. DownloadCompleted therefore skips
                // clipboardPasteUpdate, and copyToSystem(bool, bool) reports a failure with a
                // balloon instead of a message box.
                DoCopyToSystemBySync DCTSBS = new DoCopyToSystemBySync(copyToSystem);
                Dispatcher.Invoke(DCTSBS, syncProcessId, true);
            }
            else if (update)
            {
                PasteDataUpdate();
            }   
        }

        /// <summary>
        /// Lets the host tell whether an upload started by DoCopyToCloud is still waiting for
        /// SetClipboardResult.
        /// </summary>
        public bool isDoCopyProcess()
        {
            return doCopyProcess;
        }

        /// <summary>
        /// Empties the list and disables the buttons that need items. Any exception while doing so
        /// is swallowed.
        /// </summary>
        public void logout(){
            try{
                clipCollection.Clear();
                UpdateButton();
            }catch{
            }
        }
        /// <summary>
        /// With auto-sync on, the manual system-clipboard panel is collapsed. Collapsed also frees
        /// its layout space, while InitButtons uses Hidden, which keeps the space.
        /// </summary>
        public void PropertyChanged(){
            if (ConfigData.GetAutoSync())
                SystemLayout.Visibility = Visibility.Collapsed;
            else
                SystemLayout.Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Sets captions and tooltips from the string manager. The keyboard shortcuts are
        /// RoutedCommands bound to the same handlers as the buttons, so each handler checks
        /// IsEnabled itself. The Delete key has no binding here; listView_KeyDown handles it.
        /// </summary>
        private void InitButtons(){
            // init btns
            uploadBtn.Caption         = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_Upload");
            uploadBtn.ToolTip         = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_Upload") + " <Ctrl+U>";
            pasteBtn.Caption           = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_Copy");
            pasteBtn.ToolTip           = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_Copy") + " <Ctrl+C>";
            updateBtn.Caption         = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_Refrash");
            updateBtn.ToolTip         = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_Refrash") + " <F5>";

            //Upload
            uploadBtn.Commanding += uploadBtn_Commanding;
            // Ctrl+U runs uploadBtn_Commanding, which does nothing while auto-sync is on.
            RoutedCommand accel_uploadBtn = new RoutedCommand();
            accel_uploadBtn.InputGestures.Add(new KeyGesture(Key.U, ModifierKeys.Control));
            CommandBindings.Add(new CommandBinding(accel_uploadBtn, uploadBtn_Commanding));
            //Copy
            pasteBtn.Commanding += pasteBtn_Commanding;
            // Ctrl+C is bound on this control, so inside it the shortcut copies the selected cloud
            // entry through pasteBtn_Commanding.
            RoutedCommand accel_pasteBtn = new RoutedCommand();
            accel_pasteBtn.InputGestures.Add(new KeyGesture(Key.C, ModifierKeys.Control));
            CommandBindings.Add(new CommandBinding(accel_pasteBtn, pasteBtn_Commanding));
            //Delete
            deleteBtn.Caption =      App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_Delete");
            deleteBtn.ToolTip =      App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_Delete") + " <Delete>";
            deleteBtn.Commanding += delete_Commanding;
            delete.RenderCaption =  App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_Delete");
            deleteAll.RenderCaption = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_Delete_All");
            delete.Commanding += delete_Commanding;
            deleteAll.Commanding += deleteAll_Commanding;
            //Update
            updateBtn.Commanding += updateBtn_Commanding;
            RoutedCommand accel_updateBtn = new RoutedCommand();
            // F5 takes no modifier and reloads the list through updateBtn_Commanding.
            accel_updateBtn.InputGestures.Add(new KeyGesture(Key.F5));
            CommandBindings.Add(new CommandBinding(accel_updateBtn, updateBtn_Commanding));
            
            UpdateButton();
            
            //init PreViewWindow
            if (ConfigData.GetAutoSync())
                SystemLayout.Visibility = Visibility.Hidden;
            else
                SystemLayout.Visibility = Visibility.Visible;
            // Starts in the empty-preview state with upload disabled; UpdateSystemClipboard fills
            // it in once clipboard data arrives.
            PreviewLayout.Background = MainFrame.PREVIEW_IMAGE_BG;
            SystemItemLayout.Visibility = Visibility.Hidden;
            PreviewImageLayout.Visibility = Visibility.Hidden;
            PreviewTextLayout.Visibility = Visibility.Hidden;
            PreviewEmpty.Visibility = Visibility.Visible;
            PreviewEmptyText.Caption = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_PREVIEW_EMPTY");
            uploadBtn.IsEnabled = false;

            // Clicking the system item clears the list selection and previews the stored system
            // data. The image is checked first, so data holding both an image and text previews as
            // the image. With neither, the empty panel returns and upload is turned off.
            SystemItemLayout.Click += delegate (object s, RoutedEventArgs e)
            {
                listView.SelectedItems.Clear();
                iconCollection.Clear();
                uploadBtn.IsEnabled = true;
                if (SystemItemLayout.Image != null){
                    PreviewImage.Source = SystemItemLayout.Image;
                    PreviewLayout.Background = MainFrame.PREVIEW_IMAGE_BG;
                    PreviewImageLayout.Visibility = Visibility.Visible;
                    PreviewTextLayout.Visibility = Visibility.Hidden;
                    PreviewEmpty.Visibility = Visibility.Hidden;
                    Utility.setTypeIcon(iconCollection, new List<string>(systemiData.GetFormats()));
                }
                else if (SystemTextbackup != null){
                    PreviewText.Text = SystemTextbackup;
                    PreviewLayout.Background = MainFrame.PREVIEW_TEXT_BG;
                    PreviewImageLayout.Visibility = Visibility.Hidden;
                    PreviewTextLayout.Visibility = Visibility.Visible;
                    PreviewEmpty.Visibility = Visibility.Hidden;
                    Utility.setTypeIcon(iconCollection, new List<string>(systemiData.GetFormats()));
                }else{
                    PreviewLayout.Background = MainFrame.PREVIEW_IMAGE_BG;
                    PreviewImageLayout.Visibility = Visibility.Hidden;
                    PreviewTextLayout.Visibility = Visibility.Hidden;
                    PreviewEmpty.Visibility = Visibility.Visible;
                    uploadBtn.IsEnabled = false;
                }
            };
        }
        /// <summary>
        /// Loaded again on each activation; it replaces the resources of the text preview's scroll
        /// area with the scroll-viewer style dictionary.
        /// </summary>
        private void initPreviewScrollViewer()
        {
            // init PreViewWindow Scroll Layout
            ResourceDictionary scrollResourceList = new ResourceDictionary();
            scrollResourceList.Source = new System.Uri("/CloudClipboard;component/View/resource/ScrollViewerResource.xaml", UriKind.RelativeOrAbsolute);
            PreviewTextLayout.Resources = scrollResourceList;
        }
        /// <summary>
        /// Called from the constructor and from every FrameActivated. It binds the list and icon
        /// collections and loads the list style.
        /// </summary>
        private void InitList(){
            // init listView
            ResourceDictionary resourceList = new ResourceDictionary();
            resourceList.Source = new System.Uri("/CloudClipboard;component/View/resource/ListViewResource.xaml", UriKind.RelativeOrAbsolute);
            listView.ItemsSource = this.clipCollection;
            // Removing each handler before adding it keeps exactly one subscription, however many
            // times InitList runs.
            listView.SelectionChanged -= listView_SelectionChanged;
            listView.SelectionChanged += new SelectionChangedEventHandler(listView_SelectionChanged);
            listView.KeyDown -= listView_KeyDown;
            listView.KeyDown += new KeyEventHandler(listView_KeyDown);
            listView.Resources = resourceList;

            // Only the image Source is kept. The library image wrapper is disposed right after,
            // and a missing icon leaves PreviewEmptyImage unchanged.
            Talretec.Controls.Image previewEmptyIcon = App.Instance.FrameEngine.ControlEngine.ImageManager.GetImage("ic_info.png", Talretec.Controls.Manager.ImageCategory.Normal);
            if (previewEmptyIcon != null){
                PreviewEmptyImage.Source = previewEmptyIcon.Source;
                previewEmptyIcon.Dispose();
                previewEmptyIcon = null;
            }

            PreviewEmptyText.Caption = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_PREVIEW_EMPTY");
            PreviewIcon.ItemsSource = this.iconCollection;
            iconCollection.Clear();
        }
        /// <summary>
        /// Dispose(true) is the only call shown, so both the control cleanup and the field clearing
        /// always run.
        /// </summary>
        public void Dispose(){
            Dispose(true);
        }
        /// <summary>
        /// The disposed flag turns any repeat call into a no-op. Callers must not use the view
        /// afterwards, because most methods dereference these fields without null checks.
        /// </summary>
        private void Dispose(bool disposing){
            if (disposed)
                return;
            if (disposing){
                if(this.iconCollection != null){
                    this.iconCollection.Clear();
                    this.iconCollection = null;
                }
                if (this.clipCollection != null){
                    this.clipCollection.Clear();
                    this.clipCollection = null;
                }
                if(PreviewEmptyText != null){
                    PreviewEmptyText.Dispose();
                    PreviewEmptyText = null;
                }
                if (SystemItemLayout != null){
                    SystemItemLayout.Dispose();
                    SystemItemLayout = null;
                }
                if (uploadBtn != null){
                    uploadBtn.Dispose();
                    uploadBtn = null;
                }
                if (networkErrorText != null){
                    networkErrorText.Dispose();
                    networkErrorText = null;
                }if (pasteBtn != null){
                    pasteBtn.Dispose();
                    pasteBtn = null;
                }if (delete != null){
                    delete.Dispose();
                    delete = null;
                }if (deleteAll != null){
                    deleteAll.Dispose();
                    deleteAll = null;
                }
                if (deleteBtn != null){
                    deleteBtn.Dispose();
                    deleteBtn = null;
                }
                if (updateBtn != null){
                    updateBtn.Dispose();
                    updateBtn = null;
                }
            }

            // Setting the events to null drops every host handler, so no host callbacks are raised
            // after disposal.
            this.Resources = null;
            
            this.syncProcessId = null;
            this.getNetworkAvailable = null;
            this.pasteData = null;
            this.isShowFrame = null;
            this.ShowNotiBalloonTip = null;
            this.getNetfficeApi = null;
            this.systemiData = null;
            this.SystemTextbackup = null;
            this.PreviewLayout = null;
            this.PreviewIcon = null;
            this.PreviewImageLayout = null;
            this.PreviewImage = null;
            this.PreviewTextLayout = null;
            this.PreviewText = null;
            this.PreviewEmpty = null;
            this.SystemLayout = null;
            this.listView = null;
            this.PreviewEmptyImage = null;

            this.disposed = true;
        }
        /// <summary>
        /// Every button is turned off first and then enabled again from the current state. For
        /// example, with three items listed and two selected, delete and delete-all are enabled but
        /// copy stays off, because copy needs exactly one selected item. Without an account or
        /// network, only the initial all-off state remains.
        /// </summary>
        private void UpdateButton(){
            deleteBtn.IsEnabled               = false;
            deleteBtn.IsContentEnabled        = false;
            deleteBtn.IsExpanderEnabled       = false;
            delete.IsEnabled                = false;
            deleteAll.IsEnabled             = false;
            pasteBtn.IsEnabled                = false;
            updateBtn.IsEnabled               = false;
            if (CloudUtils.accounData != null && CloudClipboardUtils.IsNetworkAvailable()){
                updateBtn.IsEnabled = true;

                if (listView.Items != null && listView.Items.Count > 0){
                    deleteBtn.IsExpanderEnabled = true;
                    deleteAll.IsEnabled = true;
                }
                if (listView.SelectedItems != null && listView.SelectedItems.Count > 0){
                    deleteBtn.IsEnabled             = true;
                    deleteBtn.IsContentEnabled      = true;
                    deleteBtn.IsExpanderEnabled     = true;
                    delete.IsEnabled              = true;
                    deleteAll.IsEnabled           = true;
                    if (listView.SelectedItems.Count == 1){
                        pasteBtn.IsEnabled            = true;
                    }
                }  
            }
        }
        /// <summary>
        /// Skipped when there is no data or the main window is minimized or hidden. Upload is
        /// allowed only with an API object, network and account. Text and image are handled
        /// separately: when both exist, the image runs last, so the preview shows the image while
        /// the system item holds both.
        /// </summary>
        private void UpdateSystemClipboard(){
            if (systemiData == null) return;
            if (Application.Current.MainWindow.WindowState == WindowState.Minimized || !Application.Current.MainWindow.IsVisible) return;
            String[] formats = systemiData.GetFormats();
            Bitmap sb = CloudClipboardUtils.getSystemClipDataImage(systemiData);
            String stext = CloudClipboardUtils.getSystemClipDataText(systemiData);
            if (getNetfficeApi() != null && CloudClipboardUtils.IsNetworkAvailable() && CloudUtils.accounData != null) uploadBtn.IsEnabled = true; else uploadBtn.IsEnabled = false;
            if (stext != null || sb != null){
                SystemItemLayout.Visibility = Visibility.Visible;
                PreviewEmpty.Visibility = Visibility.Hidden;
                if (stext != null){
                    SystemTextbackup = stext;                    
                    // The list label must fit on one line, so line breaks become spaces. For
                    // example, "a\r\nb" becomes "a b", because the full newline is replaced before
                    // the single characters.
                    SystemItemLayout.Text = SystemTextbackup.Replace(System.Environment.NewLine.ToString(), " ")
                                                            .Replace('\n', ' ')
                                                            .Replace('\r', ' ');
                    PreviewText.Text = stext;
                    PreviewLayout.Background = MainFrame.PREVIEW_TEXT_BG;
                    PreviewTextLayout.Visibility = Visibility.Visible;
                    PreviewImageLayout.Visibility = Visibility.Hidden;
                } else {
                    SystemTextbackup = null;
                    SystemItemLayout.Text = null;
                    PreviewText.Text = null;
                }
                if (sb != null){
                    // The thumbnail replaces the full bitmap, and the original is disposed right
                    // away; the thumbnail is disposed once it is saved to the stream.
                    Bitmap sbThumb = CloudClipboardUtils.makeThumnail(sb);
                    sb.Dispose();
                    sb = sbThumb;
                    // The stream is rewound because BitmapImage reads from its current position.
                    // OnLoad decodes the whole image during EndInit, so the bitmap no longer
                    // depends on the stream afterwards.
                    MemoryStream bitmapStream = new MemoryStream();
                    sbThumb.Save(bitmapStream,ImageFormat.Png);
                    sbThumb.Dispose();
                    bitmapStream.Position = 0;
                    BitmapImage bmp = new BitmapImage();
                    bmp.BeginInit();
                    bmp.StreamSource = bitmapStream;
                    bmp.CacheOption = BitmapCacheOption.OnLoad;
                    bmp.EndInit();
                    SystemItemLayout.Image = bmp;
                    PreviewImage.Source = bmp;
                    PreviewLayout.Background = MainFrame.PREVIEW_IMAGE_BG;
                    PreviewImageLayout.Visibility = Visibility.Visible;
                    PreviewTextLayout.Visibility = Visibility.Hidden;
                }
                else{
                    SystemItemLayout.Image = null;
                    PreviewImage.Source = null;
                }
                // Clearing the list selection makes the preview refer to the system item rather
                // than a cloud entry.
                Utility.setTypeIcon(iconCollection, new List<string>(formats));
                listView.SelectedItems.Clear();
            }else{
                iconCollection.Clear();
                PreviewLayout.Background = MainFrame.PREVIEW_IMAGE_BG;

                SystemItemLayout.Visibility = Visibility.Hidden;
                PreviewImageLayout.Visibility = Visibility.Hidden;
                PreviewTextLayout.Visibility = Visibility.Hidden;
                PreviewEmpty.Visibility = Visibility.Visible;
                PreviewEmptyText.Caption = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_PREVIEW_EMPTY");
                uploadBtn.IsEnabled = false;
            }
        }
        /// <summary>
        /// Acts only while the host reports the frame shown. Mouse.OverrideCursor applies across
        /// the whole application, and it is not cleared during an upload; the first
        /// UseWaitCursor(false) after doCopyProcess is reset does that.
        /// </summary>
        private void UseWaitCursor(bool set){
            if (isShowFrame != null){
                if (isShowFrame()){
                    if (set){
                        Mouse.OverrideCursor = Cursors.Wait;
                    }else{
                        if (!doCopyProcess){
                            Mouse.OverrideCursor = null;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The override cursor also serves as the busy flag, so command handlers ignore input while
        /// a request is pending. When the frame is hidden, the cursor is never set and this guard
        /// does not block.
        /// </summary>
        private bool IsWaitCursor(){
            return Mouse.OverrideCursor != null;
        }
        /// <summary>
        /// Ignored under auto-sync, because uploads then happen on clipboard change. sync is false
        /// here, so failures appear as message boxes.
        /// </summary>
        private void uploadBtn_Commanding(object sender, EventArgs e){
            if (!uploadBtn.IsEnabled || ConfigData.GetAutoSync()) return;
            if (IsWaitCursor()) return;
            listView.Focus();
            DoCopyToCloud(false);
        }
        /// <summary>
        /// Copies the single selected cloud entry down to the system clipboard.
        /// </summary>
        private void pasteBtn_Commanding(object sender, EventArgs e){
            if (!pasteBtn.IsEnabled) return;
            if (IsWaitCursor()) return;
            listView.Focus();
            DoCopyToSystem(false);
        }
        /// <summary>
        /// These delete handlers do not check IsEnabled. DoDelete answers an empty selection with a
        /// warning, and DoDeleteAll asks for confirmation before acting.
        /// </summary>
        private void delete_Commanding(object sender, EventArgs e){
            if (IsWaitCursor()) return;
            listView.Focus();
            DoDelete();
        }
        private void deleteAll_Commanding(object sender, EventArgs e){
            if (IsWaitCursor()) return;
            listView.Focus();
            DoDeleteAll();
        }
        private void updateBtn_Commanding(object sender, EventArgs e){
            if (!updateBtn.IsEnabled) return;
            if (IsWaitCursor()) return;
            listView.Focus();
            UseWaitCursor(true);
            PasteDataUpdate();
        }
        /// <summary>
        /// Returns when offline or after disposal, when listView is null. With one item selected,
        /// it previews that item's thumbnail, or else its description. The item is looked up by
        /// SelectedIndex in clipCollection, which matches because the list shows that collection
        /// directly. With several items selected, the preview stays as it was.
        /// </summary>
        private void listView_SelectionChanged(object sender, EventArgs e){
            if (!CloudClipboardUtils.IsNetworkAvailable() || listView == null) return;
            if (listView.SelectedItems != null && listView.SelectedItems.Count == 1){
                Utility.ClipDataItem data = clipCollection[listView.SelectedIndex];
                PreviewEmpty.Visibility = Visibility.Hidden;
                if (data.Thumbnailpath != null){
                    PreviewImage.Source = data.thumb;
                    PreviewLayout.Background = MainFrame.PREVIEW_IMAGE_BG;
                    PreviewTextLayout.Visibility = Visibility.Hidden;
                    PreviewImageLayout.Visibility = Visibility.Visible;
                }else if (data.description != null){
                    PreviewText.Text = data.description;
                    PreviewLayout.Background = MainFrame.PREVIEW_TEXT_BG;
                    PreviewTextLayout.Visibility = Visibility.Visible;
                    PreviewImageLayout.Visibility = Visibility.Hidden;
                }
                Utility.setTypeIcon(iconCollection, data.types);
            }else if (listView.SelectedItems == null || listView.SelectedItems.Count == 0){
                // With nothing selected, the preview falls back to the system item in the same way
                // as the SystemItemLayout click handler.
                uploadBtn.IsEnabled = true;
                if (SystemItemLayout.Image != null){
                    PreviewImage.Source = SystemItemLayout.Image;
                    PreviewLayout.Background = MainFrame.PREVIEW_IMAGE_BG;
                    PreviewImageLayout.Visibility = Visibility.Visible;
                    PreviewEmpty.Visibility = Visibility.Hidden;
                    PreviewTextLayout.Visibility = Visibility.Hidden;
                    Utility.setTypeIcon(iconCollection, new List<string>(systemiData.GetFormats()));
                }
                else if (SystemTextbackup != null) {
                    PreviewText.Text = SystemTextbackup;
                    PreviewLayout.Background = MainFrame.PREVIEW_TEXT_BG;
                    PreviewImageLayout.Visibility = Visibility.Hidden;
                    PreviewEmpty.Visibility = Visibility.Hidden;
                    PreviewTextLayout.Visibility = Visibility.Visible;
                    Utility.setTypeIcon(iconCollection, new List<string>(systemiData.GetFormats()));
                }else{
                    iconCollection.Clear();
                    PreviewLayout.Background = MainFrame.PREVIEW_IMAGE_BG;
                    PreviewImageLayout.Visibility = Visibility.Hidden;
                    PreviewTextLayout.Visibility = Visibility.Hidden;
                    PreviewEmpty.Visibility = Visibility.Visible;
                    PreviewEmptyText.Caption = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_PREVIEW_EMPTY");
                    uploadBtn.IsEnabled = false;
                }
            }
            UpdateButton();
        }
        /// <summary>
        /// The Delete key asks for confirmation through DoDelete unless a request is pending;
        /// Handled stops the key from travelling further.
        /// </summary>
        private void listView_KeyDown(object sender, KeyEventArgs e){
            if (IsWaitCursor()) return;
            if (e.Key == Key.Delete){
                DoDelete();
                e.Handled = true;
            }
        }
        /// <summary>
        /// Gives focus to the item under the pointer.
        /// </summary>
        private void listView_ItemMouseHover(object sender, ListViewItemMouseHoverEventArgs e){
            e.Item.Focused = true;
        }
        /// <summary>
        /// Sends the ids of all selected items in one delete request, and deleteCallBack receives
        /// the outcome.
        /// </summary>
        private void DeleteItem(){
            if(getNetfficeApi() == null)    return;
            if (listView.SelectedItems != null && listView.SelectedItems.Count > 0){
                List<String> idList = new List<String>();
                foreach (Utility.ClipDataItem item in listView.SelectedItems){
                    idList.Add(item.Id);
                }
                getNetfficeApi().clipboardDelete(idList, deleteCallBack);
            }
        }
        /// <summary>
        /// Moves the delete outcome onto the dispatcher thread. deleteResultUpdate then reloads the
        /// list in every case, and warns only on failure.
        /// </summary>
        private void deleteCallBack(bool fail){
            DeleteResultUpdate resultHandler = new DeleteResultUpdate(deleteResultUpdate);
            this.Dispatcher.Invoke(resultHandler, fail);
        }
        private void deleteResultUpdate(bool fail){
            PasteDataUpdate();
            if (fail){
                ShowWarningMassage(2);
            }
        }
        /// <summary>
        /// Only type 1 gets its own text, the size-limit message; every other type, such as 2 or 7,
        /// shows the generic failure text in a warning box.
        /// </summary>
        private void ShowWarningMassage(int type){
            String message = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_ERROR_FAIL");
            switch (type){
                case 1:{
                    message = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_ERROR_COPY_FAIL_FULL");
                    break;
                }
            }
            stringId.Show(App.Instance.FrameEngine.ControlEngine, message, App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_AppName"),
                                        Talretec.Controls.MessageBox.ButtonStyle.OK, Talretec.Controls.MessageBox.IconStyle.Warning);
        }
        /// <summary>
        /// The list arrives from the service callback and is handed to updateListItem on the
        /// dispatcher thread.
        /// </summary>
        private void UpdateCompleted(List<CloudClipboardLib.clipboard.ClipboardData> data, bool result){
            UpdateListItem ulI = new UpdateListItem(updateListItem);
            this.Dispatcher.Invoke(ulI, data, result);
        }
        /// <summary>
        /// Rebuilds the list from scratch and releases the wait cursor. A thumbnail path is kept
        /// only if its file exists. If any item has a thumbnail id without a local file, a single
        /// download pass starts after the loop.
        /// </summary>
        private void updateListItem(List<CloudClipboardLib.clipboard.ClipboardData> result, bool error){
            UseWaitCursor(false);
            clipCollection.Clear();
            bool thumbnailEmpty = false;
            if (result != null){
                foreach (CloudClipboardLib.clipboard.ClipboardData item in result){
                    Utility.ClipDataItem cDI = new Utility.ClipDataItem(item);
                    cDI.types = new List<string>(item.type);
                    if (item.thumbnailId != null){
                        cDI.ThumbnailId = item.thumbnailId;
                        if (item.thumbnailpath != null && File.Exists(item.thumbnailpath)){
                            cDI.Thumbnailpath = item.thumbnailpath;
                        }else{
                            thumbnailEmpty = true;
                        }
                    }
                    clipCollection.Add(cDI);
                }
            }
            if (clipCollection.Count > 0){
                networkErrorText.Visibility = Visibility.Collapsed;
                listView.Visibility = Visibility.Visible;
            }else{
                // Empty list with network: error true shows the list-empty text and error false
                // shows the failure text. Without network, the disconnect text appears instead.
                if (getNetworkAvailable != null && getNetworkAvailable()){
                    if (error)
                        networkErrorText.Caption = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_CLOUD_LIST_EMPTY");
                    else
                        networkErrorText.Caption = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_ERROR_FAIL");
                }else{
                    networkErrorText.Caption = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_ERROR_NETWORK_DISCONNECT");
                }
                networkErrorText.Visibility = Visibility.Visible;
                listView.Visibility = Visibility.Collapsed;
            }
            UpdateButton();
            if (thumbnailEmpty)
                DoDownloadThumbnail();
        }
        /// <summary>
        /// Requests the entry list from the service. UpdateCompleted receives it, and the wait
        /// cursor is released there.
        /// </summary>
        private void PasteDataUpdate(){
            if (getNetfficeApi() == null)   return;
            getNetfficeApi().clipboardUpdate(UpdateCompleted);
        }
        /// <summary>
        /// Both messages put the selection count into a format string, for example 3 in "delete 3
        /// items". After OK, the delete starts only when the host reports the network up; otherwise
        /// nothing happens.
        /// </summary>
        private void DoDelete(){
            if (listView.SelectedItems == null || listView.SelectedItems.Count == 0){
                String message = string.Format(App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_DELTE_MESSAGE_ERROR", Talretec.Controls.ContainerType.MessageBox),
                                                (listView.SelectedItems.Count));
                stringId.Show(App.Instance.FrameEngine.ControlEngine, message, App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_AppName"),
                                    stringId.ButtonStyle.OK, stringId.IconStyle.Warning);
            }else{
                String message = string.Format(App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_DELTE_MESSAGE", Talretec.Controls.ContainerType.MessageBox),
                                                (listView.SelectedItems.Count));
                stringId.Result result = stringId.Show(App.Instance.FrameEngine.ControlEngine, message, App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_AppName"),
                                                    stringId.ButtonStyle.OKCancel, stringId.IconStyle.Question);
                if (result == stringId.Result.ButtonOK){
                    if (getNetworkAvailable != null && getNetworkAvailable()){
                        UseWaitCursor(true);
                        DeleteItem();
                    }
                }
            }
        }
        /// <summary>
        /// Deletes every cloud entry after confirmation. The result goes through the same
        /// deleteCallBack as a single delete.
        /// </summary>
        private void DoDeleteAll(){
            stringId.Result result = stringId.Show(App.Instance.FrameEngine.ControlEngine, App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_DELTE_ALL_MESSAGE", Talretec.Controls.ContainerType.MessageBox),
                                              App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_AppName"), Talretec.Controls.MessageBox.ButtonStyle.OKCancel, Talretec.Controls.MessageBox.IconStyle.Question);
            if (result == stringId.Result.ButtonOK){
                if (getNetworkAvailable != null && getNetworkAvailable()){
                    UseWaitCursor(true);
                    getNetfficeApi().clipboardDeleteAll(deleteCallBack);
                }
            }
        }
        /// <summary>
        /// Works only with exactly one item selected and passes its id on to the download.
        /// </summary>
        private void DoCopyToSystem(bool sync){
            if (listView.SelectedItem == null || listView.SelectedItems.Count > 1) return;
            String id = ((Utility.ClipDataItem)listView.SelectedItems[0]).Id;
            copyToSystem(id, sync);
        }
        /// <summary>
        /// Starts the download of one entry under the wait cursor, and DownloadCompleted receives
        /// the result. sync travels along to decide how the result is reported.
        /// </summary>
        private void copyToSystem(string id, bool sync){
            if (getNetfficeApi() == null)   return;

            UseWaitCursor(true);
            getNetfficeApi().downloadClipboard(id, null, DownloadCompleted, sync);
        }
        /// <summary>
        /// Works only when no window holds the clipboard open. doCopyProcess and the wait cursor
        /// stay set until SetClipboardResult. Metafile data is sent as a bitmap made from
        /// SystemItemLayout.Image, which UpdateSystemClipboard filled with the thumbnail.
        /// </summary>
        private void DoCopyToCloud(bool sync){
            if (getNetfficeApi() == null)   return;
            IntPtr hWnd = GetOpenClipboardWindow();
            if (hWnd == IntPtr.Zero){
                doCopyProcess = true;
                UseWaitCursor(true);
                Bitmap sb = null;
                String sh = null;
                if (systemiData.GetDataPresent(DataFormats.MetafilePict))
                    sb = Utility.BitmapSourceToBitmap(SystemItemLayout.Image as BitmapImage);
                if (systemiData.GetDataPresent(DataFormats.Html))
                    sh = CloudClipboardUtils.getHtmlData();
                CloudClipboardUtils.setClipboardData(getNetfficeApi(), systemiData, SetClipboardResult, sync, sb, sh);
            }
        }

        /// <summary>
        /// State 0 means the file was fetched, while states 1 and 2 report failure through
        /// copyToSystem(bool, bool); any other state does nothing. If the local file is missing,
        /// nothing further happens for this download. Zip files are unpacked asynchronously and
        /// finish in unzipDataResult.
        /// </summary>
        private void DownloadCompleted(CloudClipboardLib.clipboard.ClipboardData result, int state, bool sync){
            switch (state){
                case 0:{
                    if(getNetfficeApi() == null)   return;
                    // Manual copies report the paste to the service, and PasteUpdateResult reloads
                    // the list when that call succeeds.
                    if (!sync)
                        getNetfficeApi().clipboardPasteUpdate(result.id, PasteUpdateResult);
                    if (File.Exists(result.localpath)){
                        if (Path.GetExtension(result.localpath).Equals(".zip")){
                            CloudClipboardUtils.UnZipData(sync, result, ConfigData.GetAutoSave(), unzipDataResult);
                        }else{
                            pasteData = new DataObject();
                            // The first listed type decides the format. Plain text is stored as a
                            // UTF-8 string, and HTML as a stream of its UTF-8 bytes.
                            if (result.type[0].Equals("text/plain")){
                                String stext = File.ReadAllText(result.localpath, Encoding.UTF8);
                                pasteData.SetData(DataFormats.StringFormat, stext);
                            }
                            else if (result.type[0].Equals("text/html")){
                                String hfrag = File.ReadAllText(result.localpath, Encoding.UTF8);
                                MemoryStream htmlStream = new MemoryStream(Encoding.UTF8.GetBytes(hfrag));
                                pasteData.SetData(DataFormats.Html, htmlStream);
                            }
                            else if (result.type[0].Equals("CF_BITMAP")){
                                // The loaded image is copied into a new Bitmap, so the file can be
                                // released when the using block disposes the original.
                                using (System.Drawing.Image image = System.Drawing.Image.FromFile(result.localpath))
                                    pasteData.SetData(DataFormats.Bitmap, new Bitmap(image));
                            } else if (Path.GetExtension(result.localpath).Equals(".mem")){
                                // The whole file is read into memory and stored under the type
                                // name, so the data no longer depends on the open file.
                                using (FileStream fstream = new FileStream(result.localpath, FileMode.Open, FileAccess.Read)){
                                    MemoryStream ms = new MemoryStream();
                                    byte[] buff = new byte[fstream.Length];
                                    fstream.Read(buff, 0, (int)fstream.Length);
                                    ms.Write(buff, 0, (int)fstream.Length);

                                    pasteData.SetData(result.type[0], ms);
                                    fstream.Close();
                                }
                            }else{
                                // For any other type, the local file path itself is stored under
                                // the type name.
                                pasteData.SetData(result.type[0], result.localpath);
                            }

                            // The marker makes ClipboardEventProcess skip re-uploading this data;
                            // the copy to the clipboard then runs on the dispatcher thread.
                            pasteData.SetData("DramezaCloudClipboard", null);
                            CopyToSystem CTS = new CopyToSystem(copyToSystem);
                            Dispatcher.Invoke(CTS, sync, false);
                        }
                    }
                    break;
                }
                case 1:
                case 2:{
                    CopyToSystem CTS = new CopyToSystem(copyToSystem);
                    Dispatcher.Invoke(CTS, sync, true);
                    break;
                }
            }
        }

        /// <summary>
        /// A successful paste report reloads the list; a failed one leaves the list as it is.
        /// </summary>
        private void PasteUpdateResult(bool result){
            if (result){
                PasteDataUpdate();
            }
        }

        /// <summary>
        /// A null unzip result counts as a failure. Otherwise the result gets the same marker as a
        /// directly built download.
        /// </summary>
        private void unzipDataResult(bool sync, DataObject result){
            pasteData = result;
            if (pasteData != null){
                pasteData.SetData("DramezaCloudClipboard", null);
            }
            CopyToSystem CTS = new CopyToSystem(copyToSystem);
            Dispatcher.Invoke(CTS, sync, pasteData == null);
        }
        /// <summary>
        /// The list is reloaded whether or not the copy worked. After a failure pasteData still
        /// holds the last successful download, so it is placed on the clipboard only on success.
        /// </summary>
        private void copyToSystem(bool sync, bool fail){
            PasteDataUpdate();
            if (!fail && pasteData != null)
                PasteDataResult(pasteData);
            // A sync failure raises balloon code 7. A manual failure shows ShowWarningMassage(7),
            // which uses the generic failure text.
            if (fail){
                if (sync)
                    ShowNotiBalloonTip(7);
                else{
                    ThreadWarningMassage TNM = new ThreadWarningMassage(ShowWarningMassage);
                    Dispatcher.Invoke(TNM, 7);
                }
            }
        }
        /// <summary>
        /// Passing true keeps the data on the clipboard after the application exits. Exceptions,
        /// such as another process holding the clipboard, are swallowed.
        /// </summary>
        private void PasteDataResult(DataObject data){
            try{
                Clipboard.SetDataObject(data, true);
            }catch{}
        }
        /// <summary>
        /// The upload flag is cleared before anything else. State 0 is silent for manual uploads,
        /// state 1 is the size-limit case, and every other state is an error. The final reload goes
        /// through updateListItem, whose UseWaitCursor(false) can now release the cursor.
        /// </summary>
        private void SetClipboardResult(int state, bool sync){
            doCopyProcess = false;
            switch (state){
                case 0:{
                    if (sync)
                        ShowNotiBalloonTip(0); // default
                    break;
                }
                case 1:{
                    if (sync)
                        ShowNotiBalloonTip(1); // over max size
                    else{
                        ThreadWarningMassage TNM = new ThreadWarningMassage(ShowWarningMassage);
                        this.Dispatcher.Invoke(TNM, 1);
                    }
                    break;
                }
                default:{
                    if (sync)
                        ShowNotiBalloonTip(2); // err
                    else{
                        ThreadWarningMassage TNM = new ThreadWarningMassage(ShowWarningMassage);
                        this.Dispatcher.Invoke(TNM, 2);
                    }
                    break;
                }
            }

            ThreadPasteDataUpdate TPDU = new ThreadPasteDataUpdate(PasteDataUpdate);
            Dispatcher.Invoke(TPDU);
        }
        /// <summary>
        /// Asks the service for the missing thumbnails. ThumbnailDownloaded runs for each file, and
        /// thumbnailDownloadResult runs at the end.
        /// </summary>
        private void DoDownloadThumbnail(){
            if(getNetfficeApi() == null)    return;
            getNetfficeApi().thumbnailDownload(ThumbnailDownloaded, thumbnailDownloadResult);
        }
        /// <summary>
        /// If the download pass fails, the list is reloaded from the service.
        /// </summary>
        private void thumbnailDownloadResult(bool result){
            if (!result){
                PasteDataUpdate();
            }
        }
        /// <summary>
        /// Each downloaded thumbnail is handed to updateThumb on the dispatcher thread.
        /// </summary>
        private void ThumbnailDownloaded(string id, string thumbnail){
            UpdateThumb UT = new UpdateThumb(updateThumb);
            this.Dispatcher.Invoke(UT, id, thumbnail);
        }

        /// <summary>
        /// Updates only the first item with a matching id. Items.Refresh redraws the list so the
        /// new thumbnail shows. The null check covers thumbnails that arrive after Dispose.
        /// </summary>
        private void updateThumb(string id, string thumbnail){
            if (clipCollection == null) return;
            foreach (Utility.ClipDataItem item in this.clipCollection){
                if (item.Id.Equals(id)){
                    item.Thumbnailpath = thumbnail;
                    this.listView.Items.Refresh();
                    break;
                }
            }
        }
    }
}
