using Talretec.Frame;

namespace Hcl
{
    /// <summary>
    /// The frame engine shared by the spreadsheet and its embeddable control: a framework frame
    /// engine whose actors run on the marker that HclDlgMarkerSetter gives.
    /// </summary>
    public class HclDlgFrameEngine : FrameEngine
    {
        /// <summary>Makes the commands of the list HclCommands, found by name or by action id.</summary>
        public void InitHclDlgFrameEngine()
        {
            CommandManager.CommandFactory = new HclCommandFactory();
            CommandManager.AppCommandManager = new HclCommandManager(CommandManager);
            ControlEngine.ActorManager.MarkerSetter = new HclDlgMarkerSetter();
        }

        /// <summary>
        /// The embeddable control's further setup, after InitHclDlgFrameEngine. The framework
        /// stand-in keeps no more dialog-engine state, so there is nothing left to set here.
        /// </summary>
        public void InitHclDlgFrameEngineEx()
        {
        }

        public override FrameEngine Create()
        {
            return new HclDlgFrameEngine();
        }
    }

    /// <summary>Gives the marker an actor runs on when its caller names none.</summary>
    public class HclDlgMarkerSetter : Talretec.Controls.Manager.MarkerSetter
    {
        public override HclAppModule.HclMarker GetMarker()
        {
            return GetDefaultMarker();
        }

        /// <summary>The marker that the dialog app's current-marker getter gives; null without one.</summary>
        protected virtual HclAppModule.HclMarker GetDefaultMarker()
        {
            ICurrentMakerGetter getter = HclDlgApp.Instance.CurrentMakerGetter;
            return getter == null ? null : getter.GetCurrentMarker();
        }
    }
}
