/*
 * Maps six list control ids to group indexes 0 to 5. It then packs the chosen group and item into
 * a parameter set for HclSelectEditableActor.
 */
using System;
using Talretec.Controls;
using HclAppModule;
using Talretec.Controls.Uix.Menu;
using Talretec.Chart;
using HelpContent = Hcl.Resource.Strings;
using TalretecParameterSetModule;
using Talretec.Controls.Uix.Ribbon;

namespace Hcl.Actor.Diagram
{
    class DiagramColorsListActor : HclSelectEditableActor
    {
        /// <summary>
        /// Ids are compared exactly and case-sensitively, so any other id, including null, yields
        /// -1.
        /// </summary>
        protected override int OnGetGroupIndex(string id)
        {
            if ("IDC_DiagramColorsList0" == id)
                return 0;

            if ("IDC_DiagramColorsList1" == id)
                return 1;

            if ("IDC_DiagramColorsList2" == id)
                return 2;

            if ("IDC_DiagramColorsList3" == id)
                return 3;

            if ("IDC_DiagramColorsList4" == id)
                return 4;

            if ("IDC_DiagramColorsList5" == id)
                return 5;

            return -1;
        }

        protected override TalretecParameterSet OnGetParameterSet(int groupIndex, int itemIndex)
        {
            // A -1 in either index means there is no valid choice, so no set is built and null is
            // returned.
            if (groupIndex == -1 || itemIndex == -1)
            {
                return null;
            }

            // The group goes under key 28672 and the item under 28673, so group 2 and item 4 give
            // a set holding 2 and 4.
            TalretecParameterSet set = new TalretecParameterSet(2150);
            set.SetUInt(28672, 8, (UInt32)groupIndex);
            set.SetUInt(28673, 8, (UInt32)itemIndex);
            return set;
        }
    }
}
