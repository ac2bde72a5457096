using Talretec.Controls;

namespace Hcl.Actor
{
    /// <summary>
    /// The base of the spreadsheet's actors. A run binds the actor to its command (the engine action
    /// and parameter set that the command list names) and to the marker of the document, then runs
    /// OnInit, OnIsEnabled and OnRun in turn; a false from one ends the run with false.
    /// </summary>
    public class HclActor : IActor
    {
        public HclAppModule.HclMarker Marker { get; set; }

        public HclCommand Command { get; private set; }

        /// <summary>The document of the current frame; null without one.</summary>
        protected HclAppModule.HclDocProxy DocProxy
        {
            get { return HclApp.Instance.Current == null ? null : HclApp.Instance.Current.DocProxy; }
        }

        /// <summary>The engine action of the command; -1 when it has none.</summary>
        public int ActionId
        {
            get { return Command == null ? -1 : Command.ActionId; }
        }

        /// <summary>The parameter set of the command's action; -1 when it has none.</summary>
        public int SetId
        {
            get { return Command == null ? -1 : Command.SetId; }
        }

        public bool Run(RunEventArgs args)
        {
            Marker = args.Marker;
            return OnInit(args.Command as HclCommand) && OnIsEnabled(args) && OnRun(args);
        }

        protected virtual bool OnInit(HclCommand command)
        {
            Command = command;
            return true;
        }

        /// <summary>
        /// False while the current document is in cell-editing mode, or when the command's action is
        /// disabled on it.
        /// </summary>
        protected virtual bool OnIsEnabled(RunEventArgs args)
        {
            if (DocProxy != null && DocProxy.IsEditingMode())
            {
                return false;
            }
            HclFrame frame = HclApp.Instance.Current;
            return ActionId == -1 || (frame != null && frame.IsEnabledAction(ActionId));
        }

        protected virtual bool OnRun(RunEventArgs args)
        {
            return false;
        }

        public virtual void Dispose()
        {
        }
    }
}
