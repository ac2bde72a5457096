using System;
using Hnc.Controls;
using HclAppModule;
using Hnc.Controls.Uix.Menu;
using Hnc.Chart;
using HelpContent = Hcl.Resource.Strings;
using HncParameterSetModule;
using Hnc.Controls.Uix.Ribbon;

namespace Hcl.Actor.Diagram
{
    class DiagramStyleListActor : HclSelectEditableActor
    {
        /// <summary>
        /// Like the layout list, this sends only the item index under the same set id and key.
        /// </summary>
        protected override HncParameterSet OnGetParameterSet(int groupIndex, int itemIndex)
        {
            if (itemIndex == -1)
            {
                return null;
            }

            HncParameterSet set = new HncParameterSet(2150);
            set.SetUInt(28673, 8, (UInt32)itemIndex);
            return set;
        }
    }
}
