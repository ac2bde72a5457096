/*
 * Command actors for the Netffice drive, the asset download dialog, a local search page, the
 * smart-tools connection dialogs and the chat-bot workspace. Each actor checks its preconditions
 * in order: proxy or dialog usability, a DRM check, or whether an add-in executable exists. It
 * stops with false at the first failure and only then shows dialogs or opens documents.
 * LoadNetfficeDlgActor keeps the RunEventArgs handed to it before execution and uses them later to
 * choose between opening a URL-supplied path and showing a file dialog. LogInNetfficeActor and
 * OfficeTalkWorkspaceActor both work with the "IDC_ChatBot" workspace: the first sends it a login
 * result, the second makes it visible. SmartToolsBaseActor holds the connection-dialog flow shared
 * by its subclasses, and CloudClipboardDlgActor replaces that flow entirely.
 */
using System;
using System.IO;

using Hwp.ControlEngine;

using Hcl.Action;
using Hcl.Action.Execution;

using Hcl.Define;
using Hcl.Define.Execution;
using Hcl.Dialog;
using Hcl.Actor;
using Hcl.Actor.Tool;

using Talretec.Office.UI.Widgets;
using Talretec.Office.UI.WPF;
using Talretec.Controls;
using Talretec.Controls.Widgets;
using Talretec.Controls.Views;
using Talretec.Controls.Panes;
using Talretec.Controls.Native;
using Talretec.Controls.Manager;
using Talretec.Controls.WPFWidgets;
using Talretec.Controls.WPFPanes;
using Talretec.Controls.WPFWidgets.ViewPanes;
using Talretec.Controls.WPFWidgets.Workspace;
using Talretec.Controls.OPCWidget;
using Talretec.Office.ControlEngine;
using Talretec.Office.Core;
using Talretec.Office.Dlg;
using Talretec.Office.Util;

using TalretecParameterSetModule;
using TalretecOfficeModule;
using TalretecEngineWrapper;
using TalretecAppModule;
using HclAppModule;
using HclEngineWrapper;

using WPFControl = System.Windows.Controls;

namespace Hcl.Actor.Tool
{
    /// <summary>
    /// Net 오피스 (RunEventArgs 인자로 처리)
    /// </summary>
    internal class LoadNetfficeDlgActor : HclParamActor
    {
        /// <summary>
        /// Set by OnSetRunEventArgs and read only by OpenNetfficeStorage; while it is null, or the
        /// command is not a URL command, storage is opened through the file dialog.
        /// </summary>
        private RunEventArgs m_Args = null;

        /// <summary>
        /// Returns 1 without reading or changing the parameter set.
        /// </summary>
        protected override int OnModify(TalretecParameterSet set)
        {
            return 1;
        }

        protected override void OnSetRunEventArgs(RunEventArgs args)
        {
            m_Args = args;
        }

        /// <summary>
        /// Returns false only when the proxy is unusable, protocol initialisation fails, or the
        /// login dialog cannot be used. A cancelled login or a failed open still returns true,
        /// because the result of OpenNetfficeStorage is ignored.
        /// </summary>
        protected override bool OnExecute(TalretecParameterSet set)
        {
            NetfficeUtilProxy netfficeUtilProxy = new NetfficeUtilProxy();

            if (!netfficeUtilProxy.IsUsable())
            {
                return false;
            }

            if (!netfficeUtilProxy.InitProtocolModule())
            {
                return false;
            }

            // An existing drive session skips the login dialog and goes straight to opening
            // storage.
            if (netfficeUtilProxy.FindSessionByNetfficeDriveUrl())
            {
                OpenNetfficeStorage();
            }
            else
            {
                if (!NetfficeLoginWebViewDlg.IsUsable())
                {
                    return false;
                }

                // The using block disposes the login dialog whether or not the user confirms.
                using (NetfficeLoginWebViewDlg netfficeLoginWebViewDlg = new NetfficeLoginWebViewDlg(HclDlgApp.ControlEngine))
                {
                    bool? dialogResult = netfficeLoginWebViewDlg.ShowDialog();

                    if (dialogResult == true && dialogResult.HasValue)
                    {
                        // For a VersionName of "V1", this builds "Windows/V1/Configs.zip".
                        string configFileName = string.Format("Windows/{0}/Configs.zip", HclApp.ControlEngine.PathManager.VersionName);

                        // Downloads configs only when the archive exists in the
                        // "TalretecSpaceConfig" space; a missing archive is not an error, and
                        // storage still opens.
                        if (netfficeUtilProxy.IsConfigExist("TalretecSpaceConfig", configFileName))
                        {
                            TalretecSpaceConfigUtil.DownloadConfigs(HclApp.ControlEngine);
                        }

                        OpenNetfficeStorage();
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// URL commands open the "FilePath" entry of ArgDic directly, and any failure there is
        /// reported to the chat bot. Every other case falls through to the drive's file dialog.
        /// </summary>
        protected bool OpenNetfficeStorage()
        {
            bool isOpen = false;

            if (m_Args != null && m_Args.CommandType == CommandType.URL)
            {
                string fileName;
                // "NetfficeOpen_00" stays when the path exists but opening fails;
                // "NetfficeOpen_01" replaces it when the "FilePath" key is absent.
                string errId = "NetfficeOpen_00";

                if (m_Args.ArgDic.TryGetValue("FilePath", out fileName))
                {
                    isOpen = HclFileManager.Instance.OpenDocument(HclApp.Instance.Current, fileName, 1u, 131072u, null);
                }
                else
                {
                    errId = "NetfficeOpen_01";
                }

                if (isOpen == false)
                {
                    // The error goes through the engine carried in the stored args, not through
                    // HclApp.
                    m_Args.Engine.Framework.ExecuteCommand("TalretecChatBot_FailExecuteCommand", errId);
                }
            }
            else
            {
                isOpen = OpenNetfficeFileDialog();
            }

            return isOpen;
        }

        /// <summary>
        /// Shows the drive's open dialog and opens the chosen path; a cancel or an empty path
        /// returns false.
        /// </summary>
        private bool OpenNetfficeFileDialog()
        {
            bool isOpen = false;
            Talretec.Controls.Engine engine = HclDlgApp.ControlEngine;

            string filePath;

            NetfficeFileDlg dlg = new NetfficeFileDlg(engine, CommonNetfficeFileDlg.NetfficeDlgType.Open, this.Marker);

            // An unusable dialog is disposed here, because this early return skips the Dispose at
            // the end.
            if (!dlg.IsUsable())
            {
                dlg.Dispose();
                return false;
            }

            // The all-files filter is added before the application's open filter, so it comes
            // first in the list.
            string strFile = engine.StringManager.GetString("IDS_FILE_FILTER_ALL", false);
            dlg.AddFilter(strFile);
            var openFilter = HclUtilProxy.GetOpenFilter();
            dlg.AddFilter(openFilter);
            dlg.SetDefaultExt(".cell");

            bool? dialogResult = dlg.ShowDialog();

            if (dialogResult == true && dialogResult.HasValue)
            {
                //다이얼로그에서 경로 결과 받기
                filePath = dlg.GetPathName();
                // An empty path is treated as no selection, and nothing is opened.
                if (!string.IsNullOrEmpty(filePath))
                {
                    //경로로 열기
                    isOpen = HclFileManager.Instance.OpenDocument(HclApp.Instance.Current, filePath, 1u, 131072u, null);
                }

            }
            dlg.Dispose();

            return isOpen;
        }
    }



    /// <summary>
    /// Net 오피스 이용
    /// </summary>
    internal class LogInNetfficeActor : HclActor
    {
        /// <summary>
        /// The action toggles the session: with a session it asks whether to log out, and without
        /// one it shows the login dialog. chatbot stays null when the user declines the logout or
        /// cancels the login; it becomes false on logout or when the login UI is unusable, and true
        /// on a successful login.
        /// </summary>
        protected override bool OnRun(RunEventArgs args)
        {
            NetfficeUtilProxy netfficeUtilProxy = new NetfficeUtilProxy();

            if (!netfficeUtilProxy.IsUsable())
            {
                return false;
            }

            if (!netfficeUtilProxy.InitProtocolModule())
            {
                return false;
            }

            bool? chatbot = null;

            if (netfficeUtilProxy.FindSessionByNetfficeDriveUrl())
            {
                var engine = HclApp.ControlEngine;
                string msg = engine.StringManager.GetString("IDS_LogoutMsg", false);
                string appname = engine.StringManager.AppName;

                // Only a result of 1 from the warning box proceeds with logout.
                if (engine.Framework.WarningMessage(msg, appname) == 1)
                {
                    // The config utility is logged out before the drive proxy ends its session.
                    TalretecSpaceConfigUtil.Logout(HclDlgApp.ControlEngine);
                    netfficeUtilProxy.NetfficeLogout();
                    chatbot = false;
                }
            }
            else
            {
                if (!NetfficeLoginWebViewDlg.IsUsable())
                {
                    chatbot = false;
                }
                else
                {
                    using (NetfficeLoginWebViewDlg netfficeLoginWebViewDlg = new NetfficeLoginWebViewDlg(HclDlgApp.ControlEngine))
                    {
                        bool? dialogResult = netfficeLoginWebViewDlg.ShowDialog();

                        if (dialogResult == true && dialogResult.HasValue)
                        {
                            string configFileName = string.Format("Windows/{0}/Configs.zip", HclApp.ControlEngine.PathManager.VersionName);

                            if (netfficeUtilProxy.IsConfigExist("TalretecSpaceConfig", configFileName))
                            {
                                TalretecSpaceConfigUtil.DownloadConfigs(HclApp.ControlEngine);
                            }

                            chatbot = true;
                        }
                    }
                }
            }

            // The chat bot hears the result only while its workspace is shown normally. A null
            // chatbot sends nothing; true is sent as "True".
            WorkspaceItem ws = HclApp.ControlEngine.FrameSite.CurrentFrame.WorkspaceManager.Find("IDC_ChatBot", true) as WorkspaceItem;

            if (ws != null && ws.VisibilityStatus == AttrType.Visibility.NORMAL && chatbot.HasValue)
            {
                HclApp.ControlEngine.Framework.ExecuteCommand("TalretecChatBot_LogInNetffice", chatbot.ToString());
            }

            // Returns true even when the user cancels, as long as the proxy checks passed.
            return true;
        }
        /// <summary>
        /// When the base check disables a URL command, the command is enabled again while the
        /// document is in editing mode.
        /// </summary>
        protected override bool OnIsEnabled(RunEventArgs args)
        {
            bool enable = base.OnIsEnabled(args);

            if (enable == false && args.CommandType == CommandType.URL)
            {
                enable = base.DocProxy.IsEditingMode();
            }

            return enable;
        }
    }


    /// <summary>
    /// 자산 (RunEventArgs 인자로 처리)
    /// </summary>
    class DramezaAssetDlgActor : IActor
    {
        /// <summary>
        /// The DRM check receives the command name and the current frame's window handle; a refusal
        /// ends the command before any dialog appears.
        /// </summary>
        public bool Run(RunEventArgs args)
        {
            if (HclDRMManagerProxy.Instance.CheckActionExecute(args.Command.Name, Hcl.HclApp.Instance.Current.FrameWindow.GetWindowHandle(true)) == false)
                return false;

            if (ContentsDownloadDlg.IsUsable())
            {
                var dlg = new Hcl.Dialog.HcellContentsDownloadDlg(HclDlgApp.ControlEngine);
                dlg.ShowDialog();

                // An empty savePath means nothing was downloaded, so nothing is opened.
                if (string.IsNullOrEmpty(dlg.savePath) == false)
                {
                    var savedPath = dlg.savePath;
                    HclFileManager.Instance.OpenDocument(null, savedPath, 0u, 1u, null);
                }

                dlg.Dispose(); dlg = null;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Holds no resources, so there is nothing to release.
        /// </summary>
        public void Dispose()
        { }
    }

    /// <summary>
    /// 항목검색 대용량 검색(개인별 로컬 하드에 구축되어 있는 대용량 검색 페이지로 이동)
    /// </summary>
    class SummaryAnythingActor : HclFrameActor
    {
        protected override bool OnRun(RunEventArgs args)
        {
            // "open" with a zero owner handle passes the configured server URL to the shell's
            // default handler.
            Talretec.Controls.Native.NativeMethods.ShellExecute(new IntPtr(0), "open", HclApp.ControlEngine.PathManager.SummaryAnythingServerUrl, null, null, Talretec.Controls.Native.NativeMethods.ShowCommands.SW_NORMAL);
            return true;
        }
    }


    /// <summary>
    /// Shared flow for smart tools: check that the agent executable exists, pick a dialog tab from
    /// the clicked button's caption, then show the connection dialog. On confirmation it either
    /// shows a QR code for pairing or reports that a connection already exists.
    /// </summary>
    class SmartToolsBaseActor : HclFrameActor
    {
        /// <summary>
        /// Holds the clicked button from the current run; its caption is compared against the
        /// localized strings both before and after the dialog.
        /// </summary>
        protected Button SmartToolsButton { get; set; }

        protected override bool OnRun(RunEventArgs args)
        {
            // A missing agent executable starts the add-in download and ends the command with
            // false.
            string exePath = String.Format("{0}HNetCom.Agent.exe", PathManager.ExeDir);
            if (!InternalAddin.TalretecExistInternalAddin(exePath))
            {
                InternalAddin.TalretecDownloadInternalAddin("IDS_SmartTools");
                return false;
            }

            if (args == null)
                return false;

            SmartToolsButton = args.Sender as Button;
            if (SmartToolsButton == null)
                return false;

            var strSmartInput = HclApp.ControlEngine.StringManager.GetString("IDS_SmartInput", false);
            var strVoiceCommand = HclApp.ControlEngine.StringManager.GetString("IDS_VoiceCommand", false);

            // tabID stays null when the caption matches neither localized string.
            string tabID = null;
            if (SmartToolsButton.Caption == strSmartInput)
            {
                tabID = strSmartInput;
            }
            else if (SmartToolsButton.Caption == strVoiceCommand)
            {
                tabID = strVoiceCommand;
            }

            TalretecToolsConnectionDlg toolsConnectionDlg = new TalretecToolsConnectionDlg(HclApp.ControlEngine, HclApp.Instance.FrameEngine, tabID);

            bool? dialogResult = toolsConnectionDlg.ShowDialog();

            if (dialogResult == true && dialogResult.HasValue)
            {
                // The service is initialised only after the user confirms the connection dialog.
                HclApp.Instance.InitHNetComServiceManual();

                if (SmartToolsButton.Caption == strSmartInput)
                {
                    // SmartInput.exe is started only when no process of that name is running and
                    // the file exists.
                    var smartInputText = System.Diagnostics.Process.GetProcessesByName("SmartInput");
                    var smartInputPath = String.Format("{0}SmartInput.exe", PathManager.ExeDir);
                    if (smartInputText != null && smartInputText.Length == 0 && System.IO.File.Exists(smartInputPath))
                    {
                        try
                        {
                            System.Diagnostics.Process.Start(smartInputPath);
                        }
                        catch (Exception)
                        {
                            // A failed launch disposes the connection dialog and returns false.
                            toolsConnectionDlg.Dispose();
                            return false;
                        }
                    }
                }

                // Without a live connection, the QR dialog opens for the same tab. With one, only
                // the info message below is shown.
                if (!HclApp.Instance.FrameEngine.IsConnectedStatus())
                {
                    TalretecToolsQRCodeDlg dlg = new TalretecToolsQRCodeDlg(HclApp.ControlEngine, HclApp.Instance.FrameEngine, toolsConnectionDlg.QRCodeType, tabID);

                    dlg.ShowDialog();
                    dlg.Dispose();
                }
                else
                {
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    // The message is the "already connected" text, a space, and then the switch
                    // guide with tabID inserted.
                    sb.Append(HclApp.ControlEngine.StringManager.GetFormatString("IDS_ODBC_ALREADY_CONNECT", ContainerType.FRIENDLY_NAME));
                    sb.Append(" ");
                    sb.AppendFormat(HclApp.ControlEngine.StringManager.GetFormatString("IDS_AppSwitchGuideMsg", ContainerType.FRIENDLY_NAME), tabID);
                    HclApp.ControlEngine.Framework.InfoMessage(sb.ToString());
                }
            }

            // Reached on every path after the dialog except a failed SmartInput launch, which
            // disposes the dialog itself.
            toolsConnectionDlg.Dispose();

            return true;
        }
    }

    /// <summary>
    /// 클라우드 클립보드
    /// </summary>
    class CloudClipboardDlgActor : SmartToolsBaseActor
    {
        /// <summary>
        /// Replaces the base flow entirely: it needs no sender button and always opens on the cloud
        /// clipboard tab.
        /// </summary>
        protected override bool OnRun(RunEventArgs args)
        {
            string exePath = String.Format("{0}CloudClipboard.exe", PathManager.ExeDir);
            if (!InternalAddin.TalretecExistInternalAddin(exePath))
            {
                InternalAddin.TalretecDownloadInternalAddin("IDS_CloudClipboard");
                return false;
            }

            // The localized name serves as the tab id, just as the base class uses button
            // captions.
            string tabID = HclApp.ControlEngine.StringManager.GetString("IDS_CloudClipboard", false);

            TalretecToolsConnectionDlg toolsConnectionDlg = new TalretecToolsConnectionDlg(HclApp.ControlEngine, HclApp.Instance.FrameEngine, tabID);

            toolsConnectionDlg.ShowDialog();
            toolsConnectionDlg.Dispose();

            return true;
        }
    }

    /// <summary>
    /// 스마트 입력
    /// </summary>
    class SmartInputDlgActor : SmartToolsBaseActor
    {
        /// <summary>
        /// Checks for SmartInput.exe first; the base flow then checks for the agent executable and
        /// the button.
        /// </summary>
        protected override bool OnRun(RunEventArgs args)
        {
            string exePath = String.Format("{0}SmartInput.exe", PathManager.ExeDir);
            if (!InternalAddin.TalretecExistInternalAddin(exePath))
            {
                InternalAddin.TalretecDownloadInternalAddin("IDS_SmartInput");
                return false;
            }

            // The base result is not passed on, so once SmartInput.exe exists this returns true.
            base.OnRun(args);

            return true;
        }
    }

    /// <summary>
    /// 음성 명령
    /// </summary>
    class VoiceCommandDlgActor : SmartToolsBaseActor
    {
    }

    /// <summary>
    /// 오피스톡 창 보여주기
    /// </summary>
    class OfficeTalkWorkspaceActor : HclWorkspaceViewActor
    {
        public OfficeTalkWorkspaceActor() : base()
        {
            // This is the same workspace id that LogInNetfficeActor looks up before notifying the
            // chat bot.
            WorkspaceId = "IDC_ChatBot";
        }
        /// <summary>
        /// A null item is ignored, and the item becomes NORMAL only when
        /// OnBeforeShowVisibilityStatus allows it.
        /// </summary>
        protected override void OnVisibleWorkSpaceItem(WorkspaceItem workspaceitem)
        {
            if (workspaceitem == null)
                return;

            if (workspaceitem.OnBeforeShowVisibilityStatus())
            {
                workspaceitem.VisibilityStatus = AttrType.Visibility.NORMAL;
            }
        }
    }
}
