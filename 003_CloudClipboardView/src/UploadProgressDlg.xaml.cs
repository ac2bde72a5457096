/*
 * Uploads each folder in the given list one at a time through
 * CloudClipboardUtils.UploadClipboardData, starting the first time the window is activated.
 * DoUpload takes the last remaining folder and passes uploadResult as the completion callback;
 * uploadResult stores the result and, on the UI thread, advances the progress bar and calls
 * DoUpload again, so uploads are chained rather than run in parallel. When the list is empty,
 * cancel has been pressed, or a result greater than zero has arrived, a one-second timer closes
 * the window. Closing reports the last result to the callback, or -1 after a cancel.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Talretec.Controls;
using Talretec.Controls.Native;
using System.Timers;
using System.Threading.Tasks;
using System.Windows.Interop;
using CloudClipboardLib.Services;
using CloudClipboardLib;


namespace CloudClipboard.View
{
    /// <summary>
    /// UploadProgressDlg.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class UploadProgressDlg : Window
    {
        private CloudApi api = null;
        private List<string> folders = null;
        /// <summary>
        /// Total number of folders, kept because the folders list shrinks as uploads proceed; used
        /// as the denominator in the progress caption.
        /// </summary>
        private int count;
        private setClipboardResult callback = null;
        private ProgressImpl progressbar = null;
        private DialogButtonImpl cancelBtn = null;
        private TitleButtonImpl partClose = null;
        private System.Windows.Controls.TextBlock title = null;
        private LabelImpl message = null;
		/// <summary>
		/// Stays -1 until an upload reports; once a stored value is greater than zero, no further
		/// folders are uploaded.
		/// </summary>
		private int result = -1;
        private bool cancel = false;
        /// <summary>
        /// Set on the first activation and cleared on Closing, so later activations don't restart
        /// the upload and callbacks arriving after close only schedule another close.
        /// </summary>
        private bool start = false;
        private bool disposed = false;

        /// <summary>
        /// The caller's list is consumed in place: DoUpload removes entries from it and Dispose
        /// clears it.
        /// </summary>
        public UploadProgressDlg(CloudApi api, List<string> folders, setClipboardResult callback)
        {
            this.api = api;
            this.folders = folders;
            this.count = folders.Count;
            this.callback = callback;

            WindowStyle = WindowStyle.None;

            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            Owner = App.FrameManager.CurrentFrame.GetNativeImpl() as System.Windows.Window;

            InitializeComponent();

            Activated += UploadProgressDlg_Activated;
            Closing += UploadProgressDlg_Closing;

            Width = 300;
            Height = 200;
        }

        public void Dispose()
        {
            Dispose(true);
        }

        private void Dispose(bool disposing)
        {
            if (this.disposed != false) return;

            if (disposing)
            {
                if (cancelBtn != null)
                {
                    cancelBtn.Commanding -= cancel_Commanding;
                    cancelBtn.Dispose();
                    cancelBtn = null;
                }
                if (partClose != null)
                {
                    this.partClose.Click -= cancel_Commanding;
                    this.partClose.Dispose();
                    partClose = null;
                }
                if (message != null)
                {
                    message.Dispose();
                    message = null;
                }
                if (progressbar != null)
                {
                    progressbar.Dispose();
                    progressbar = null;
                }
                // This empties the list object the caller passed in, not a copy.
                if (folders != null)
                {
                    folders.Clear();
                    folders = null;
                }
            }
            Resources = null;
            this.title = null;
            this.api = null;

            disposed = true;
        }

        /// <summary>
        /// Template parts are looked up here, so the progress bar and buttons exist only after the
        /// template is applied.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            this.cancelBtn = GetTemplateChild("cancelBtn") as DialogButtonImpl;
            cancelBtn.Caption = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_Cancel");
            cancelBtn.Commanding += cancel_Commanding;

            this.partClose = GetTemplateChild("PART_Close") as TitleButtonImpl;
            // The title-bar close button shares the cancel handler, so it requests a cancel rather
            // than closing the window directly.
            this.partClose.Click += cancel_Commanding;

            this.title = GetTemplateChild("title") as System.Windows.Controls.TextBlock;
            this.title.Text = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_AppName");

            this.message = GetTemplateChild("message") as LabelImpl;
            message.Caption = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_UPLOAD_MESSAGE", ContainerType.Dialog, false);

            progressbar = GetTemplateChild("progressbar") as ProgressImpl;
            if (progressbar != null)
            {
                progressbar.Value = 0;
                progressbar.Minimum = 0;
                progressbar.Maximum = folders.Count;
                // For three folders the bar runs from 0 to 3 and starts with the caption "0/3".
                progressbar.Caption = "0/" + folders.Count;
            }
        }


        /// <summary>
        /// Runs for both timer-driven and user-initiated closes; the callback's second argument is
        /// always false here.
        /// </summary>
        private void UploadProgressDlg_Closing(object sender, EventArgs e)
        {
            start = false;
            if (callback != null)
            {
                if (cancel) result = -1;
                callback(result, false);
            }
        }

        /// <summary>
        /// Activated fires whenever the window regains focus; the start flag limits this to one
        /// upload run.
        /// </summary>
        private void UploadProgressDlg_Activated(object sender, EventArgs e)
        {
            if (!start)
            {
                start = true;
                DoUpload();
            }
        }

        /// <summary>
        /// Only sets a flag and disables controls; an upload already in flight finishes, and its
        /// completion then schedules the close.
        /// </summary>
        private void cancel_Commanding(object sender, EventArgs e)
        {
            if (!cancel)
            {
                cancel = true;
                if (cancelBtn != null)
                {
                    cancelBtn.Caption = App.Instance.FrameEngine.ControlEngine.StringManager.GetString("IDS_Canceling");
                    cancelBtn.IsEnabled = false;
                }
                if (progressbar != null)
                {
                    progressbar.IsEnabled = false;
                }
            } 
        }

        private void DoUpload()
        {
            if (folders.Count > 0)
            {
                // A cancel, a stored result greater than zero or a closed window ends the chain by
                // scheduling a close instead of starting the next upload.
                if (cancel || result > 0 || !start)
                {
                    Delay(1000);
                }
                else
                {
                    // Folders are taken from the end, so ["a", "b", "c"] uploads c, then b, then
                    // a.
                    string folder = folders[folders.Count - 1];
                    folders.RemoveAt(folders.Count - 1);
                    CloudClipboardUtils.UploadClipboardData(api, folder, uploadResult);
                }
            }
            else
            {
                // Reached once every folder is done, or immediately for an empty list.
                Delay(1000);
            }
        }

        private void uploadResult(int result, bool sync)
        {
            // The check uses the previously stored result; after a cancel the new result is not
            // stored, so Closing reports -1 anyway.
            if (cancel || this.result > 0 || !start)
            {
                Delay(1000);
            }
            else
            {
                // The new result is stored before the progress step, and the next DoUpload call
                // sees it: a value greater than zero still advances the bar once and then leads to
                // a close.
                this.result = result;

                updateProgress updateProgressfunc = UpdateProgress;
                this.Dispatcher.Invoke(updateProgressfunc);
            }
        }

        private delegate void updateProgress();
        /// <summary>
        /// After two of three uploads the caption reads "2/3"; calling DoUpload here keeps the next
        /// upload on the UI thread.
        /// </summary>
        private void UpdateProgress()
        {
            if (progressbar != null)
            {
                progressbar.Value += 1;
                progressbar.Caption = progressbar.Value + "/" + count;
            }
            DoUpload();
        }


        private delegate void closeProgress();

        /// <summary>
        /// A one-shot timer closes the window on the UI thread after the given delay and is
        /// disposed when it fires.
        /// </summary>
        private Task Delay(int milliseconds)
        {
            var tcs = new TaskCompletionSource<bool>();
            // Elapsed runs on a thread-pool thread, which is why the close goes through the
            // Dispatcher.
            System.Timers.Timer timer = new System.Timers.Timer();
            timer.Elapsed += (obj, args) =>
            {
                timer.Dispose();
                closeProgress closeProgressfunc = CloseProgress;
                this.Dispatcher.Invoke(closeProgressfunc);
            };
            timer.Interval = milliseconds;
            // AutoReset false makes the timer fire only once.
            timer.AutoReset = false;
            timer.Start();
            return tcs.Task;
        }

        /// <summary>
        /// Raises the Closing event, which reports the result to the callback.
        /// </summary>
        private void CloseProgress()
        {
            Close();
        }
    }
}
