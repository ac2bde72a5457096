/*
 * Maps four style control ids to group indexes and packs the chosen group and item into a
 * parameter set built from the actor's own SetId. Two subclasses reuse this behavior unchanged.
 */
using Talretec.Controls;
using HclAppModule;
using Hcl;
using TalretecParameterSetModule;

namespace Hcl.Actor.Table
{
    class TableStyleListActor : HclSelectEditableActor
    {
        protected override int OnGetGroupIndex(string id)
        {
            // Any unknown id, including null, falls to the default branch and gives -1.
            switch (id)
            {
                case "IDC_Bright":  return 0;
                case "IDC_Normal": return 1;
                case "IDC_Dark": return 2;
                case "IDC_Custom": return 3;
                default: return -1;
            }
        }

        protected override TalretecParameterSet OnGetParameterSet(int groupIndex, int itemIndex)
        {
            if (groupIndex == -1 || itemIndex == -1)
                return null;

            TalretecParameterSet set = new TalretecParameterSet(this.SetId);
            // For IDC_Dark and item 3, the set holds 2 under key 28672 and 3 under key 28673.
            set.SetUInt(28672, 9, (uint)groupIndex);
            set.SetUInt(28673, 9, (uint)itemIndex);
            return set;
        }
    }

    class SmartTableStyleListActor : TableStyleListActor
    {

    }

    class PivotTableStyleListActor : TableStyleListActor
    {

    }
}
