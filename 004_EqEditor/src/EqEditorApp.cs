using System;

using Talretec.Controls.Views;
using Talretec.Frame;

namespace EqEditor
{
    /// <summary>
    /// The equation editor application of one editing session: its frame engine, bound to the
    /// editor's command list, and the frame window that the host's owner window holds.
    /// </summary>
    internal sealed class EqEditorApp
    {
        private static readonly EqEditorApp instance = new EqEditorApp();

        private FrameEngine frameEngine;
        private IntPtr owner;

        public static EqEditorApp Instance
        {
            get { return instance; }
        }

        public Talretec.Controls.Engine Engine
        {
            get { return frameEngine == null ? null : frameEngine.ControlEngine; }
        }

        /// <summary>
        /// Makes the frame engine with this editor's command factory and command manager, so the
        /// commands of the list are EqEditorCommands bound to their codes. False when the frame
        /// engine cannot initialise.
        /// </summary>
        public bool InitInstance(TalretecOfficeModule.CEqDataSet managedSet, IntPtr ownerHandle, int appMode)
        {
            owner = ownerHandle;

            frameEngine = new FrameEngine();
            frameEngine.CommandManager.CommandFactory = new EqEditorCommandFactory();
            frameEngine.CommandManager.AppCommandManager = new EqEditorCommandManager();
            return frameEngine.Init("hoffice", "110", "EqEditor");
        }

        /// <summary>
        /// Opens the editor's frame window owned by the host's window and returns when it closes.
        /// </summary>
        public void Show()
        {
            FrameWindow frame = (FrameWindow)frameEngine.FrameManager.CreateFrame(null, false, true, true);
            frame.Owner = owner;
            frame.ShowDialog();
        }

        public void ExitInstance()
        {
            if (frameEngine != null)
            {
                frameEngine.Exit();
                frameEngine = null;
            }
            owner = IntPtr.Zero;
        }
    }
}
