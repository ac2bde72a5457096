/*
 * Opens, creates, prints and titles spreadsheet documents for the app's frames. Every dialog,
 * drop, shell and delayed open ends in the five-argument OpenDocument overload. That overload
 * first offers the file to the office utility, then queues it while a preview frame runs a script.
 * It refuses the file while an edit can't be ended or when it is already open, and otherwise loads
 * it into the given frame or a newly created one. Queued requests stay in listDelayOpenFiles until
 * DelayOpenDocument replays them. The one shared instance comes from Instance.
 */
namespace Hcl
{
    using Hcl.Define;
    using Talretec.Controls.Views;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Windows;
    using System.Windows.Threading;

    internal class HclFileManager
    {
        private const string FILEARG_KEY_DROPFILE = "dropFile";
        /// <summary>
        /// OpenDocument turns on the frame's status progress bar only when arg is this text, which
        /// is what OpenDocumentByShell passes.
        /// </summary>
        private const string FILEARG_KEY_SHELLOPEN = "shellopen";
        /// <summary>
        /// Opens put off while a preview frame runs a script; the predicate in OpenDocument keeps
        /// one entry per path, and DelayOpenDocument empties the list.
        /// </summary>
        private List<DelayOpenFiles> listDelayOpenFiles = new List<DelayOpenFiles>();
        /// <summary>
        /// Created on the first read of Instance; every later read returns the same object.
        /// </summary>
        private static HclFileManager s_Instance = null;

        private HclFileManager()
        {
        }

        /// <summary>
        /// Only the current frame is checked. When its document already has the path open, a
        /// minimized window is restored so the user sees it, and true is returned. With
        /// isAutomation true the result is always false, so automation opens skip this check.
        /// </summary>
        private bool CheckDocIsOpenedOrActive(string path, bool isAutomation = false)
        {
            HclFrame current = HclApp.Instance.Current;
            if ((!isAutomation && (current != null)) && ((current.DocProxy != null) && current.DocProxy.IsOpenedFile(path)))
            {
                FrameWindow frameWindow = current.FrameWindow;
                if ((frameWindow != null) && (frameWindow.WindowState == WindowState.Minimized))
                {
                    frameWindow.Normalize();
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Shows the PDF-convert dialog over the frame's window, using the current frame when none
        /// is given, and opens each chosen file. A cancelled dialog or missing info gives false.
        /// Once the dialog is confirmed it returns true even if single opens fail, because their
        /// results are ignored.
        /// </summary>
        public bool ConvertPdfToOffice(HclFrame frame = null, uint openattr = 0)
        {
            if (frame == null)
            {
                frame = HclApp.Instance.Current;
            }
            HclAppModule.HclMarker marker = frame.FrameProxy.GetMarker();
            IntPtr winHandle = frame.FrameWindow.GetWindowHandle(true);
            HclFileDialogManager.HclFileDialogInfo info = null;
            if (HclFileDialogManager.Instance.OnPopupDialog(ref info, marker, winHandle, HclFileDialogManager.Type.PDF_CONVERT, 0, "", true))
            {
                if (info == null)
                {
                    return false;
                }
                // Only this path adds 0x10000; the plain open dialog keeps the caller's bits and
                // adds only the checkbox bits.
                openattr |= 0x10000;
                if (info.ReadOnlyChecked)
                {
                    // 0x40 is the same read-only bit that OpenDocument(frame, path, readOnly)
                    // sets.
                    openattr |= 0x40;
                }
                if (info.CopyOpenChecked)
                {
                    openattr |= 0x400;
                }
                // Opentype 1 lets OpenDocument reuse the frame; only opentype 2 always sends the
                // file to a new frame.
                uint opentype = 1;
                foreach (string path in info.FileNames)
                {
                    this.OpenDocument(frame, path, opentype, openattr, null);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Replays queued opens against the current frame in the order they were asked for. The
        /// queue is cleared afterwards even when some failed, so a failed entry is never retried.
        /// Returns false if any open failed; an empty queue gives true.
        /// </summary>
        public bool DelayOpenDocument()
        {
            bool flag = true;
            for (int i = 0; i < this.listDelayOpenFiles.Count; i++)
            {
                if (!this.OpenDocument(HclApp.Instance.Current, this.listDelayOpenFiles[i].path, this.listDelayOpenFiles[i].opentype, this.listDelayOpenFiles[i].openattr, null))
                {
                    flag = false;
                }
            }
            this.listDelayOpenFiles.Clear();
            return flag;
        }

        /// <summary>
        /// True when any frame's document title equals captionTitle exactly, with case-sensitive
        /// ordinal comparison; a null title gives false.
        /// </summary>
        private bool FindFrameCaption(string captionTitle)
        {
            if (captionTitle != null)
            {
                int frameCount = HclApp.Instance.GetFrameCount();
                for (int i = 0; i < frameCount; i++)
                {
                    HclFrame frame = HclApp.Instance.GetAt(i);
                    if (frame != null)
                    {
                        string documentTitle = frame.GetDocumentTitle();
                        if ((documentTitle != null) && captionTitle.Equals(documentTitle))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Builds the header-prefixed copy path and adds a counter until it finds a name that
        /// doesn't exist on disk. The header text comes from IDS_COPY_NAME_HEADER.
        /// </summary>
        private string GetReadOnlyPathName(string filePath)
        {
            string formatString = HclApp.StringManager.GetString("IDS_COPY_NAME_HEADER", false);
            string directoryName = Path.GetDirectoryName(filePath);
            string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(filePath);
            string extension = Path.GetExtension(filePath);
            StringBuilder builder = new StringBuilder();
            builder.AppendFormat("{0}/{1} {2}{3}", new object[] { directoryName, formatString, fileNameWithoutExtension, extension });
            string str4 = builder.ToString();
            int num = 1;
            for (FileInfo info = new FileInfo(str4); info.Exists; info = new FileInfo(str4))
            {
                builder.Clear();
                // Example with header H: for "C:\d\book.cell", if "C:\d/H book.cell" exists it
                // tries "C:\d/H book[1].cell", then "[2]", and so on; the counter starts at 1.
                builder.AppendFormat("{0}/{1} {2}[{3}]{4}", new object[] { directoryName, formatString, fileNameWithoutExtension, num++, extension });
                str4 = builder.ToString();
            }
            return str4;
        }

        /// <summary>
        /// Cuts the name at the first invalid file or path character instead of removing just that
        /// character. Example: "a:b.cell" becomes "a". It takes a file name alone: the separators
        /// of a full path are invalid file-name characters.
        /// </summary>
        private string GetValidFileName(string fileName)
        {
            string str = fileName;
            string regexPattern = new string(Path.GetInvalidFileNameChars()) + new string(Path.GetInvalidPathChars());
            // Escaping keeps any regex metacharacters in the invalid-character set, such as a
            // backslash, literal inside the character class.
            Regex regex = new Regex(string.Format(@"[{0}]", Regex.Escape(regexPattern)));
            Match match = regex.Match(str);
            if (match.Success)
            {
                str = str.Substring(0, match.Index);
            }
            return str;
        }

        /// <summary>
        /// False when no frame is current; otherwise the current frame's proxy does the loading and
        /// gives the result.
        /// </summary>
        public bool LoadAutoSaveFiles(bool isEmbedded)
        {
            HclFrame current = HclApp.Instance.Current;
            return ((current != null) && current.FrameProxy.LoadAutoSaveFiles(isEmbedded));
        }

        /// <summary>
        /// With isIgnoreExt the directory is dropped as well, because GetFileNameWithoutExtension
        /// keeps only the name. isReadOnly is used only when isIgnoreExt is false. A missing
        /// extension becomes the IDS_CellFileExt one. Example: "C:\d\report.xlsx" with isIgnoreExt
        /// gives "report", then "report" with the cell extension, and Combine with the empty
        /// directory leaves that bare name. Truncation at an invalid character can cut off the
        /// extension that was just added.
        /// </summary>
        private string MakeNewFileName(string docFilePath, bool isIgnoreExt, bool isReadOnly)
        {
            string newFileName = docFilePath;
            if (isIgnoreExt)
            {
                newFileName = Path.GetFileNameWithoutExtension(newFileName);
            }
            else if (isReadOnly)
            {
                newFileName = this.GetReadOnlyPathName(newFileName);
            }
            if (!Path.HasExtension(newFileName))
            {
                string extension = HclApp.StringManager.GetString("IDS_CellFileExt", false);
                newFileName = Path.ChangeExtension(newFileName, extension);
            }
            newFileName = Path.Combine(Path.GetDirectoryName(newFileName), this.GetValidFileName(Path.GetFileName(newFileName)));
            return newFileName;
        }

        /// <summary>
        /// Picks the target frame. CHILDINDEPENDENT always creates a new one. MAINSTANDARD creates
        /// one only when the current document isn't empty. Other modes use the current frame.
        /// Without a frame the result is false.
        /// </summary>
        public bool NewDocument(HclDef.FrameMode mode)
        {
            HclFrame current = HclApp.Instance.Current;
            if (mode == HclDef.FrameMode.CHILDINDEPENDENT)
            {
                current = HclApp.Instance.CreateFrame(false);
            }
            if (((mode == HclDef.FrameMode.MAINSTANDARD) && (current != null)) && ((current.DocProxy != null) && !current.DocProxy.CheckDocumentEmpty()))
            {
                current = HclApp.Instance.CreateFrame(false);
            }
            if (current == null)
            {
                return false;
            }
            // A return value of 0 means success. On any other value the frame is closed without
            // saving, and the method returns false.
            bool bSucceeded = current.NewDocument() == 0;
            if (bSucceeded)
            {
                // Layout updates stay locked while the launcher and caption are set up, and are
                // released before the frame is shown.
                current.FrameWindow.IsUpdateLock = true;
                bool flag = false;
                // The launcher appears only in LAUNCHERON mode and when the user hasn't turned it
                // off for this app name; splash progress is pushed to 100 first.
                if ((mode == HclDef.FrameMode.LAUNCHERON) && !HclApp.RecentManager.GetLauncherDontShowAgain(HclApp.PathManager.AppName))
                {
                    flag = true;
                    HclAppMain.UpdateSplashProgress(100.0);
                    current.FrameWindow.Launcher.Show(null, true);
                }
                current.UpdateCaption();
                current.FrameWindow.IsUpdateLock = false;
                if (mode == HclDef.FrameMode.NOFRAME)
                {
                    // The window is shown once while minimized and then hidden. Its earlier
                    // WindowState is put back so that a later showing uses it.
                    WindowState windowState = current.FrameWindow.WindowState;
                    current.FrameWindow.WindowState = WindowState.Minimized;
                    current.FrameWindow.Show();
                    current.ShowFrame(false);
                    current.FrameWindow.WindowState = windowState;
                }
                else if (mode == HclDef.FrameMode.HIDDEN)
                {
                    current.ShowFrame(false);
                }
                else
                {
                    current.ShowFrame(true);
                }
                // flag records that the launcher was shown, so it is refreshed only after the
                // frame itself is visible.
                if (flag && (current.FrameWindow != null))
                {
                    current.FrameWindow.Launcher.Update(-1);
                }
            }
            else
            {
                current.CloseFrame(HclDef.FrameSaveOption.NONE);
            }
            // Runs after success and after failure alike, as long as the frame still has a window.
            if (current.FrameWindow != null)
            {
                HclApp.Framework.Update(-1, false);
            }
            return bSucceeded;
        }

        /// <summary>
        /// Works like ConvertPdfToOffice, but shows the OPEN or RECENT_FILE dialog and adds no
        /// 0x10000 bit. The caller's openattr bits are kept, and the checkbox bits are ORed in. It
        /// returns true once the dialog is confirmed, whatever the single opens give.
        /// </summary>
        public bool OpenDocument(HclFrame frame = null, uint openattr = 0, bool isRecentFile = false)
        {
            if (frame == null)
            {
                frame = HclApp.Instance.Current;
            }
            HclAppModule.HclMarker marker = frame.FrameProxy.GetMarker();
            IntPtr winHandle = frame.FrameWindow.GetWindowHandle(true);
            HclFileDialogManager.HclFileDialogInfo info = null;
            HclFileDialogManager.Type type = HclFileDialogManager.Type.OPEN;
            if (isRecentFile)
            {
                type = HclFileDialogManager.Type.RECENT_FILE;
            }
            if (HclFileDialogManager.Instance.OnPopupDialog(ref info, marker, winHandle, type, 0, "", true))
            {
                if (info == null)
                {
                    return false;
                }
                if (info.ReadOnlyChecked)
                {
                    openattr |= 0x40;
                }
                if (info.CopyOpenChecked)
                {
                    openattr |= 0x400;
                }
                uint opentype = 1;
                foreach (string path in info.FileNames)
                {
                    this.OpenDocument(frame, path, opentype, openattr, null);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Opens with opentype 1; readOnly controls only the 0x40 bit.
        /// </summary>
        public bool OpenDocument(HclFrame frame, string path, bool readOnly)
        {
            uint opentype = 1;
            uint openattr = readOnly ? ((uint) 0x40) : ((uint) 0);
            return this.OpenDocument(frame, path, opentype, openattr, null);
        }

        public bool OpenDocument(HclFrame frame, string path, uint opentype, uint openattr, string arg = null)
        {
            Func<DelayOpenFiles, bool> predicate = null;
            RoutedEventHandler handler = null;
            RoutedEventHandler handler2 = null;
            // The office utility gets the first chance at the file; if it takes the file, no frame
            // is touched and true is returned.
            if (Talretec.Office.Util.OfficeUtil.OpenOfficeFile(HclApp.ControlEngine, path, 2, true))
            {
                return true;
            }
            // When CreateFrame gives null, the checks below skip the reuse branch and fall through
            // to creating another frame further down.
            if (frame == null)
            {
                if (HclApp.Instance.Current != null)
                {
                    frame = HclApp.Instance.Current;
                }
                else
                {
                    frame = HclApp.Instance.CreateFrame(false);
                }
            }
            // The file is queued and true is returned at once. A second request for the same path
            // keeps the first request's opentype and openattr.
            if (((frame != null) && frame.IsPreview()) && ((frame.DocProxy != null) && frame.DocProxy.IsScriptRunning()))
            {
                if (predicate == null)
                {
                    predicate = x => x.path == path;
                }
                if (!this.listDelayOpenFiles.Any<DelayOpenFiles>(predicate))
                {
                    DelayOpenFiles item = new DelayOpenFiles {
                        path = path,
                        opentype = opentype,
                        openattr = openattr
                    };
                    this.listDelayOpenFiles.Add(item);
                }
                return true;
            }
            // When an edit is in progress and can't be ended, opening is refused with a warning
            // and focus goes back to the editing view.
            if (((frame != null) && (frame.DocProxy != null)) && (frame.DocProxy.IsEditingMode() && !frame.DocProxy.EndEditMode(true, false, false)))
            {
                string str = HclDlgApp.ControlEngine.StringManager.GetFormatString("SSERROR_FILE_OPEN_DENIED_WHILE_EDITING");
                HclDlgApp.ControlEngine.Framework.WarningMessage(str, "", 0, null);
                frame.FrameWindow.FocusEditingView();
                return false;
            }
            // Bit 0x800 is passed as isAutomation, so automation opens skip the already-open
            // check. For a repeated open the sheet tab view is told not to take focus when it
            // loads.
            if (this.CheckDocIsOpenedOrActive(path, (openattr & 0x800) == 0x800))
            {
                Talretec.Controls.MessageBox.Show(HclApp.ControlEngine, HclApp.StringManager.GetString("IDS_ALREADY_OPEN_FILENAME", true), HclApp.ControlEngine.StringManager.AppName, Talretec.Controls.MessageBox.ButtonStyle.OK, Talretec.Controls.MessageBox.IconStyle.INFORMATION, null, null, 0);
                if (frame.LayoutManager.GetActiveLayoutType() == HclDef.FrameLayout.NORMAL)
                {
                    frame.LayoutManager.HclNormalLayout.SheetTabView.FocusOnLoaded = false;
                }
                return false;
            }
            // Waits until the normal layout has loaded before returning. It is only set from the
            // Loaded event or when the layout is already loaded, so it is waited on only where the
            // layout and its sheet tab view exist.
            ManualResetEvent openDocAvailableEvent = new ManualResetEvent(false);
            if (frame != null)
            {
                if (frame.FrameWindow.Launcher != null)
                {
                    frame.FrameWindow.Launcher.Close();
                }
                // flag decides whether this frame takes the document. Opentype 2 never reuses it.
                // A frame with an attached document is reused only if that document is empty or
                // the path is a supported image type. Any other frame gets a new document and is
                // reused. Example: opentype 1 into a frame holding a non-empty document, with a
                // path that isn't an image, leaves flag false and moves on to a new frame.
                bool flag = true;
                if (opentype == 2)
                {
                    flag = false;
                }
                else if (frame.IsAttachDocument())
                {
                    flag = frame.DocProxy.CheckDocumentEmpty() || frame.DocProxy.IsSupportImageType(path);
                }
                else
                {
                    frame.NewDocument();
                }
                if (flag)
                {
                    // When the engine reports the app as not visible, the frame is loaded hidden.
                    // Shell opens also turn on the status progress bar, and a minimized window is
                    // restored.
                    if (HclAppModule.HclEngineProxy.GetInstance().IsAppVisible())
                    {
                        frame.ShowFrame(true);
                        if ((arg != null) && (arg.CompareTo("shellopen") == 0))
                        {
                            frame.EnableStatusProgressBar(true);
                        }
                        if (frame.FrameWindow.WindowState == WindowState.Minimized)
                        {
                            frame.FrameWindow.WindowState = WindowState.Normal;
                        }
                    }
                    else
                    {
                        frame.ShowFrame(false);
                    }
                    bool flag2 = false;
                    // Without a normal layout and sheet tab view, flag2 stays false and the method
                    // returns false without loading anything.
                    if (((frame != null) && (frame.LayoutManager != null)) && ((frame.LayoutManager.HclNormalLayout != null) && (frame.LayoutManager.HclNormalLayout.SheetTabView != null)))
                    {
                        if (handler == null)
                        {
                            handler = delegate (object s, RoutedEventArgs e) {
                                openDocAvailableEvent.Set();
                            };
                        }
                        if (frame.LayoutManager.HclNormalLayout.IsLoaded)
                        {
                            openDocAvailableEvent.Set();
                        }
                        else
                        {
                            frame.LayoutManager.HclNormalLayout.Loaded += handler;
                        }
                        // The engine load, with the dispatcher pump inside it, runs before the
                        // wait, so a Loaded event that is still pending can fire and set the event
                        // before WaitOne.
                        flag2 = OpenDocumentFromEngineAsync(path, opentype, openattr, arg, frame);
                        openDocAvailableEvent.WaitOne();
                        // Unsubscribing stops a later Loaded of the same layout from reaching the
                        // event after it is disposed below.
                        frame.LayoutManager.HclNormalLayout.Loaded -= handler;
                    }
                    openDocAvailableEvent.Dispose();
                    return flag2;
                }
            }
            // Reached when the frame can't take the document or no frame was available; the file
            // goes into a newly created frame.
            HclFrame frame2 = HclApp.Instance.CreateFrame(false);
            bool bSucceeded = false;
            if (frame2 != null)
            {
                frame2.NewDocument();
                // Bit 0x1000 keeps the new frame hidden; otherwise it takes the maximized state of
                // the original frame, or else normal size.
                if ((openattr & 0x1000) == 0)
                {
                    if ((frame != null) && (frame.FrameWindow.GetWindowState() == WindowState.Maximized))
                    {
                        frame2.FrameWindow.Maximize();
                    }
                    else
                    {
                        frame2.FrameWindow.Normalize();
                    }
                    frame2.ShowFrame(true);
                }
                else
                {
                    frame2.ShowFrame(false);
                }
                // The event can still be used here because it is only ever set inside the reuse
                // branch, and that branch always returns.
                if (((frame2 != null) && (frame2.LayoutManager != null)) && ((frame2.LayoutManager.HclNormalLayout != null) && (frame2.LayoutManager.HclNormalLayout.SheetTabView != null)))
                {
                    if (handler2 == null)
                    {
                        handler2 = delegate (object s, RoutedEventArgs e) {
                            openDocAvailableEvent.Set();
                        };
                    }
                    if (frame2.LayoutManager.HclNormalLayout.IsLoaded)
                    {
                        openDocAvailableEvent.Set();
                    }
                    else
                    {
                        frame2.LayoutManager.HclNormalLayout.Loaded += handler2;
                    }
                    bSucceeded = OpenDocumentFromEngineAsync(path, opentype, openattr, arg, frame2);
                    openDocAvailableEvent.WaitOne();
                    frame2.LayoutManager.HclNormalLayout.Loaded -= handler2;
                }
                // On failure the new frame's document is marked invalid and the frame is closed
                // without saving, so no empty window is left behind.
                if (!bSucceeded)
                {
                    frame2.DocProxy.SetValid(false);
                    frame2.CloseFrame(HclDef.FrameSaveOption.NONE);
                }
            }
            openDocAvailableEvent.Dispose();
            return bSucceeded;
        }

        /// <summary>
        /// Opentype 1, no attribute bits, and "dropFile" as the argument passed on to the engine.
        /// </summary>
        public bool OpenDocumentByDrop(HclFrame frame, string path)
        {
            return this.OpenDocument(frame, path, 1, 0, "dropFile");
        }

        /// <summary>
        /// Opens the paths in order and stops at the first folder, empty converted path or failed
        /// open; later paths are never tried. Example: [a.cell, a folder, b.cell] opens a.cell,
        /// warns about the folder, skips b.cell, and returns true. Returns true if at least one
        /// path opened before the stop.
        /// </summary>
        public bool OpenDocumentByShell(string[] paths)
        {
            bool flag = false;
            foreach (string str in paths)
            {
                // GetAttributes throws for a missing or inaccessible path; the catch lets such a
                // path go on to the open attempt.
                try
                {
                    // A folder is caught whatever other attributes it has.
                    if ((System.IO.File.GetAttributes(str) & FileAttributes.Directory) == FileAttributes.Directory)
                    {
                        string str2 = HclDlgApp.ControlEngine.StringManager.GetFormatString("IDS_DISABLE_OPEN_FOLDER");
                        HclDlgApp.ControlEngine.Framework.WarningMessage(str2, "", 0, null);
                        break;
                    }
                }
                catch
                {
                }
                uint pActualOpenAttribute = 0;
                // The proxy can rewrite the path and, through the ref argument, set the attribute
                // bits used for this open; they start at 0.
                string str4 = HclApp.Instance.AppProxy.ConvertIfNetfficePath(str, ref pActualOpenAttribute);
                if (string.IsNullOrEmpty(str4) || !this.OpenDocument(null, str4, 1, pActualOpenAttribute, "shellopen"))
                {
                    break;
                }
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// Runs on the caller's thread. After a successful proxy load it refreshes the caption and
        /// layout, flags the active sheet tab for scrolling and activates the frame. On failure
        /// nothing is refreshed and false is returned. Callers make sure the normal layout and
        /// sheet tab view exist before calling.
        /// </summary>
        private static bool OpenDocumentFromEngineAsync(string path, uint opentype, uint openattr, string arg, HclFrame frame)
        {
            // Invoking an empty delegate at ContextIdle from the UI thread first runs every
            // pending dispatcher operation of higher priority, such as layout, render and Loaded,
            // before the engine loads.
            frame.FrameWindow.Dispatcher.Invoke(new System.Action(delegate {
            }), DispatcherPriority.ContextIdle, new object[0]);
            bool flag = false;
            if (frame.FrameProxy.OpenDocument(path, opentype, openattr, arg))
            {
                frame.UpdateCaption();
                frame.UpdateLayout(-1);
                frame.LayoutManager.HclNormalLayout.SheetTabView.UpdateActiveTabScroll = true;
                frame.FrameProxy.OnActivate(true);
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// Loads the file into a hidden new frame and prints it to the given printer. On a failed
        /// load the hidden frame is closed.
        /// </summary>
        public bool PrintDocFromShell(string filePath, string PrinterName, string PrinterDriver, string PrinterPort)
        {
            HclFrame frame = HclApp.Instance.CreateFrame(false);
            if (frame != null)
            {
                frame.NewDocument();
                frame.ShowFrame(false);
                if (frame.FrameProxy.OpenDocument(filePath, 1, 0, null))
                {
                    // The print result isn't checked; once the load succeeds the method returns
                    // true and leaves the hidden frame open.
                    frame.FrameProxy.PrintDocFromShell(PrinterName, PrinterDriver, PrinterPort);
                    return true;
                }
                frame.DocProxy.SetValid(false);
                frame.CloseFrame(HclDef.FrameSaveOption.NONE);
            }
            return false;
        }

        public bool SaveImageFile(string filePath)
        {
            return false;
        }

        /// <summary>
        /// Example: fileName "book.cell", directoryPath "C:\d", read-only with read-only text R and
        /// application caption A gives the title "book.cell [C:\d] [R] - A". The returned caption,
        /// "book.cell [C:\d]", has no read-only or application part. For a sheet group the
        /// IDS_TITLE_GROUP text is added after a space.
        /// </summary>
        public string SetFrameCaption(HclFrame frame, string fileName, string directoryPath, bool isReadOnly, bool isSheetGroup)
        {
            string captionTitle = null;
            StringBuilder builder = new StringBuilder();
            if (string.IsNullOrEmpty(directoryPath))
            {
                captionTitle = fileName;
            }
            else
            {
                builder.Clear();
                builder.AppendFormat("{0} [{1}]", fileName, directoryPath);
                captionTitle = builder.ToString();
            }
            if (isSheetGroup)
            {
                string str4 = HclApp.StringManager.GetString("IDS_TITLE_GROUP", false);
                builder.Clear();
                builder.AppendFormat("{0} {1}", captionTitle, str4);
                captionTitle = builder.ToString();
            }
            // captionTitle is null only when fileName is null, directoryPath is empty and
            // isSheetGroup is false; the window titles are then left as they were and null is
            // returned.
            if (captionTitle != null)
            {
                string caption = HclApp.Instance.Caption;
                string str6 = HclApp.StringManager.GetString("IDS_TaskTitle", false);
                // AppTitle follows the same layout as Title but ends with the IDS_TaskTitle string
                // instead of the application caption.
                StringBuilder builder2 = new StringBuilder();
                builder.Clear();
                builder2.Clear();
                if (isReadOnly)
                {
                    string str8 = HclApp.StringManager.GetString("IDS_ReadOnlyTitle", false);
                    builder.AppendFormat("{0} [{1}] - {2}", captionTitle, str8, caption);
                    builder2.AppendFormat("{0} [{1}] - {2}", captionTitle, str8, str6);
                }
                else
                {
                    builder.AppendFormat("{0} - {1}", captionTitle, caption);
                    builder2.AppendFormat("{0} - {1}", captionTitle, str6);
                }
                frame.FrameWindow.Title = builder.ToString();
                frame.FrameWindow.AppTitle = builder2.ToString();
            }
            return captionTitle;
        }

        public static HclFileManager Instance
        {
            get
            {
                if (s_Instance == null)
                {
                    s_Instance = new HclFileManager();
                }
                return s_Instance;
            }
        }

        /// <summary>
        /// Holds the arguments of a put-off OpenDocument call. arg isn't stored, so replayed opens
        /// pass null and lose drop or shell handling.
        /// </summary>
        private struct DelayOpenFiles
        {
            public string path;
            public uint opentype;
            public uint openattr;
        }
    }
}
