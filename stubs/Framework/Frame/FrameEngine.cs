// Stand-in for the maker's UI framework (Talretec.Frame): the frame engine of one app, with its
// control engine and frame manager. Init reads the app's command list from the program's folder.
using System;
using System.IO;
using Talretec.Controls;
using Talretec.Controls.Manager;

namespace Talretec.Frame
{
    public class FrameEngine
    {
        public FrameEngine()
        {
            ControlEngine = new Engine();
            FrameManager = new FrameManager(ControlEngine);
        }

        public Engine ControlEngine { get; private set; }

        public FrameManager FrameManager { get; private set; }

        public CommandManager CommandManager
        {
            get { return ControlEngine.CommandManager; }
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
            return CommandManager.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, uxXmlName ?? appName + ".commands"));
        }

        public virtual void Exit()
        {
            FrameManager.CloseAll();
            CommandManager.Clear();
        }
    }
}
