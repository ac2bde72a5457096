/*
 * Runs the command's action with a set built from the number that a spin or number box holds.
 * Subclasses build that set in OnGetParameterSet, and no number, no action or a null set runs
 * nothing.
 */
using Talretec.Controls;
using TalretecParameterSetModule;

namespace Hcl.Actor
{
    /// <summary>Runs the action with the number that the sender (a spin or number box) holds.</summary>
    public class HclNumberEditableActor : HclParamActor
    {
        /// <summary>
        /// This replaces the base's default, modify and execute steps, so OnGetDefault and OnModify
        /// never run here.
        /// </summary>
        protected override bool OnRun(RunEventArgs args)
        {
            Talretec.Controls.Widgets.INumberEditable numberEditable = args.Sender as Talretec.Controls.Widgets.INumberEditable;
            if (numberEditable == null || ActionId == -1)
            {
                return false;
            }
            using (TalretecParameterSet set = OnGetParameterSet(numberEditable.Value))
            {
                return set != null && HclApp.Instance.Current.ExecuteSetAction(ActionId, set);
            }
        }

        protected virtual TalretecParameterSet OnGetParameterSet(double value)
        {
            return null;
        }
    }
}
