/*
 * Builds a parameter set for HclSelectEditableActor that holds only the selected item index; the
 * group index is ignored.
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
    class DiagramStyleListActor : HclSelectEditableActor
    {
        protected override TalretecParameterSet OnGetParameterSet(int groupIndex, int itemIndex)
        {
            // With no item selected (-1) it returns null, so -1 is never cast to uint.
            if (itemIndex == -1)
            {
                return null;
            }

            TalretecParameterSet set = new TalretecParameterSet(2150);
            set.SetUInt(28673, 8, (UInt32)itemIndex);
            return set;
        }
    }
}
