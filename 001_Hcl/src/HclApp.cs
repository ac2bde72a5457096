/*
 * Runs the application layer as a lazily created singleton that links the managed frame objects to
 * a native engine reached through HclAppProxy. Most manager properties simply forward to
 * HclDlgApp. At startup, PreProcessShellCommand may create the proxy and register or unregister
 * the server. CreateAppEngine then builds the resource sites and the native instance,
 * InitAppEngine and PostInitAppEngine initialize it and hook the thread message filter, and
 * ProcessShellCommand creates frames and documents for the shell command. While running, the class
 * keeps the list of HclFrame objects, drives idle work from WPF's ComponentDispatcher message
 * filter, and answers native callbacks such as CreateNewFrame. ExitAppEngine unhooks the filter
 * and disposes the proxy.
 */
using System;
using System.Collections.Generic;
using System.Windows.Interop;

using Talretec.Controls;
using static Talretec.Controls.AttrType;
using Talretec.Controls.Widgets;
using Talretec.Controls.Views;
using Talretec.Controls.Manager;
using Talretec.Controls.Native;
using Talretec.Frame;
using Talretec.Frame.Loader;
using Talretec.Office.Dlg;
using Talretec.Office.Util;
using Talretec.Static;
using Hcl.Widgets;
using Hcl.Popup;
using static Hcl.Define.HclDef;
using HclAppModule;
using TalretecOfficeModule;

namespace Hcl
{
    /// <summary>
    /// hcell 메인 모듈
    /// 관리매니저 생성 및 프레임생성
    /// </summary>
    internal sealed class HclApp : IHclAppSiteCli
    {
        #region 멤버변수

        // 프레임워크 관련 프로퍼티
        private static HclApp s_Instance = null;
        /// <summary>
        /// Holds every frame returned by CreateFrame until RemoveFrame drops it; all frame lookups
        /// below are linear scans of this list in insertion order.
        /// </summary>
        private List<HclFrame> hclFrames = null;

        /// <summary>
        /// Idle-loop state: isIdle turns false once OnIdle reports no more idle work, and idleCount
        /// is the pass number handed to OnIdle; IsIdleMessage decides when both are reset.
        /// </summary>
        private bool isIdle = true;
        private int idleCount = 0;

        /// <summary>
        /// OnIdle keeps returning true while its count is at most 2, so one idle period runs passes
        /// 0, 1, 2 and 3 (four calls) and stops after pass 3 returns false.
        /// </summary>
        private static int MAX_IDLE_COUNT = 2;
        /// <summary>
        /// Set once the proxy's ClearMemory has run, so the one-time first-idle clear is skipped if
        /// memory was already cleared.
        /// </summary>
        private bool clearMemory = false;

        #endregion

        #region 프로퍼티

        /// <summary>
        /// The first access runs the private constructor, which also installs the frame engine and
        /// other objects on HclDlgApp; creation has no locking.
        /// </summary>
        public static HclApp Instance
        {
            get
            {
                if (s_Instance == null)
                    s_Instance = new HclApp();
                return s_Instance;
            }
        }

        public HclAppProperty AppProperty
        {
            // Stored on HclDlgApp rather than here, so both singletons see the same property
            // object.
            get { return HclDlgApp.Instance.AppProperty; }
        }

        public FrameEngine FrameEngine
        {
            get
            {
                return HclDlgApp.Instance.FrameEngine;
            }
            private set
            {
                HclDlgApp.Instance.FrameEngine = value;
            }
        }

        public HclAppProxy AppProxy { get; private set; }

        /// <summary>
        /// With no proxy, the getter falls back to the IDS_AppTitle resource string and the setter
        /// does nothing.
        /// </summary>
        public string Caption
        {
            get
            {
                if (this.AppProxy != null)
                    return this.AppProxy.GetCaption();
                return StringManager.GetString("IDS_AppTitle");
            }
            set
            {
                if (this.AppProxy != null)
                    this.AppProxy.SetCaption(value);
            }
        }

        public HclFrame Current
        {
            get
            {
                // Maps the frame manager's current FrameWindow to its HclFrame; null when there is
                // no current window or it is not in hclFrames.
                return this.Get(FrameManager.CurrentFrame);
            }
        }

        public HclSmartTag SmartTag { get; set; } // 빠른 서식 지우기 태그

        #region 엔진 관리자

        /// <summary>
        /// These static managers are read through to HclDlgApp on every access, so they reflect
        /// whatever HclDlgApp holds at that moment.
        /// </summary>
        public static CommandManager CommandManager
        {
            get { return HclDlgApp.CommandManager; }
        }

        public static UxXmlLoader UxXmlLoader
        {
            get { return HclDlgApp.UxXmlLoader; }
        }

        public static FrameManager FrameManager
        {
            get { return HclDlgApp.FrameManager; }
        }

        public static DataSourceManager DataSourceManager
        {
            get { return HclDlgApp.DataSourceManager; }
        }

        public static Talretec.Controls.Engine ControlEngine
        {
            get { return HclDlgApp.ControlEngine; }
        }

        public static OfficeFramework Framework
        {
            get { return HclDlgApp.Framework; }
        }

        public static ContextMenuManager ContextMenuManager
        {
            get { return HclDlgApp.ContextMenuManager; }
        }

        public static ActorManager ActorManager
        {
            get { return HclDlgApp.ActorManager; }
        }

        public static UpdaterManager UpdaterManager
        {
            get { return HclDlgApp.ControlEngine.UpdaterManager; }
        }

        public static StringManager StringManager
        {
            get { return HclDlgApp.StringManager; }
        }

        public static PathManager PathManager
        {
            get { return HclDlgApp.PathManager; }
        }

        public static ImageManager ImageManager
        {
            get { return HclDlgApp.ImageManager; }
        }

        public static SkinManager SkinManager
        {
            get { return HclDlgApp.SkinManager; }
        }

        public static HclRecentManager RecentManager
        {
            // The 'as' cast yields null when HclDlgApp's recent manager is not an
            // HclRecentManager.
            get { return HclDlgApp.RecentManager as HclRecentManager; }
        }
        #endregion

        #region 리소스 사이트 참조

        /// <summary>
        /// The resource sites are created in CreateAppEngine and handed to the native instance
        /// there; they stay null until that call.
        /// </summary>
        public ShapeEngineResSite ShapeEngineResSite
        {
            get;
            set;
        }

        public UIEngineResSite UIEngineResSite
        {
            get;
            set;
        }

        public EditorResSite EditorResSite
        {
            get;
            set;
        }

        public TableResSite TableResSite
        {
            get;
            set;
        }

        public ChartResSite ChartResSite
        {
            get;
            set;
        }

        public DiagramEngineResSite DiagramEngineResSite
        {
            get;
            set;
        }

        public HclAppMain AppMain
        {
            get;
            set;
        }
        #endregion

        #endregion

        #region 생성자

        /// <summary>
        /// 생성자
        /// </summary>
        HclApp()
        {
            // The frame list must exist before any message filter or CreateFrame call touches it.
            this.hclFrames = new List<HclFrame>();
            this.FrameEngine = new HclFrameEngine();

            // These are set on HclDlgApp so shared code can reach the current maker and document
            // manager of this application.
            HclDlgApp.Instance.CurrentMakerGetter = new HclCurrentMakerGetter();
            HclDlgApp.Instance.DocumentsManager = new HclDocumentsManager();

            this.clearMemory = false;
        }

        #endregion

        #region 이벤트 핸들러

        /// <summary>
        /// tempMsg is a scratch buffer for PeekMessage, and firstIdle makes the first OnIdle call
        /// clear native memory once.
        /// </summary>
        MSG tempMsg = new MSG();
        bool firstIdle = true;
        /// <summary>
        /// Runs for each thread message. It returns at once when there are no frames, or when a
        /// modal loop is active and no range picker is running. Otherwise it calls OnIdle with an
        /// increasing count while the queue is empty and idle work remains. The PeekMessage flags
        /// of 0 only look and do not remove the message. The handled flag is never set.
        /// </summary>
        public void OnThreadFilterMessage(ref MSG msg, ref Boolean handled)
        {
            if (this.hclFrames.Count == 0)
                return;

            if (ComponentDispatcher.IsThreadModal && !this.AppProxy.IsRangePickerRunning())
                return;
            
            while (this.isIdle && !NativeMethods.PeekMessage(ref tempMsg, IntPtr.Zero, (uint)0, (uint)0, (uint)0))
            {
                // send these messages before going idle
                this.isIdle = this.OnIdle(this.idleCount++);
            }
            // A message that counts as user activity starts a new idle period at pass 0.
            if (IsIdleMessage(msg))
            {
                // reset idle state after pumping "normal" message
                this.isIdle = true;
                this.idleCount = 0;
            }
        }

        /// <summary>
        /// Timer messages count as activity only while the left mouse button is held, since a set
        /// high byte from GetKeyState means the key is down. Mouse moves, non-client mouse moves,
        /// paint and system timer messages never reset the idle state.
        /// </summary>
        bool IsIdleMessage(MSG msg)
        {
            if (msg.message == WinDef.WM_TIMER && (NativeMethods.GetKeyState(WinDef.VK_LBUTTON) & 0xff00) == 0)
                return false;

            if (msg.message == WinDef.WM_MOUSEMOVE || msg.message == 0x00A0 /* WM_NCMOUSEMOVE */ ||
                msg.message == WinDef.WM_PAINT || msg.message == WinDef.WM_SYSTIMER)
                return false;

            return true;
        }

        #endregion

        #region 메소드

        /// <summary>
        /// AppEngine 생성
        /// </summary>
        public bool CreateAppEngine()
        {
            // All six sites are created anew on each call and bound to the control engine before
            // being passed to the native instance.
            this.ShapeEngineResSite = new ShapeEngineResSite(ControlEngine);
            this.UIEngineResSite = new UIEngineResSite(ControlEngine);
            this.EditorResSite = new EditorResSite(ControlEngine);
            this.TableResSite = new TableResSite(ControlEngine);
            this.ChartResSite = new ChartResSite(ControlEngine);
            this.DiagramEngineResSite = new DiagramEngineResSite(ControlEngine);

            // A proxy created earlier by PreProcessShellCommand is reused.
            if (this.AppProxy == null)
                this.AppProxy = new HclAppProxy();

            this.AppProxy.CreateInstance(FrameEngine.ControlEngine.Framework as IOfficeFrameworkSiteCli,
                                         this.ShapeEngineResSite, this.UIEngineResSite, this.EditorResSite, this.TableResSite,
                                         this.ChartResSite, this.DiagramEngineResSite);

            // When the native instance is invalid, SetSite is skipped, so the native side never
            // gets this object as its callback site.
            if (!this.AppProxy.IsValidNativeInstance())
                return false;

            this.AppProxy.SetSite(this);

            return true;
        }

        /// <summary>
        /// AppEngine 초기화
        /// </summary>
        public void InitAppEngine(bool embedded, int automationMode)
        {
            // Requires CreateAppEngine to have set AppProxy first.
            this.AppProxy.InitInstance(embedded, automationMode);
        }

        public bool PostInitAppEngine()
        {
            if (this.AppProxy == null)
                return false;

            // Thread Message Hook
            ComponentDispatcher.ThreadFilterMessage += new ThreadMessageEventHandler(this.OnThreadFilterMessage);
            // The filter is subscribed before PostInitInstance runs and stays subscribed whatever
            // that call returns.
            return this.AppProxy.PostInitInstance();
        }

        public void DelayInitialize()
        {
            this.AppProxy.DelayInitialize();
        }

        /// <summary>
        /// AppEngine 소멸
        /// </summary>
        public void ExitAppEngine()
        {
            // A new delegate is passed to unsubscribe, which still matches because delegate
            // equality compares the target and method.
            this.AppMain = null;
            
            // Thread Message Unhook
            ComponentDispatcher.ThreadFilterMessage -= new ThreadMessageEventHandler(this.OnThreadFilterMessage); 

            if (this.AppProxy != null)
            {
                // The proxy is disposed but AppProxy keeps the reference.
                this.AppProxy.Dispose();
            }

            // 최적화에서 웹 브라우저 삭제
            TalretecWebBrowserUtil.Shutdown();
            // The embedded web browser support is shut down and closed after the native engine.
            TalretecWebBrowserUtil.Close();
        }


        /// <summary>
        /// HclApp 종료
        /// </summary>
        public bool Exit()
        {
            // The all-close flag is raised only for the duration of CloseAllFrames and then
            // cleared, whether or not closing succeeded.
            FrameManager.isAsyncAllClose = true;
            bool bRet = this.CloseAllFrames();
            FrameManager.isAsyncAllClose = false;

            return bRet;
        }
        
        public bool ProcessShellCommand(CommandParser commandParser, bool isStart)
        {
            bool bRet = false, isAutomated = false, isEmbeded = false;

            // FileOpen opens the shell paths and, if that succeeds with no frame yet, adds a frame
            // and a new SDI document. Empty, FileNew and FileDDE create a frame and a new SDI
            // document. The automated, embedded and register branches use EDT, OLE and PRV
            // documents.
            switch (commandParser.ShellCommand)
            {
                case CommandParser.ShellCommandType.FileOpen:
                    bRet = HclFileManager.Instance.OpenDocumentByShell(commandParser.SourcePaths);
                    if(bRet && this.hclFrames.Count == 0)
                    {
                        HclApp.Instance.CreateFrame();

                        HclFileManager.Instance.NewDocument(FrameMode.SDI);
                    }
                    
                    break;
                case CommandParser.ShellCommandType.Empty:
                case CommandParser.ShellCommandType.FileNew:
                case CommandParser.ShellCommandType.FileDDE:
                    if (HclApp.Instance.CreateFrame() == null)
                    {
                        bRet = false;
                        break;
                    }

                    bRet = HclFileManager.Instance.NewDocument(FrameMode.SDI);
                    break;
                case CommandParser.ShellCommandType.appAutomated:
                    // The automated frame is flagged on its window, and the class objects are
                    // registered before the EDT document is created.
                    if (HclApp.Instance.CreateFrame(true) == null)
                    {
                        bRet = false;
                        break;
                    }

                    this.RegisterClassObjects();
                    bRet = HclFileManager.Instance.NewDocument(FrameMode.EDT);
                    isAutomated = true;
                    break;
                case CommandParser.ShellCommandType.appEmbedded:
                    if (HclApp.Instance.CreateFrame() == null)
                    {
                        bRet = false;
                        break;
                    }

                    this.RegisterDocObject();
                    bRet = HclFileManager.Instance.NewDocument(FrameMode.OLE);
                    isEmbeded = true;
                    break;
                case CommandParser.ShellCommandType.AppRegister:
                case CommandParser.ShellCommandType.AppUnregister:
                    if (HclApp.Instance.CreateFrame() == null)
                    {
                        bRet = false;
                        break;
                    }

                    bRet = HclFileManager.Instance.NewDocument(FrameMode.PRV);
                    break;
                case CommandParser.ShellCommandType.FilePrint:
                    bRet = HclFileManager.Instance.PrintDocFromShell(commandParser.SourcePath, null, null, null);
                    // Print commands print the document and then close all frames through Exit.
                    this.Exit();
                    break;
                case CommandParser.ShellCommandType.FilePrintTo:
                    bRet = HclFileManager.Instance.PrintDocFromShell(commandParser.SourcePath, commandParser.PrinterName, commandParser.PrinterDriver, commandParser.PrinterPort);
                    this.Exit();
                    break;
                case CommandParser.ShellCommandType.FileVfs:
                    // The VFS path is decoded by the native proxy before it is opened with no
                    // frame argument.
                    bRet = HclFileManager.Instance.OpenDocument(null, Instance.AppProxy.DecodeVfsPath(commandParser.SourcePath, true), false);
                    break;
                // Unknown commands return false at once and skip the auto-save step.
                default:
                    return false;
            }

            // Auto-save files load only on a successful, non-automated start from FileOpen or
            // Empty. Only the appEmbedded branch sets isEmbeded, so it is false here.
            if (bRet && !isAutomated)
            {
                if (isStart)
                {
                    if (commandParser.ShellCommand == CommandParser.ShellCommandType.FileOpen ||
                        commandParser.ShellCommand == CommandParser.ShellCommandType.Empty)
                    {
                        // autosave load or save
                        HclFileManager.Instance.LoadAutoSaveFiles(isEmbeded);
                    }
                }
            }

            return bRet;
        }

        /// <summary>
        /// Runs before the engine exists, so it creates the proxy on demand; commands other than
        /// register and unregister do nothing.
        /// </summary>
        public void PreProcessShellCommand(CommandParser commandParser)
        {
            switch (commandParser.ShellCommand)
            {
                case CommandParser.ShellCommandType.AppRegister:
                    if (this.AppProxy == null)
                        this.AppProxy = new HclAppProxy();
                    this.AppProxy.RegisterServer(true);
                    break;
                case CommandParser.ShellCommandType.AppUnregister:
                    if (this.AppProxy == null)
                        this.AppProxy = new HclAppProxy();
                    this.AppProxy.RegisterServer(false);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The native proxy idles on every pass. On the first call ever, native memory is cleared
        /// unless it was already cleared. Frames idle only on pass 0. The return value tells the
        /// filter loop whether to call again.
        /// </summary>
        public bool OnIdle(int idleCount)
        {
            this.AppProxy.OnIdle(idleCount);

            if (firstIdle)
            {
                ClearNativeMemory(true);
                firstIdle = false;
            }

            if (idleCount == 0)
            {
                foreach (HclFrame hFrame in hclFrames)
                {
                    hFrame.OnIdle();
                }
            }
            return (idleCount <= MAX_IDLE_COUNT);
        }

        public bool CloseAllFrames()
        {
            // With no proxy, nothing is closed and false is returned.
            if(this.AppProxy != null)
                return this.AppProxy.CloseAllFrames();

            return false;
        }
       
        /// <summary>
        /// 프레임 생성
        /// </summary>
        public HclFrame CreateFrame(bool isAutomated = false)
        {
            // Native HCell이 생성중인 경우 프레임 생성 금지
            if (this.AppProxy == null || !this.AppProxy.CanCreateNewFrame())
                return null;

            // Returns null while the proxy is missing or refuses a new frame. Otherwise the frame
            // is registered in hclFrames before any document is attached to it.
            HclFrame newFrame = new HclFrame();
            if (newFrame != null)
            {
                this.hclFrames.Add(newFrame);

                // IsAutomated is set only when the frame has a window.
                if (newFrame.FrameWindow != null)
                    newFrame.FrameWindow.IsAutomated = isAutomated;
            }

            return newFrame;
        }
        /// <summary>
        /// 프레임 제거
        /// </summary>
        public void RemoveFrame(HclFrame frame)
        {
            // Only removes the frame from tracking; it does not close it.
            this.hclFrames.Remove(frame);
        }

        /// <summary>
        /// 해당 FrameProxy의 hclframe을 반환
        /// </summary>
        public HclFrame GetFrame(HclAppModule.HclFrameProxy frameProxy)
        {
            foreach (HclFrame frame in hclFrames)
            {
                // Matches by reference, so only the exact proxy object of a tracked frame is
                // found.
                if(frame.FrameProxy == frameProxy)
                    return frame;
            }
            return null;
        }

        public HclFrame GetFrame(string filePath)
        {
            // A null or empty path never matches. Otherwise the first frame whose document path
            // equals filePath exactly, with case sensitivity, is returned.
            if(string.IsNullOrEmpty(filePath))
                return null;

            foreach (HclFrame frame in hclFrames)
            {
                string s = frame.GetDocumentPath();
                if (filePath.Equals(s))
                    return frame;

            }
            return null;
        }

        public HclFrame GetAt(int index)
        {
            // An index outside 0 to GetFrameCount() - 1 throws from the List indexer.
            return hclFrames[index];
        }

        public int GetFrameCount()
        {
            return this.hclFrames.Count;
        }

        public void RegisterDRMModule()
        {
            this.AppProxy.RegisterDRMModule();
        }

        public void ClearNativeMemory(bool isFirst)
        {
            // With isFirst true, the clear is skipped if one already ran; with false, it always
            // clears when a proxy exists. The flag is set before ClearMemory runs.
            if (isFirst && clearMemory)
                return;

            if (this.AppProxy != null)
            {
                this.clearMemory = true;
                this.AppProxy.ClearMemory();
            }
        }

        #region Private

        private void ClearFrame()
        {
            // Empties the tracking list without closing the frames.
            this.hclFrames.Clear();
        }

        private HclFrame Get(FrameWindow frameWindow)
        {
            // Finds the frame by window reference; a null window gives null.
            if (frameWindow == null)
                return null;

            foreach (HclFrame frame in hclFrames)
            {
                if (frame.FrameWindow == frameWindow)
                    return frame;
            }
            return null;
        }
        #endregion

        #region HclAppSite 콜백 함수

        /// <summary>
        /// Called by ProcessShellCommand for automated starts and by the native side through the
        /// site interface.
        /// </summary>
        public void RegisterClassObjects()
        {
            this.AppProxy.RegisterClassObjects();
        }

        public void RegisterDocObject()
        {
            this.AppProxy.RegisterDocObject();
        }

        /// <summary>
        /// Native callback that creates a frame and a new document. On success it shows the frame
        /// unless nCmdShow is SW_HIDE; on failure it closes the frame without saving. In both cases
        /// it returns the frame's proxy.
        /// </summary>
        public HclFrameProxy CreateNewFrame(int nCmdShow)
        {
            HclFrame newFrame = CreateFrame();
            if (newFrame == null)
                return null;

            if (newFrame.NewDocument() == (int)GenericResult.SUCCESS)
            {
                if (nCmdShow == WinDef.SW_HIDE)
                    newFrame.ShowFrame(false);
                else
                    newFrame.ShowFrame(true);
            }
            else
            {
                newFrame.CloseFrame(FrameSaveOption.kNoSave);
            }

            return newFrame.FrameProxy;
        }

        public IHclSmartTagSiteCli CreateSmartTag()
        {
            // Each call replaces the previous SmartTag with a new one.
            this.SmartTag = new HclSmartTag();
            return this.SmartTag;
        }

        public void InitHNetComService()
        {
            // Does nothing until the frame engine has a control engine.
            if (Instance.FrameEngine.ControlEngine == null)
                return;

            Instance.FrameEngine.StartVCServiceHost();

            Instance.FrameEngine.SetHNetCommunicateHandler(null, HNetStatusCommunicateHandler);
        }

        public void InitHNetComServiceManual()
        {
            // Builds the argument string "-F HFK_VC HFK_SI" for the manual host start.
            string arg = String.Format("-F {0} {1}", "HFK_VC", "HFK_SI");

            Instance.FrameEngine.StartHNetHostServiceManual(arg);

            Instance.FrameEngine.SetHNetCommunicateHandler(null, HNetStatusCommunicateHandler);
        }

        void HNetStatusCommunicateHandler(object sender, int status, string functionKey)
        {
            // Only statuses 1, 2 and 5 are handled; all others return at once.
            if (status != 1 &&
                status != 2 &&
                status != 5)
                return;

            #region Voice Control Status

            if (functionKey.Equals("HFK_VC") ||
                functionKey.Equals("HFK_COM"))
            {
                int count = Instance.GetFrameCount();
                HclFrame frame = null;

                Label voiceLabel = null;
                IView voiceStatusDescription = null;
                IView voiceStatusSeparator = null;

                // The voice label and its separator are first hidden in every frame's status bar,
                // so only the current frame can show them afterward.
                for (int i = 0; i < count; ++i)
                {
                    frame = Instance.GetAt(i);
                    voiceLabel = frame.FrameWindow.StatusBarPanel.Find("IDC_VoiceStatus", true) as Label;

                    if (voiceLabel != null)
                    {
                        voiceLabel.Caption = "";
                        voiceLabel.Visibility = Visibility.HIDE;
                    }

                    voiceStatusSeparator = frame.FrameWindow.StatusBarPanel.Find("StatusBarVoiceStatusSeparator", true);
                    if (voiceStatusSeparator != null)
                    {
                        voiceStatusSeparator.Visibility = Visibility.HIDE;
                    }
                }

                voiceLabel = Instance.Current.FrameWindow.StatusBarPanel.Find("IDC_VoiceStatus", true) as Label;
                voiceStatusDescription = Instance.Current.FrameWindow.StatusBarPanel.Find("StatusBarDescription", true);
                voiceStatusSeparator = Instance.Current.FrameWindow.StatusBarPanel.Find("StatusBarVoiceStatusSeparator", true);

                // The waiting text is shown in brackets only for status 1 from HFK_VC. Statuses 2
                // and 5, or HFK_COM, leave the label hidden.
                if (voiceLabel != null && status == 1 &&
                    functionKey.Equals("HFK_VC"))
                {
                    voiceLabel.Caption = "[" + StringManager.GetString("IDS_VoiceControlWait") + "]";
                    voiceLabel.Visibility = Visibility.SHOW;

                    if (voiceStatusDescription != null && voiceStatusSeparator != null)
                    {
                        // The separator follows the description's visibility, so it appears only
                        // when the description is also showing.
                        voiceStatusSeparator.Visibility = voiceStatusDescription.Visibility;
                    }

                }
            }
            #endregion
        }
        #endregion
        #endregion
    }
}
