using Talretec.Controls;
using Talretec.Controls.Views;
using Talretec.Controls.Widgets;
using TalretecParameterSetModule;

namespace Hcl.Actor
{
    /// <summary>
    /// Runs the action of a gallery or list pick: the sender's id names the group (OnGetGroupIndex),
    /// the item picked (a list's executed item, else the selected one) and the group give the set
    /// (OnGetParameterSet) and the action (OnGetActionId). A pick that gives no set, or no action,
    /// runs nothing.
    /// </summary>
    public class HclSelectEditableActor : HclParamActor
    {
        protected override bool OnRun(RunEventArgs args)
        {
            Talretec.Controls.Views.View sender = args.Sender as Talretec.Controls.Views.View;
            List list = args.Sender as List;
            ISelectEditable selectEditable = args.Sender as ISelectEditable;
            if (sender == null || selectEditable == null)
            {
                return false;
            }
            int groupIndex = OnGetGroupIndex(sender.Id);
            int itemIndex = list != null ? list.ExecuteIndex : selectEditable.SelectedIndex;
            using (TalretecParameterSet set = OnGetParameterSet(groupIndex, itemIndex))
            {
                int actionId = OnGetActionId(groupIndex, itemIndex);
                return set != null && actionId != -1 && HclApp.Instance.Current.ExecuteSetAction(actionId, set);
            }
        }

        /// <summary>The index of the group with this id; 0 where the control has one group.</summary>
        protected virtual int OnGetGroupIndex(string id)
        {
            return 0;
        }

        /// <summary>The set that the pick runs with; null runs nothing.</summary>
        protected virtual TalretecParameterSet OnGetParameterSet(int groupIndex, int itemIndex)
        {
            return null;
        }

        protected virtual int OnGetActionId(int groupIndex, int itemIndex)
        {
            return itemIndex == -1 ? -1 : ActionId;
        }
    }
}
