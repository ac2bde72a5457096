/*
 * Shows what is on the system clipboard and the list of clip copies saved in the local clipboard
 * folder, and lets the user save, copy back, delete or upload them. Clipboard data objects come in
 * through ClipboardEventProcess or FrameActivated. Supported ones are kept in systemiData and
 * drawn by UpdateSystemClipboard into the system row and the preview pane. The local list is built
 * by a background task that scans the folder and then replaces clipCollection on the UI thread
 * through Dispatcher.Invoke. doCopyProcess and the wait cursor act as busy flags that gate
 * clipboard events and commands while a save or load runs. FrameClosed disposes the view, after
 * which its collections and control fields are null.
 */
using CloudClipboard.Properties;
using CloudClipboard.View.widgets;
using CloudClipboardLib;
using Talretec.Controls;
using Talretec.Controls.Manager;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Native = Talretec.Controls.Native;
using MessageBox = Talretec.Controls.MessageBox;

namespace CloudClipboard.View
{
    /// <summary>
    /// offLineView 인터페이스의 UI부분을 수행합니다.
    /// 시스템에서 복사한 클립보드를 복사하며, 저장 폴더에 있는 리스트를 보여주고 삭제, 전송 하는 기능을 제공합니다.
    /// </summary>
    public partial class OfflineView : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Set to true by DoSaveClipdata before the background save starts and cleared in
        /// localSaveCompleted. While it is true, ClipboardEventProcess drops every clipboard event
        /// and UseWaitCursor(false) leaves the wait cursor in place.
        /// </summary>
        private bool doCopyProcess = false;
        /// <summary>
        /// Bound as PreviewIcon's ItemsSource in InitList. Utility.setTypeIcon refills it with the
        /// formats of whatever the preview shows, and it is cleared whenever the preview falls back
        /// to the empty state.
        /// </summary>
        private ObservableCollection<Utility.IconItem> iconCollection = new ObservableCollection<Utility.IconItem>();
        /// <summary>
        /// ItemsSource of listView. Its order must match the view because handlers index it with
        /// listView.SelectedIndex, and updateListItem replaces its contents as a whole on the UI
        /// thread.
        /// </summary>
        private ObservableCollection<Utility.ClipDataItem> clipCollection = new ObservableCollection<Utility.ClipDataItem>();
        /// <summary>
        /// Returns the handle of the window that currently has the clipboard open, or zero when
        /// none does. FrameActivated reads the clipboard only in the zero case, so it does not read
        /// while another window holds the clipboard open.
        /// </summary>
        [DllImport("user32.dll")] static extern IntPtr GetOpenClipboardWindow();
        /// <summary>
        /// Guards Dispose(bool) so its release steps run at most once.
        /// </summary>
        private bool disposed = false;
        /// <summary>
        /// Delegate that is called anew at each check. UpdateButton, UpdateSystemClipboard and
        /// uploadBtn_Commanding treat a null result as no server access, and DoUpload passes the
        /// result to the upload dialog.
        /// </summary>
        private getNetfficeApi getNetfficeApi;
        /// <summary>
        /// The last supported clipboard data object accepted by ClipboardEventProcess. It is
        /// compared with Equals to skip repeats and is the source for the previews, the type icons
        /// and DoSaveClipdata.
        /// </summary>
        private System.Windows.Forms.IDataObject systemiData;
        /// <summary>
        /// Plain text of the current system clipboard, kept so the text preview can be restored
        /// when the list selection is cleared. It is null when the clipboard data has no text.
        /// </summary>
        private string SystemTextbackup;
        /// <summary>
        /// Non-null from the moment DoUpload creates the dialog until setClipboardResult receives
        /// its result, which is what isUploadProcess reports.
        /// </summary>
        private UploadProgressDlg uploaddlg;
        #region isShowFrame 이벤트
        /// <summary>
        /// Queried by UseWaitCursor, which changes the cursor only when a handler is attached and
        /// returns true.
        /// </summary>
        public event IsShowFrame isShowFrame;
        #endregion
        #region ShowNotiBalloonTip 이벤트
        /// <summary>
        /// Raised with code 5 or 6 by LocalSaveUpdate when an automatic save returns result 1 or 2.
        /// </summary>
        public event ShowNotiBalloonTip ShowNotiBalloonTip;
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public OfflineView(getNetfficeApi api)
        {
            // The wait cursor is cleared at the end of updateListItem, once the background list
            // load that InitList starts has finished.
            UseWaitCursor(true);

            // Must be assigned before InitButtons, because InitButtons calls UpdateButton, which
            // invokes this delegate.
            getNetfficeApi = api;
            // Creates the named XAML controls that InitButtons and InitList configure.
            InitializeComponent();
            InitButtons();
            // Binds the collections and starts the asynchronous folder scan. The list itself fills
            // later, on the UI thread.
            InitList();
            // Runs after InitButtons, so when auto-save is on, the Collapsed value set here
            // replaces the Hidden value that InitButtons gave SystemLayout.
            PropertyChanged();
        }

        /// <summary>
        /// Dispose를 호출합니다.
        /// </summary>
        public void Dispose()
        {
            // Always passes true, so the collections, the upload dialog and the disposable
            // controls are released, along with the reference clearing that runs in either case.
            Dispose(true);
        }
        /// <summary>
        /// 인스턴스가 점유하고 있던 메모리를 반환합니다.
        /// </summary>
        /// <param name="disposing">true면 관리되는 메모리 폐기</param>
        private void Dispose(bool disposing)
        {
            //이미 폐기되어있는지?
            if (disposed)
            {
                return;
            }
            // After this block the two collections are null, so any later UI callback that touches
            // them, such as a list reload finishing after FrameClosed, would fail with a null
            // reference.
            if (disposing)
            {
                //관리되는 메모리 폐기
                if (iconCollection != null)
                {
                    iconCollection.Clear();
                    iconCollection = null;
                }
                if (clipCollection != null)
                {
                    clipCollection.Clear();
                    clipCollection = null;
                }
                // An upload dialog that is still referenced is disposed together with the view.
                if (uploaddlg != null)
                {
                    uploaddlg.Dispose();
                    uploaddlg = null;
                }

                // Each named control from the control library that supports Dispose is disposed
                // and its field nulled. The null-conditional calls allow for controls that are
                // already gone.
                PreviewEmptyText?.Dispose();
                PreviewEmptyText = null;
                SystemItemLayout?.Dispose();
                SystemItemLayout = null;
                saveBtn?.Dispose();
                saveBtn = null;
                networkErrorText?.Dispose();
                networkErrorText = null;
                pasteBtn?.Dispose();
                pasteBtn = null;
                delete?.Dispose();
                delete = null;
                deleteAll?.Dispose();
                deleteAll = null;
                deleteBtn?.Dispose();
                deleteBtn = null;
                uploadBtn?.Dispose();
                uploadBtn = null;
            }
            //XAML에서 불러왔던 리소스 해제
            Resources = null;
            // Clearing the events drops the subscribers' delegates, so the view no longer holds
            // references to them.
            isShowFrame = null;
            ShowNotiBalloonTip = null;
            //불필요한 레퍼런스 해제
            getNetfficeApi = null;
            // These references are nulled whether or not disposing is true, so a second-stage
            // release that is not explicit still cuts the links to clipboard data and controls.
            systemiData = null;
            SystemTextbackup = null;
            PreviewLayout = null;
            PreviewIcon = null;
            PreviewImageLayout = null;
            PreviewImage = null;
            PreviewTextLayout = null;
            PreviewText = null;
            PreviewEmpty = null;
            SystemLayout = null;
            listView = null;
            PreviewEmptyImage = null;
            //이미 폐기했다고 표시
            disposed = true;
        }

        /// <summary>
        /// Frame의 Activate 호출에 대한 처리.
        /// </summary>
        public void FrameActivated()
        {
            // A non-zero handle means another window has the clipboard open, so the clipboard read
            // is skipped and only the list and buttons are refreshed.
            IntPtr hClipWnd = GetOpenClipboardWindow();
            if (hClipWnd == IntPtr.Zero)
            {
                // Passes auto as false, so activating the frame can refresh the preview but never
                // triggers an automatic save.
                System.Windows.Forms.IDataObject iData = System.Windows.Forms.Clipboard.GetDataObject();
                ClipboardEventProcess(false, iData);
            }
            // Reloads the local list on each activation. InitList unsubscribes its handlers before
            // subscribing them, so repeated calls keep a single subscription.
            InitList();

            // Reapplies the scroll bar resource dictionary to the text preview each time the frame
            // is activated.
            initPreviewScrollViewer();

            // Recomputes every button state, because the network state or the account may have
            // changed while the frame was inactive.
            UpdateButton();
        }

        /// <summary>
        /// Frame의 Close 호출에 대한 처리.
        /// </summary>
        public void FrameClosed()
        {
            Dispose();
        }

        /// <summary>
        /// WM_CLIPBOARDUPDATE 메세지에 대한 처리
        /// </summary>
        /// <param name="iData"></param>
        public void ClipboardEventProcess(bool auto, System.Windows.Forms.IDataObject iData)
        {
            // Clipboard events are ignored for the whole time a save runs, so systemiData is not
            // replaced while the background save still works on it.
            if (doCopyProcess)
                return;

            // An event carrying the same data object as the last accepted one is ignored. Since
            // systemiData changes only for supported data, the comparison is always against the
            // last supported object.
            if (iData == null || (systemiData != null && systemiData.Equals(iData)))
                return;

            // Only data that canUploadData accepts is stored and rendered. Anything else resets
            // the preview to the empty state in the else branch.
            if (CloudClipboardUtils.canUploadData(iData))
            {
                // Stored before UpdateSystemClipboard, which reads systemiData and returns early
                // while it is null.
                systemiData = iData;
                UpdateSystemClipboard();

                //뷰에 다른 모드에서 복사를 한 경우 우선 구분 해 줘야 히므로, 마크가 삽입 되었는지 체크 하여 무시 함.
                if (ConfigData.GetAutoSave() && !iData.GetDataPresent("DramezaCloudClipboard") &&
                    !iData.GetDataPresent("HANCOMSMARTINPUT") && !iData.GetDataPresent("HANCOMSPEECHINPUT") && auto)
                {
                    // The automatic save runs only when auto is true, auto-save is on, and none of
                    // the three marker formats is present. DoLocalToSystemAsync adds the first
                    // marker to data it puts back, so copying a saved clip back to the clipboard
                    // does not save it a second time.
                    DoSaveClipdata(true);                    
                }
            }
            else
            {
                // Unsupported data: the icons are cleared, the system row is hidden and only the
                // empty placeholder is shown.
                iconCollection.Clear();
                PreviewLayout.Background = MainFrame.PREVIEW_IMAGE_BG;
                SystemItemLayout.Visibility = System.Windows.Visibility.Hidden;
                PreviewImageLayout.Visibility = System.Windows.Visibility.Hidden;
                PreviewTextLayout.Visibility = System.Windows.Visibility.Hidden;
                PreviewEmpty.Visibility = System.Windows.Visibility.Visible;

                // Chooses the placeholder text. Data that has formats none of which is supported
                // gets the not-supported text, and data with no formats at all gets the empty
                // text.
                if (iData != null && iData.GetFormats().Length > 0)
                    PreviewEmptyText.Caption = App.Instance.FrameEngine.ControlEngine.StringManager.
                                        GetString("IDS_NOT_SURPORT_TEXT", false);
                else
                    PreviewEmptyText.Caption = App.Instance.FrameEngine.ControlEngine.StringManager.
                                        GetString("IDS_PREVIEW_EMPTY", false);

                // Nothing supported can be saved, so saving stays off until UpdateSystemClipboard
                // or the system row click enables it again.
                saveBtn.IsEnabled = false;
            }
        }

        /// <summary>
        /// clipstate 업데이트.
        /// </summary>
        public void StateChanged()
        {
            // Re-renders the stored systemiData, for example after the main window is shown again
            // and UpdateSystemClipboard no longer exits early.
            UpdateSystemClipboard();
        }

        /// <summary>
        /// 네트웍 상태에따른 버튼 초기화.
        /// </summary>
        /// <param name="networkAvailable"></param>
        public void updateNetworkState(bool networkAvailable)
        {
            // UpdateButton reads network availability itself through IsNetworkAvailable, so the
            // result follows the current state.
            UpdateButton();
        }

        /// <summary>
        /// 복사 프로세스 여부 설정 GetSet
        /// </summary>
        /// <returns></returns>
        public bool isDoCopyProcess()
        {
            // True from the start of DoSaveClipdata until localSaveCompleted runs.
            return doCopyProcess;
        }

        /// <summary>
        /// ConfigData속성이 변경된 경우 호출 됩니다.
        /// </summary>
        public void PropertyChanged()
        {
            // With auto-save on, the system row is collapsed because saving happens without it.
            // With auto-save off, the row is shown so the user can save manually.
            if (ConfigData.GetAutoSave())
                SystemLayout.Visibility = System.Windows.Visibility.Collapsed;
            else
                SystemLayout.Visibility = System.Windows.Visibility.Visible;
        }

        #region Private Function
        /// <summary>
        /// 버튼 / 키바인드 등록
        /// </summary>
        private void InitButtons()
        {
            // Captions and tooltips come from the string manager, and each tooltip adds the
            // keyboard shortcut that is bound below.
            this.saveBtn.Caption = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_Save", false);
            this.saveBtn.ToolTip = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_Save", false) + " <Ctrl+S>";
            this.pasteBtn.Caption = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_Copy", false);
            this.pasteBtn.ToolTip = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_Copy", false) + " <Ctrl+C>";
            this.uploadBtn.Caption = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_Upload", false);
            this.uploadBtn.ToolTip = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_Upload", false) + " <Ctrl+U>";

            //save 버튼 초기화
            this.saveBtn.Commanding += new EventHandler(saveBtn_Commanding);
            // Each shortcut is a new RoutedCommand whose KeyGesture is bound in this control's
            // CommandBindings to the same handler as the button. The EventHandler-shaped method is
            // accepted through delegate parameter contravariance. Because the bindings have no
            // CanExecute handler, the handlers check IsEnabled themselves.
            RoutedCommand saveCommand = new RoutedCommand();
            saveCommand.InputGestures.Add(new KeyGesture(Key.S, ModifierKeys.Control));
            this.CommandBindings.Add(new CommandBinding(saveCommand, saveBtn_Commanding));

            //paste 버튼 초기화
            this.pasteBtn.Commanding += new EventHandler(pasteBtn_Commanding);
            // Ctrl+C inside this view runs the copy-back command for the selected saved clip, not
            // a copy of the focused text.
            RoutedCommand pasteCommand = new RoutedCommand();
            pasteCommand.InputGestures.Add(new KeyGesture(Key.C, ModifierKeys.Control));
            this.CommandBindings.Add(new CommandBinding(pasteCommand, pasteBtn_Commanding));

            //delete 버튼 초기화
            this.deleteBtn.Caption = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_Delete", false);
            this.deleteBtn.ToolTip = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_Delete", false) + " <Delete>";
            // deleteBtn and the delete entry share delete_Commanding. UpdateButton enables delete
            // and deleteAll together with deleteBtn's expander.
            this.deleteBtn.Commanding += new EventHandler(delete_Commanding);
            this.delete.RenderCaption = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_Delete", false);
            this.deleteAll.RenderCaption = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_Delete_All", false);

            // The Delete key is not a RoutedCommand here. listView_KeyDown handles it instead.
            this.delete.Commanding += new EventHandler(delete_Commanding);
            this.deleteAll.Commanding += new EventHandler(deleteAll_Commanding);

            //upload 버튼 초기화
            this.uploadBtn.Commanding += new EventHandler(uploadBtn_Commanding);
            RoutedCommand uploadCommand = new RoutedCommand();
            uploadCommand.InputGestures.Add(new KeyGesture(Key.U, ModifierKeys.Control));
            this.CommandBindings.Add(new CommandBinding(uploadCommand, uploadBtn_Commanding));

            // Called before the list has loaded, so only the upload condition can enable anything
            // at this point. updateListItem calls UpdateButton again once items arrive.
            UpdateButton();

            // Hidden keeps SystemLayout's space in the layout, whereas PropertyChanged, which the
            // constructor calls next, uses Collapsed.
            if (ConfigData.GetAutoSave())
                SystemLayout.Visibility = System.Windows.Visibility.Hidden;
            else
                SystemLayout.Visibility = System.Windows.Visibility.Visible;
            // The preview starts in the empty state with saving disabled until clipboard data is
            // processed.
            PreviewLayout.Background = MainFrame.PREVIEW_IMAGE_BG;
            SystemItemLayout.Visibility = System.Windows.Visibility.Hidden;
            PreviewImageLayout.Visibility = System.Windows.Visibility.Hidden;
            PreviewTextLayout.Visibility = System.Windows.Visibility.Hidden;
            PreviewEmpty.Visibility = System.Windows.Visibility.Visible;
            PreviewEmptyText.Caption = App.Instance.FrameEngine.ControlEngine.StringManager.
                                        GetString("IDS_PREVIEW_EMPTY", false);

            saveBtn.IsEnabled = false;
            // Clicking the system row clears the list selection, which raises
            // listView_SelectionChanged if anything was selected. That handler draws the same
            // system preview, and this handler then redraws it, which also covers the case where
            // nothing was selected.
            SystemItemLayout.Click += (object s, RoutedEventArgs e) =>
            {
                listView.SelectedItems.Clear();
                iconCollection.Clear();
                saveBtn.IsEnabled = true;
                // The image takes priority over the text, the same order listView_SelectionChanged
                // uses. Image and SystemTextbackup are set only by UpdateSystemClipboard, which
                // runs only when systemiData is non-null, so GetFormats is called on stored data.
                if (SystemItemLayout.Image != null)
                {
                    PreviewImage.Source = SystemItemLayout.Image;
                    PreviewLayout.Background = MainFrame.PREVIEW_IMAGE_BG;
                    PreviewImageLayout.Visibility = System.Windows.Visibility.Visible;
                    PreviewTextLayout.Visibility = System.Windows.Visibility.Hidden;
                    PreviewEmpty.Visibility = System.Windows.Visibility.Hidden;
                    Utility.setTypeIcon(iconCollection, new List<string>(systemiData.GetFormats()));
                }
                else if (SystemTextbackup != null)
                {
                    PreviewText.Text = this.SystemTextbackup;
                    PreviewLayout.Background = MainFrame.PREVIEW_TEXT_BG;
                    PreviewImageLayout.Visibility = System.Windows.Visibility.Hidden;
                    PreviewTextLayout.Visibility = System.Windows.Visibility.Visible;
                    PreviewEmpty.Visibility = System.Windows.Visibility.Hidden;
                    Utility.setTypeIcon(iconCollection, new List<string>(systemiData.GetFormats()));
                }
                else
                {
                    // With neither an image nor text, the empty placeholder is shown and the save
                    // enabled just above is turned off again.
                    PreviewLayout.Background = MainFrame.PREVIEW_IMAGE_BG;
                    PreviewImageLayout.Visibility = System.Windows.Visibility.Hidden;
                    PreviewTextLayout.Visibility = System.Windows.Visibility.Hidden;
                    PreviewEmpty.Visibility = System.Windows.Visibility.Visible;
                    saveBtn.IsEnabled = false;
                }
            };
        }

        /// <summary>
        /// textView의 스크롤바의 커스텀을 ResourceDictionary에 등록된 ControlTemplate/Brush를 가져와서 덮어씁니다.
        /// </summary>
        private void initPreviewScrollViewer()
        {
            // Builds a new dictionary from the component-relative resource URI on each call and
            // replaces PreviewTextLayout's resources with it, so the text preview's scroll bar
            // uses the templates and brushes defined there.
            var resources = new ResourceDictionary();
            resources.Source = new Uri("/CloudClipboard;component/View/resource/ScrollViewerResource.xaml", UriKind.RelativeOrAbsolute);
            PreviewTextLayout.Resources = resources;
        }

        /// <summary>
        /// 리스트 버튼 초기화
        /// </summary>
        private void InitList()
        {
            // The list's resource dictionary is loaded the same way and assigned after the
            // handlers are wired.
            var resources = new ResourceDictionary();
            resources.Source = new Uri("/CloudClipboard;component/View/resource/ListViewResource.xaml", UriKind.RelativeOrAbsolute);

            listView.ItemsSource = clipCollection;
            // Unsubscribing first keeps exactly one handler attached when InitList runs again on
            // each FrameActivated.
            listView.SelectionChanged -= listView_SelectionChanged;
            listView.SelectionChanged += listView_SelectionChanged;
            listView.KeyDown -= listView_KeyDown;
            listView.KeyDown += listView_KeyDown;
            listView.Resources = resources;

            // Copies the image source out before disposing the wrapper. If GetImage returns null,
            // the placeholder image is left unchanged.
            Talretec.Controls.Image img = App.Instance.FrameEngine.ControlEngine.ImageManager.
                            GetImage("ic_info.png", ImageCategory.Default);
            if (img != null)
            {
                PreviewEmptyImage.Source = (ImageSource)img.Source;   
                img.Dispose();
                img = null;
            }

            PreviewEmptyText.Caption = App.Instance.FrameEngine.ControlEngine.StringManager.
                                        GetString("IDS_PREVIEW_EMPTY", false);
            networkErrorText.Caption = App.Instance.FrameEngine.ControlEngine.StringManager.
                                        GetString("IDS_LOCAL_LIST_EMPTY", false);

            // Binds the type-icon strip to iconCollection, which the preview code refills.
            PreviewIcon.ItemsSource = iconCollection;

            // Returns immediately. The list and the wait cursor are updated later by
            // updateListItem.
            ClipboardListUpdate();
        }

        /// <summary>
        /// 버튼 업데이트, 내부상태에 따라 버튼의 ativate 여부를 판단 합니다.
        /// </summary>
        private void UpdateButton()
        {
            // Every action is turned off first and then enabled by rule. For example, with 3 items
            // and 1 selected, the delete button, the delete entry, delete-all and paste are
            // enabled. With 2 selected, paste stays off. Upload additionally needs network and
            // account.
            uploadBtn.IsEnabled = false;
            deleteBtn.IsEnabled = false;

            deleteBtn.IsContentEnabled = false;
            deleteBtn.IsExpanderEnabled = false;
            delete.IsEnabled = false;
            deleteAll.IsEnabled = false;
            
            this.pasteBtn.IsEnabled = false;

            if (listView != null)
            {
                // Any items at all enable delete-all through the expander, even when nothing is
                // selected.
                if (listView.Items != null && listView.Items.Count > 0)
                {
                    deleteBtn.IsExpanderEnabled = true;
                    deleteAll.IsEnabled = true;
                }

                if (listView.SelectedItems != null && listView.SelectedItems.Count > 0)
                {
                    deleteBtn.IsEnabled = true;
                    deleteBtn.IsContentEnabled = true;
                    deleteBtn.IsExpanderEnabled = true;

                    delete.IsEnabled = true;
                    deleteAll.IsEnabled = true;
                    // Paste needs exactly one selection because DoLocalToSystem copies back the
                    // single item at SelectedIndex.
                    if (listView.SelectedItems.Count == 1)
                    {
                        this.pasteBtn.IsEnabled = true;
                    }
                }
            }

            // Upload needs all five conditions: network, account data, a non-null API from the
            // delegate, an account name and at least one selected item.
            if (CloudClipboardUtils.IsNetworkAvailable() && CloudUtils.accounData != null && getNetfficeApi() != null &&
                CloudUtils.accounData.accountName != null && listView.SelectedItems.Count > 0)
            {
                uploadBtn.IsEnabled = true;
            }
        }

        /// <summary>
        /// 최신의 시스템 클립보드의 상태로 버튼 UI 업데이트
        /// </summary>
        private void UpdateSystemClipboard()
        {
            // Nothing is drawn until ClipboardEventProcess has accepted a supported data object.
            if (systemiData == null)
                return;

            // While the main window is minimized or hidden, drawing is skipped. systemiData is
            // already stored, so a later call such as StateChanged can render it.
            if (Application.Current.MainWindow.WindowState == WindowState.Minimized
                 || Application.Current.MainWindow.IsVisible == false)
                return;

            string[] strFormat = systemiData.GetFormats();
            
            // Image and text are extracted separately. Either may be null, and both can be
            // present.
            Bitmap img = CloudClipboardUtils.getSystemClipDataImage(systemiData);
            string strData = CloudClipboardUtils.getSystemClipDataText(systemiData);

            //오프라인 모드에서 문제 없음.
            if (getNetfficeApi() != null &&
                CloudClipboardUtils.IsNetworkAvailable() && CloudUtils.accounData != null)
                saveBtn.IsEnabled = true;

            // Either kind of content shows the system row and enables saving. When both are
            // present, the text branch draws first and the image branch then switches the preview
            // to the image, while the row keeps both.
            if (strData != null || img != null)
            {
                SystemItemLayout.Visibility = System.Windows.Visibility.Visible;
                PreviewEmpty.Visibility = System.Windows.Visibility.Hidden;
                saveBtn.IsEnabled = true;
                if (strData != null)
                {
                    SystemTextbackup = strData;
                    // Flattens the text to a single line for the row label. Environment.NewLine is
                    // replaced first so "a\r\nb" becomes "a b" with one space, and any remaining
                    // lone \n or \r each become a space.
                    SystemItemLayout.Text = SystemTextbackup.Replace(Environment.NewLine.ToString(), " ").Replace('\n', ' ').Replace('\r', ' ');
                    PreviewText.Text = strData;
                    PreviewLayout.Background = MainFrame.PREVIEW_TEXT_BG;
                    PreviewTextLayout.Visibility = System.Windows.Visibility.Visible;
                    PreviewImageLayout.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    // Without text, the previous clip's text is cleared so it cannot reappear in
                    // the row or in a later preview restore.
                    SystemTextbackup = null;
                    SystemItemLayout.Text = null;
                    PreviewText.Text = null;
                }
                if (img != null)
                {
                    // The full-size image is disposed at once and the thumbnail once it is saved.
                    // With OnLoad caching, the BitmapImage decodes the PNG stream during EndInit, so
                    // the stream is disposed afterwards.
                    Bitmap thumnail = CloudClipboardUtils.makeThumnail(img);
                    img.Dispose();
                    img = thumnail;

                    // Encoding to PNG in memory turns the GDI+ thumbnail into a stream that WPF
                    // can decode. Position is reset to 0 so the decoder reads from the start of
                    // the stream rather than its end.
                    MemoryStream imgBytes = new MemoryStream();
                    thumnail.Save(imgBytes, ImageFormat.Png);
                    thumnail.Dispose();
                    imgBytes.Position = 0;

                    BitmapImage bitmap = new BitmapImage();
                    bitmap.BeginInit();
                    bitmap.StreamSource = imgBytes;
                    // The cache option is set between BeginInit and EndInit, where BitmapImage
                    // accepts initialization properties.
                    bitmap.CacheOption = BitmapCacheOption.OnLoad;
                    bitmap.EndInit();
                    imgBytes.Dispose();
                    // The same BitmapImage serves the row and the preview. The row's Image is
                    // later reused by the row click, by listView_SelectionChanged and by
                    // DoSaveClipdata for metafile data.
                    SystemItemLayout.Image = bitmap;
                    PreviewImage.Source = bitmap;

                    PreviewLayout.Background = MainFrame.PREVIEW_IMAGE_BG;
                    PreviewImageLayout.Visibility = System.Windows.Visibility.Visible;
                    PreviewTextLayout.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    // Clearing both lets the later image checks fall through to the text branch.
                    SystemItemLayout.Image = null;
                    PreviewImage.Source = null;
                }
                // The icons reflect every format listed by the data object, not only the ones
                // shown in the preview.
                Utility.setTypeIcon(iconCollection, new List<string>(strFormat));

                // Clearing the selection makes the pane show the system clipboard. If items were
                // selected, it raises listView_SelectionChanged.
                listView.SelectedItems.Clear();
            }
            else
            {
                // Neither text nor image could be extracted, so the same empty state as for
                // unsupported data is shown.
                iconCollection.Clear();
                PreviewLayout.Background = MainFrame.PREVIEW_IMAGE_BG;
                SystemItemLayout.Visibility = System.Windows.Visibility.Hidden;
                PreviewImageLayout.Visibility = System.Windows.Visibility.Hidden;
                PreviewTextLayout.Visibility = System.Windows.Visibility.Hidden;
                PreviewEmpty.Visibility = System.Windows.Visibility.Visible;
                PreviewEmptyText.Caption = App.Instance.FrameEngine.ControlEngine.StringManager.
                                        GetString("IDS_PREVIEW_EMPTY", false);

                saveBtn.IsEnabled = false;
            }
        }

        /// <summary>
        /// DB 업데이트 호출
        /// </summary>
        private void ClipboardListUpdate()
        {
            // Fire-and-forget: the folder scan runs on a pool thread. Calls can overlap, and each
            // finishes by clearing and refilling clipCollection, so the last one to reach the UI
            // thread decides the list.
            Task task = Task.Factory.StartNew(() => ClipboardListUpdateAsync());
        }

        /// <summary>
        /// 오프라인모드 클립보드 저장소에 있는 데이터를 List 위젯에 업데이트 합니다.
        /// </summary>
        private void ClipboardListUpdateAsync()
        {
            // Stays null when the folder cannot be enumerated. That case is handled the same way
            // as an empty folder.
            string[] dics = null;

            try
            {
                dics = Directory.GetDirectories(CloudClipboardUtils.getLocalClipboardFolder());
            }
            catch { }

            // Dispatcher.Invoke needs a concrete delegate type, so the lambda is typed as
            // UpdateListItem.
            UpdateListItem endworkLocalList = (d) =>
            {
                updateListItem(d);
            };


            if (dics == null || dics.Length == 0)
            {
                // An empty or unreadable folder sends null, for which updateListItem shows the
                // empty-list message and releases the wait cursor.
                Dispatcher.Invoke(endworkLocalList, (List<Utility.ClipDataItem>)null);
                return;
            }

            // Sorts newest first: comparing b's LastWriteTime to a's reverses the order, so
            // folders written at 11:00 and 10:00 end up listed 11:00 first.
            Array.Sort(dics, (a, b) =>
            {
                FileInfo dir1 = new FileInfo(a);
                FileInfo dir2 = new FileInfo(b);
                return dir2.LastWriteTime.CompareTo(dir1.LastWriteTime);
            });

            var _clipboardList = new List<Utility.ClipDataItem>();
            foreach (string dic in dics)
            {
                // Once 100 items have been collected, every older folder is deleted. For example,
                // 120 folders that each have a map keep the newest 100 and lose the oldest 20.
                // Only folders with a map add to the count.
                if (_clipboardList.Count > 99)
                {
                    if (Directory.Exists(dic))
                    {
                        try
                        {
                            Utility.DeleteDirectory(dic);
                        }
                        catch { }
                        continue;
                    }
                }

                // Each saved clip folder holds a mimetypes_map file. Folders without one are
                // deleted in the else branch.
                string mapPath = dic + Path.DirectorySeparatorChar + "mimetypes_map";
                if (File.Exists(mapPath))
                {
                    string mapDetail = File.ReadAllText(mapPath, Encoding.UTF8);
                    // Split on \n into lines of the form mime type, equals sign, relative path.
                    // Empty lines and lines without an equals sign are skipped.
                    string[] sp = mapDetail.Split('\n');
                    Utility.ClipDataItem citem = new Utility.ClipDataItem();
                    citem.localPath = dic;

                    if (sp != null)
                    {
                        foreach (string pair in sp)
                        {
                            if (pair.Length > 0 && pair.Contains("="))
                            {
                                // Splits at the first equals sign, so the path may contain more of
                                // them: "text/plain=a=b.txt" gives the type "text/plain" and the
                                // path "a=b.txt".
                                string mimeType = pair.Substring(0, pair.IndexOf("="));
                                string mimePath = pair.Substring(pair.IndexOf("=") + 1);

                                string fullpath = dic + Path.DirectorySeparatorChar + mimePath;
                                // Entries whose type is "subfile" are left out of the displayed
                                // types.
                                if (!mimeType.Equals("subfile"))
                                {
                                    if (citem.types == null)
                                    {
                                        citem.types = new List<string>();
                                    }
                                    citem.types.Add(mimeType);
                                }

                                // The description comes from the plain-text file. If the map lists
                                // text/plain more than once, the last entry wins.
                                if (mimeType.Equals("text/plain"))
                                {
                                    string _plain = File.ReadAllText(fullpath, Encoding.UTF8);
                                    citem.description = CloudClipboardUtils.makeDescription(_plain);
                                }
                            }
                        }
                        // A thumb.png file makes this an image item, and its path is used as both
                        // the thumbnail path and its id.
                        string thumnailPath = dic + Path.DirectorySeparatorChar + "thumb.png";
                        if (File.Exists(thumnailPath))
                        {
                            citem.Thumbnailpath = thumnailPath;
                            citem.ThumbnailId = thumnailPath;
                        }
                        else if (citem.description == null && citem.types != null && citem.types.Contains("text/html"))
                        {
                            // HTML is used only when there is no thumbnail and no plain-text
                            // description. The first text/html entry supplies the description, and
                            // break stops the search there.
                            foreach (string pair in sp)
                            {
                                if (pair.Length > 0 && pair.Contains("="))
                                {
                                    string mimeType = pair.Substring(0, pair.IndexOf("="));
                                    string mimePath = pair.Substring(pair.IndexOf("=") + 1);

                                    string fullpath = dic + Path.DirectorySeparatorChar + mimePath;
                                    if (mimeType.Equals("text/html"))
                                    {
                                        string _plain = File.ReadAllText(fullpath, Encoding.UTF8);
                                        citem.description = CloudClipboardUtils.makeDescription(_plain);
                                        break;
                                    }
                                }
                            }
                        }

                        // Every folder that has a map becomes an item, even one whose map listed
                        // no usable types.
                        _clipboardList.Add(citem);
                    }
                }
                else
                {
                    try
                    {
                        // Folders without a map file are removed, and failures to delete are
                        // ignored.
                        Utility.DeleteDirectory(dic);
                    }
                    catch { }
                }
            }

            // Invoke blocks the background thread until the UI thread has applied the list.
            Dispatcher.Invoke(endworkLocalList, _clipboardList);
        }

        /// <summary>
        /// List 목록을 업데이트 합니다. 
        /// </summary>
        /// <param name="result"></param>
        private void updateListItem(List<Utility.ClipDataItem> result)
        {
            // The whole list is replaced. The ObservableCollection notifies the view for each
            // change.
            clipCollection.Clear();

            if (result != null)
            {
                foreach (Utility.ClipDataItem item in result)
                {
                    clipCollection.Add(item);
                }
                // Only the transfer list is emptied. The items stay referenced by clipCollection.
                result.Clear();
            }

            // Switches between the list and the empty-list message, depending on whether any item
            // was loaded.
            if (clipCollection.Count > 0)
            {
                networkErrorText.Visibility = System.Windows.Visibility.Collapsed;
                listView.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                networkErrorText.Visibility = System.Windows.Visibility.Visible;
                listView.Visibility = System.Windows.Visibility.Collapsed;
            }

            UpdateButton();

            // Last step of every list load. The cursor is released only if no save is running.
            UseWaitCursor(false);
        }

        /// <summary>
        /// 커서 설정/해제
        /// </summary>
        /// <param name="set"></param>
        private void UseWaitCursor(bool set)
        {
            // Without a handler, or when it returns false, the cursor is left untouched.
            if (isShowFrame != null)
            {
                if (isShowFrame())
                {
                    if (set)
                    {
                        Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                    }
                    else
                    {
                        // While doCopyProcess is true, the release is skipped so the wait cursor
                        // lasts until the save finishes.
                        if (!doCopyProcess)
                        {
                            Mouse.OverrideCursor = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 커서 상태 확인
        /// </summary>
        /// <returns></returns>
        private bool IsWaitCursor()
        {
            // Any override cursor counts as busy. Every command handler and the Delete key return
            // early while one is set.
            return (Mouse.OverrideCursor != null ? true : false);
        }

        /// <summary>
        /// 시스템 클립보드 저장 커멘드 처리.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void saveBtn_Commanding(object sender, EventArgs e)
        {
            // A manual save is ignored when the button is disabled or auto-save is on, because in
            // that mode ClipboardEventProcess saves.
            if (!saveBtn.IsEnabled || ConfigData.GetAutoSave())
                return;
            if (IsWaitCursor())
                return;

            // Moving focus to the list keeps keyboard focus inside this control, where its
            // CommandBindings and listView_KeyDown receive keys.
            listView.Focus();
            DoSaveClipdata(false);
        }

        /// <summary>
        /// 로컬의 복제본 리스트에서 선택하여 클립보드에 복사 커멘드 처리.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pasteBtn_Commanding(object sender, EventArgs e)
        {
            // The IsEnabled check is what stops the Ctrl+C shortcut when paste is disabled,
            // because the command binding has no CanExecute of its own.
            if (!pasteBtn.IsEnabled)
                return;
            if (IsWaitCursor())
                return;

            listView.Focus();
            DoLocalToSystem();
        }

        /// <summary>
        /// 로컬의 복제본 리스트에서 선택하여 전송 커멘드 처리.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uploadBtn_Commanding(object sender, EventArgs e)
        {
            if (!uploadBtn.IsEnabled)
                return;
            // Besides the busy check, the upload is refused while the API delegate returns null.
            if (IsWaitCursor() || getNetfficeApi() == null)
                return;
            
            listView.Focus();
            DoUpload();
        }

        /// <summary>
        /// 로컬의 복제본 리스트에서 선택하여 삭제
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void delete_Commanding(object sender, EventArgs e)
        {
            // No IsEnabled check here. DoDelete itself warns when nothing is selected, which the
            // Delete key can reach.
            if (IsWaitCursor())
                return;

            listView.Focus();
            DoDelete();
        }

        /// <summary>
        /// The confirmation prompt and the actual removal are in DoDeleteAll.
        /// </summary>
        private void deleteAll_Commanding(object sender, EventArgs e)
        {
            if (IsWaitCursor())
                return;

            listView.Focus();
            DoDeleteAll();
        }

        /// <summary>
        /// 로컬 리스트의 항목 선택을 바꿈.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listView_SelectionChanged(object sender, EventArgs e)
        {
            // listView is null after Dispose, so a late selection event stops here.
            if (listView == null)
                return;
            if (listView.SelectedItems != null && listView.SelectedItems.Count == 1)
            {
                // SelectedIndex indexes clipCollection directly because it is the list's
                // ItemsSource.
                Utility.ClipDataItem data = clipCollection[listView.SelectedIndex];
                PreviewEmpty.Visibility = System.Windows.Visibility.Hidden;

                // A thumbnail takes priority over a description. With neither, the image and text
                // panes keep what they showed before, while the placeholder is hidden.
                if (data.Thumbnailpath != null)
                {
                    PreviewImage.Source = data.thumb;
                    PreviewLayout.Background = MainFrame.PREVIEW_IMAGE_BG;
                    PreviewTextLayout.Visibility = System.Windows.Visibility.Hidden;
                    PreviewImageLayout.Visibility = System.Windows.Visibility.Visible;
                }
                else if (data.description != null)
                {
                    PreviewText.Text = data.description;
                    PreviewLayout.Background = MainFrame.PREVIEW_TEXT_BG;
                    PreviewTextLayout.Visibility = System.Windows.Visibility.Visible;
                    PreviewImageLayout.Visibility = System.Windows.Visibility.Hidden;
                }

                Utility.setTypeIcon(iconCollection, data.types);
            }
            else if (listView.SelectedItems == null || listView.SelectedItems.Count == 0)
            {
                // With nothing selected, the preview falls back to the system clipboard in the
                // same image-then-text order as the row click. Saving is enabled, and turned off
                // again below when there is nothing to show.
                saveBtn.IsEnabled = true;
                if (SystemItemLayout.Image != null)
                {
                    PreviewImage.Source = SystemItemLayout.Image;
                    PreviewLayout.Background = MainFrame.PREVIEW_IMAGE_BG;
                    PreviewImageLayout.Visibility = System.Windows.Visibility.Visible;
                    PreviewEmpty.Visibility = System.Windows.Visibility.Hidden;
                    PreviewTextLayout.Visibility = System.Windows.Visibility.Hidden;
                    Utility.setTypeIcon(iconCollection, new List<string>(systemiData.GetFormats()));
                }
                else if (SystemTextbackup != null)
                {
                    PreviewText.Text = this.SystemTextbackup;
                    PreviewLayout.Background = MainFrame.PREVIEW_TEXT_BG;
                    PreviewImageLayout.Visibility = System.Windows.Visibility.Hidden;
                    PreviewEmpty.Visibility = System.Windows.Visibility.Hidden;
                    PreviewTextLayout.Visibility = System.Windows.Visibility.Visible;
                    Utility.setTypeIcon(iconCollection, new List<string>(systemiData.GetFormats()));
                }
                else
                {
                    iconCollection.Clear();
                    PreviewLayout.Background = MainFrame.PREVIEW_IMAGE_BG;
                    PreviewImageLayout.Visibility = System.Windows.Visibility.Hidden;
                    PreviewTextLayout.Visibility = System.Windows.Visibility.Hidden;
                    PreviewEmpty.Visibility = System.Windows.Visibility.Visible;
                    PreviewEmptyText.Caption = App.Instance.FrameEngine.ControlEngine.StringManager.
                                            GetString("IDS_PREVIEW_EMPTY", false);

                    saveBtn.IsEnabled = false;
                }
            }
            // With two or more items selected, neither branch runs and only the buttons change.
            // For example, 3 selected turns paste off but keeps delete and upload.
            UpdateButton();
        }

        private void listView_KeyDown(object sender, KeyEventArgs e)
        {
            if (IsWaitCursor())
                return;

            // Delete triggers DoDelete, and Handled stops the key from routing further.
            if (e.Key == Key.Delete)
            {
                DoDelete();
                e.Handled = true;
            }
        }

        private void listView_ItemMouseHover(object sender, System.Windows.Forms.ListViewItemMouseHoverEventArgs e)
        {
            // Sets Focused on the hovered item.
            e.Item.Focused = true;
        }

        /// <summary>
        /// 시스템 클립보드의 데이터를 (로컬, 서버) 복사를 요청합니다.
        /// </summary>
        /// <param name="sync">자동으로 요청</param>
        private void DoSaveClipdata(bool sync)
        {
            // Nothing has been accepted yet, so there is nothing to save.
            if (systemiData == null)
                return;

            // The flag and the cursor are set before the task starts. localSaveCompleted and
            // LocalSaveUpdate undo them.
            doCopyProcess = true;
            UseWaitCursor(true);

            System.Drawing.Bitmap metaBitmap = null;
            string html = null;

            // For metafile data, the bitmap is taken from the row's image, which
            // UpdateSystemClipboard built from the thumbnail.
            if (systemiData.GetDataPresent(System.Windows.Forms.DataFormats.MetafilePict))
            {
                if(SystemItemLayout != null && SystemItemLayout.Image != null)
                    metaBitmap = Utility.BitmapSourceToBitmap(SystemItemLayout.Image as BitmapImage);
            }

            // The HTML and the metafile bitmap are gathered on the calling thread and passed to
            // the task as plain values.
            if(systemiData.GetDataPresent(System.Windows.Forms.DataFormats.Html))
            {
                html = CloudClipboardUtils.getHtmlData();
            }

            // The save runs on a pool thread and reports back through localSaveCompleted with its
            // result code and the same sync flag.
            Task task = Task.Factory.StartNew(() => {
                CloudClipboardUtils.doSaveClipdataAsync(systemiData,
                    new localSaveCompleted(localSaveCompleted), sync, metaBitmap, html);
                });
        }

        /// <summary>
        /// 복제본 저장기 처리 완료.
        /// </summary>
        /// <param name="result"></param>
        /// <param name="sync"></param>
        private void localSaveCompleted(int result, bool sync)
        {
            // Cleared on the callback's thread before the UI update. Invoke then blocks until
            // LocalSaveUpdate has run on the UI thread.
            doCopyProcess = false;
            localSaveUpdate endworkSaveclipdata = (r, s) =>
            {
                LocalSaveUpdate(r, s);
            };
            this.Dispatcher.Invoke(endworkSaveclipdata, result, sync);
        }

        /// <summary>
        /// 시스템 클립보드 복사 처리 완료에 대한 UI 업데이트.
        /// </summary>
        /// <param name="result"></param>
        /// <param name="sync"></param>
        private void LocalSaveUpdate(int result, bool sync)
        {
            //커서 해제
            UseWaitCursor(false);

            //리스트 업데이트
            ClipboardListUpdate();

            // Result 1 maps to message 5 and result 2 to message 6. An automatic save (sync true)
            // raises the balloon event, and a manual save shows a message box. Any other result
            // shows nothing.
            switch (result)
            {
                case 1:
                    if (sync)
                        ShowNotiBalloonTip(5);
                    else
                        Dispatcher.Invoke(new ThreadWarningMassage(ShowWarningMassage), 5);
                    break;
                case 2:
                    if (sync)
                        ShowNotiBalloonTip(6);
                    else
                        Dispatcher.Invoke(new ThreadWarningMassage(ShowWarningMassage), 6);
                    break;
            }
        }

        /// <summary>
        /// 로컬 ListView의 항목을 지운다.
        /// </summary>
        private void DoDelete()
        {
            // With no selection, a warning formatted with the current selection count is shown and
            // nothing is deleted.
            if (listView.SelectedItems == null || listView.SelectedItems.Count == 0)
            {
                string _msg = string.Format(
                    App.Instance.FrameEngine.ControlEngine.StringManager.
                    GetString("IDS_DELTE_MESSAGE_ERROR", ContainerType.MessageBox, false),listView.SelectedItems.Count);
                MessageBox.Show(App.Instance.FrameEngine.ControlEngine, _msg, 
                    App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_AppName", false),
                            MessageBox.ButtonStyle.OK, MessageBox.IconStyle.Warning);
                return;
            }

                // Falls back to a fixed text when the string is missing. Otherwise the count is
                // formatted in, so a "{0}" placeholder becomes 3 when three items are selected.
                string deleteMsg = "delete?";
            if (App.Instance.FrameEngine.ControlEngine.StringManager.
                    GetString("IDS_DELTE_MESSAGE", ContainerType.MessageBox, false) != null)
                deleteMsg = string.Format(App.Instance.FrameEngine.ControlEngine.StringManager.
                    GetString("IDS_DELTE_MESSAGE", ContainerType.MessageBox, false), 
                    listView.SelectedItems.Count);

            MessageBox.Result result = 
                MessageBox.Show(App.Instance.FrameEngine.ControlEngine, deleteMsg,
                App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_AppName", false),
                                    MessageBox.ButtonStyle.OKCancel, MessageBox.IconStyle.Question);
            // Only OK deletes. Each selected item's folder is removed, and the reload then
            // rebuilds the list from disk.
            if (result == MessageBox.Result.OK)
            {
                if (listView.SelectedItems != null && listView.SelectedItems.Count > 0)
                {
                    foreach (Utility.ClipDataItem item in listView.SelectedItems)
                    {
                        Utility.DeleteDirectory(item.localPath);
                    }
                    ClipboardListUpdate();
                }
            }
        }

        /// <summary>
        /// 로컬 ListView의 전체 항목을 지운다.
        /// </summary>
        private void DoDeleteAll()
        {
            // After confirmation, the whole local clipboard folder is deleted and any error is
            // ignored. The reload then finds no folders and shows the empty message.
            MessageBox.Result result =
                MessageBox.Show(App.Instance.FrameEngine.ControlEngine,
                App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_DELTE_ALL_MESSAGE", ContainerType.MessageBox, false),
                App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_AppName", false),
                                    MessageBox.ButtonStyle.OKCancel, MessageBox.IconStyle.Question);
            // Cancel leaves the folder and the list untouched.
            if (result == MessageBox.Result.OK)
            {
                try
                {
                    Utility.DeleteDirectory(CloudClipboardUtils.getLocalClipboardFolder());
                }
                catch { }
                ClipboardListUpdate();
            }
        }

        /// <summary>
        /// 로컬에서 시스템 클립보드로 복사 처리 요청.
        /// </summary>
        private void DoLocalToSystem()
        {
            // The bounds check keeps the index inside clipCollection. UpdateButton enables paste
            // only for a single selection.
            if (listView.SelectedIndex >= 0 && clipCollection.Count > listView.SelectedIndex)
            {
                // The item is read on the UI thread so the task receives its localPath as a plain
                // string.
                var item = clipCollection[listView.SelectedIndex];
                //블로킹 방지(복사에 대한 대기가 무한정 될 수 있음)
                UseWaitCursor(true);

                // The cursor is released when the reload that DoLocalToSystemAsync starts reaches
                // updateListItem.
                Task task = Task.Factory.StartNew(() => DoLocalToSystemAsync(item.localPath));
            }
        }

        /// <summary>
        /// 복사 항목 처리.
        /// </summary>
        /// <param name="localPath"></param>
        private void DoLocalToSystemAsync(string localPath)
        {
            // Builds a data object from the saved folder. A null result skips the clipboard update
            // and only reloads the list.
            System.Windows.Forms.DataObject iData = CloudClipboardUtils.getClipboardData(localPath);

            if (iData != null)
            {
                // Adds the marker format that ClipboardEventProcess checks, so this data is not
                // auto-saved again when it lands on the clipboard.
                iData.SetData("DramezaCloudClipboard", null);
                // Copying the clip to a folder named by the current millisecond time and deleting
                // the old one gives it a new write time, so the next scan lists it first. A
                // failure ends the move at whichever step threw.
                try
                {
                    //복제본을 저장할 폴더를 생성합니다.
                    string filePath = CloudClipboardUtils.getLocalClipboardFolder() + CloudClipboardUtils.currentTimeMillis();

                    //복제본을 로컬에 복사합니다.
                    Utility.DirectoryCopy(localPath, filePath, true);
                    //복제본 폴더 삭제 (복재본은 반드시 저장공간에 있어야 합니다.)
                    Utility.DeleteDirectory(localPath);
                }
                catch { }

                pasteDataResult endPaste = (d) =>
                    {
                        PasteDataResult(d);
                    };
                // Setting the clipboard runs on the UI thread through Invoke, because clipboard
                // access requires an STA thread and this method runs on a pool thread.
                this.Dispatcher.Invoke(endPaste, iData);
            }
            // The list is reloaded whether or not data was produced, which also releases the wait
            // cursor.
            ClipboardListUpdate();
        }

        /// <summary>
        /// 복사 항목 UI 업데이트.
        /// </summary>
        /// <param name="data"></param>
        private void PasteDataResult(System.Windows.Forms.DataObject data)
        {
            try
            {
                // Passing true asks for the data to stay on the clipboard after the application
                // exits. A failure shows warning type 2.
                System.Windows.Forms.Clipboard.SetDataObject(data, true);
            }
            catch
            {
                ShowWarningMassage(2);
            }
        }

        /// <summary>
        /// Collects the folder paths of every selected item and uploads them through a modal
        /// progress dialog. uploaddlg is set before ShowDialog, so isUploadProcess reports true
        /// while the dialog is open.
        /// </summary>
        private void DoUpload()
        {
            if (listView.SelectedItems != null && listView.SelectedItems.Count > 0)
            {
                List<string> pathLists = new List<string>();
                foreach (Utility.ClipDataItem item in listView.SelectedItems)
                {
                    pathLists.Add(item.localPath);
                }

                uploaddlg = new UploadProgressDlg(getNetfficeApi(), pathLists, new CloudClipboardLib.setClipboardResult(setClipboardResult));
                uploaddlg.ShowDialog();
            }
        }

        /// <summary>
        /// Reports whether an upload dialog is open, based on uploaddlg being non-null.
        /// </summary>
        public bool isUploadProcess()
        {
            return uploaddlg != null ? true : false;
        }
        /// <summary>
        /// Receives the upload result. A full save maps to warning 5, a full copy to 1 and a failed
        /// copy to 2. Other codes, including success, show nothing.
        /// </summary>
        private void setClipboardResult(int result, bool sync)
        {
            uploaddlg = null;
            switch (result)
            {
                case (int)CloudClipboardUtils.setClipboardSaveResult.ERROR_SAVE_FAIL_FULL: //풀 16G개수 초과
                    // type5 저장 실패
                    ShowWarningMassage(5);
                    break;
                case (int)CloudClipboardUtils.setClipboardSaveResult.ERROR_COPY_FAIL_FULL: //풀 16G개수 초과
                    // type1 복사 실패
                    ShowWarningMassage(1);
                    break;
                case (int)CloudClipboardUtils.setClipboardSaveResult.ERROR_COPY_FAIL: //클립보드에 준비된게 없음
                    // type2 오류 발생
                    ShowWarningMassage(2);
                    break;
            }
        }


        /// <summary>
        /// 오류 안내 (ShowInfotipMessage)
        /// </summary>
        /// <param name="type"></param>
        private void ShowWarningMassage(int type)
        {
            // Defaults to a warning icon with the generic failure text, so an unlisted type still
            // shows a message. Type 0 switches to the approved icon and the copy-complete text.
            MessageBox.IconStyle _iconstyle = MessageBox.IconStyle.Warning;
            string _content = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_ERROR_FAIL", false);

            switch (type)
            {
                case 0: //type0 
                    _iconstyle = MessageBox.IconStyle.Approved;
                    _content = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_NOTITYPE_COPY_COMPLETE", false);
                    break;
                case 1: //type1
                    _content = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_ERROR_COPY_FAIL_FULL", false);
                    break;
                case 2: //type2
                    _content = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_ERROR_FAIL", false);
                    break;
                case 5: //5
                    _content = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_ERROR_SAVE_FAIL_FULL", false);
                    break;
                case 6: //6
                    _content = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_ERROR_FAIL", false);
                    break;
            }

            MessageBox.Show(App.Instance.FrameEngine.ControlEngine, _content,
                    App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_AppName", false),
                                 MessageBox.ButtonStyle.OK, _iconstyle);
        }
        #endregion //Private Function

        //ClipboardListUpdate, localSaveCompleted, localSaveUpdate,
        private delegate void ThreadWarningMassage(int type);
        /// <summary>
        /// Concrete delegate types used with Dispatcher.Invoke when work started on a pool thread
        /// must finish on the UI thread.
        /// </summary>
        private delegate void UpdateListItem(List<Utility.ClipDataItem> result);
        private delegate void localSaveUpdate(int result, bool sync);
        private delegate void pasteDataResult(System.Windows.Forms.DataObject data);
    }
}
