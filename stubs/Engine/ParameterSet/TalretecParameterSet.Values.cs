// Stand-in for the native engine (TalretecParameterSetModule): unsigned, float and nested-set items of a
// parameter set. A nested set is handed out as a copy, since its reader disposes it.
namespace TalretecParameterSetModule
{
    public partial class TalretecParameterSet
    {
        public void SetUInt(uint itemId, uint value)
        {
            items[itemId] = value;
        }

        public uint GetUInt(uint itemId)
        {
            object value;
            return items.TryGetValue(itemId, out value) && value is uint ? (uint)value : 0;
        }

        public void SetFloat(uint itemId, float value)
        {
            items[itemId] = value;
        }

        public float GetFloat(uint itemId)
        {
            object value;
            return items.TryGetValue(itemId, out value) && value is float ? (float)value : 0f;
        }

        public void SetItemSet(uint itemId, TalretecParameterSet set)
        {
            items[itemId] = set;
        }

        public TalretecParameterSet GetItemSet(uint itemId)
        {
            object value;
            TalretecParameterSet set = items.TryGetValue(itemId, out value) ? value as TalretecParameterSet : null;
            return set == null ? null : set.Copy();
        }

        /// <summary>A copy of this set (nested sets copied too), for a reader that disposes what it gets.</summary>
        public TalretecParameterSet Copy()
        {
            TalretecParameterSet copy = new TalretecParameterSet(SetId);
            foreach (uint itemId in ItemIds)
            {
                object value = items[itemId];
                TalretecParameterSet nested = value as TalretecParameterSet;
                copy.items[itemId] = nested == null ? value : nested.Copy();
            }
            return copy;
        }
    }
}
