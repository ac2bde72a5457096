using Talretec.Controls;
using TalretecParameterSetModule;

namespace Hcl.Actor
{
    /// <summary>
    /// Runs the command's action with its parameter set: the set is filled with the action's defaults
    /// (OnGetDefault), may be changed (OnModify; 0 or less cancels) and is then executed (OnExecute).
    /// An action that takes no parameters, where the command names no set, is run plainly.
    /// </summary>
    public class HclParamActor : HclFrameActor
    {
        protected override bool OnRun(RunEventArgs args)
        {
            HclFrame frame = HclApp.Instance.Current;
            OnSetRunEventArgs(args);
            if (ActionId != -1 && SetId == -1 && !frame.HasParam(ActionId))
            {
                return frame.ExecuteAction(ActionId);
            }
            using (TalretecParameterSet set = new TalretecParameterSet(SetId))
            {
                return OnGetDefault(set) && OnModify(set) > 0 && OnExecute(set);
            }
        }

        /// <summary>Hands the actor the arguments of the run before the set is built.</summary>
        protected virtual void OnSetRunEventArgs(RunEventArgs args)
        {
        }

        /// <summary>Fills the set with the values the action would run with now.</summary>
        protected virtual bool OnGetDefault(TalretecParameterSet set)
        {
            return ActionId == -1 || HclApp.Instance.Current.GetDefault(ActionId, set);
        }

        /// <summary>Changes the set before it runs; the number of changes made, 0 or less to cancel.</summary>
        protected virtual int OnModify(TalretecParameterSet set)
        {
            return 1;
        }

        protected virtual bool OnExecute(TalretecParameterSet set)
        {
            return ActionId != -1 && HclApp.Instance.Current.ExecuteSetAction(ActionId, set);
        }
    }
}
