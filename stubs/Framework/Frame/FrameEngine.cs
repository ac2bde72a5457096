// Stand-in for the maker's UI framework (Talretec.Frame): the frame engine of one app, with its
// control engine and frame manager. Init reads the app's command list from the program's folder.
using System;
using System.IO;
using System.Linq;
using Talretec.Controls;
using Talretec.Controls.Manager;

namespace Talretec.Frame
{
    /// <summary>A status report of the companion service: the status code and the function key it concerns.</summary>
    public delegate void HNetCommunicateHandler(object sender, int status, string functionKey);

    public class FrameEngine
    {
        public FrameEngine()
        {
            ControlEngine = new Engine();
            FrameManager = new FrameManager(ControlEngine);
            ControlEngine.FrameSite = new FrameSite(FrameManager);
        }

        public Engine ControlEngine { get; private set; }

        public FrameManager FrameManager { get; private set; }

        public CommandManager CommandManager
        {
            get { return ControlEngine.CommandManager; }
        }

        public Talretec.Frame.Loader.UxXmlLoader UxXmlLoader
        {
            get { return ControlEngine.UxXmlLoader; }
        }

        /// <summary>The arguments the companion service host was started with; null while it is not running.</summary>
        public string ServiceHostArguments { get; private set; }

        /// <summary>Receives the companion service's status reports.</summary>
        public HNetCommunicateHandler HNetCommunicateHandler { get; private set; }

        /// <summary>Starts the companion (voice control) service host on this machine.</summary>
        public void StartVCServiceHost()
        {
            ServiceHostArguments = "";
        }

        public void StartHNetHostServiceManual(string arguments)
        {
            ServiceHostArguments = arguments;
        }

        /// <summary>True once a companion device paired with the running service.</summary>
        public bool CompanionConnected { get; set; }

        public bool IsConnectedStatus()
        {
            return ServiceHostArguments != null && CompanionConnected;
        }

        public void SetHNetCommunicateHandler(object owner, HNetCommunicateHandler handler)
        {
            HNetCommunicateHandler = handler;
        }

        public virtual FrameEngine Create()
        {
            return new FrameEngine();
        }

        /// <summary>
        /// Loads the command list named uxXmlName, or appName.commands, and has the app's command
        /// manager bind it. False when the list is missing.
        /// </summary>
        public virtual bool Init(string productName, string versionName, string appName, string uxXmlName = null, string skinName = null, string cultureName = null, string helpMainUrl = null)
        {
            ControlEngine.PathManager.AppName = appName;
            ControlEngine.PathManager.VersionName = versionName;
            ControlEngine.StringManager.AppName = appName;
            LoadStatusBars(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, appName + ".statusbars"));
            return CommandManager.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, uxXmlName ?? appName + ".commands"));
        }

        /// <summary>Reads the app's status bars, if it has a list: a status bar a line, its id, then its parts.</summary>
        private void LoadStatusBars(string path)
        {
            if (!File.Exists(path))
            {
                return;
            }
            foreach (string[] words in CommandManager.ReadWords(path))
            {
                if (ControlEngine.DefaultStatusBarId == null)
                {
                    ControlEngine.DefaultStatusBarId = words[0];
                }
                ControlEngine.StatusBars[words[0]] = words.Skip(1).ToArray();
            }
        }

        public virtual void Exit()
        {
            FrameManager.CloseAll();
            CommandManager.Clear();
        }
    }
}
