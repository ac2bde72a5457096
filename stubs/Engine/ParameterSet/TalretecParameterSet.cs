// Stand-in for the native engine (TalretecParameterSetModule): a parameter set of an action, items by id. A
// nested set is handed out as a copy, since its reader disposes it.
using System;
using System.Collections.Generic;

namespace TalretecParameterSetModule
{
    public class TalretecParameterSet : IDisposable
    {
        private readonly Dictionary<uint, object> items = new Dictionary<uint, object>();

        public TalretecParameterSet(int setId)
        {
            SetId = setId;
        }

        public int SetId { get; private set; }

        public bool ItemExist(uint itemId)
        {
            return items.ContainsKey(itemId);
        }

        public void SetInt(uint itemId, int type, int value)
        {
            items[itemId] = value;
        }

        public int GetInt(uint itemId)
        {
            return Get<int>(itemId);
        }

        public void SetString(uint itemId, string value)
        {
            items[itemId] = value;
        }

        public void SetUInt(uint itemId, int type, uint value)
        {
            items[itemId] = value;
        }

        public void SetUInt(uint itemId, int type, int value)
        {
            items[itemId] = (uint)value;
        }

        public string GetString(uint itemId)
        {
            return Get<string>(itemId);
        }

        public void SetItemArray(uint itemId, TalretecParameterArray array)
        {
            items[itemId] = array;
        }

        public TalretecParameterArray GetItemArray(uint itemId)
        {
            return Get<TalretecParameterArray>(itemId);
        }

        /// <summary>Copies every item of the other set into this one.</summary>
        public void CopyFrom(TalretecParameterSet other)
        {
            foreach (KeyValuePair<uint, object> item in other.items)
            {
                items[item.Key] = item.Value;
            }
        }

        public void SetUInt(uint itemId, uint value)
        {
            items[itemId] = value;
        }

        public uint GetUInt(uint itemId)
        {
            return Get<uint>(itemId);
        }

        public void SetFloat(uint itemId, float value)
        {
            items[itemId] = value;
        }

        public float GetFloat(uint itemId)
        {
            return Get<float>(itemId);
        }

        public void SetItemSet(uint itemId, TalretecParameterSet set)
        {
            items[itemId] = set;
        }

        public TalretecParameterSet GetItemSet(uint itemId)
        {
            TalretecParameterSet set = Get<TalretecParameterSet>(itemId);
            return set == null ? null : set.Copy();
        }

        /// <summary>A copy of this set (nested sets copied too), for a reader that disposes what it gets.</summary>
        public TalretecParameterSet Copy()
        {
            TalretecParameterSet copy = new TalretecParameterSet(SetId);
            foreach (KeyValuePair<uint, object> item in items)
            {
                TalretecParameterSet nested = item.Value as TalretecParameterSet;
                copy.items[item.Key] = nested == null ? item.Value : nested.Copy();
            }
            return copy;
        }

        public void Dispose()
        {
            items.Clear();
        }

        /// <summary>The item's value; the type's default when the item is missing or of another type.</summary>
        private T Get<T>(uint itemId)
        {
            object value;
            return items.TryGetValue(itemId, out value) && value is T ? (T)value : default(T);
        }
    }

    public class TalretecParameterArray
    {
        private readonly object[] values;

        public TalretecParameterArray(int count)
        {
            values = new object[count];
        }

        public int GetCount()
        {
            return values.Length;
        }

        public void SetString(int index, string value)
        {
            values[index] = value;
        }

        public string GetString(int index)
        {
            return values[index] as string;
        }

        public void SetItemSet(int index, TalretecParameterSet set)
        {
            values[index] = set;
        }

        public TalretecParameterSet GetItemSet(int index)
        {
            return values[index] as TalretecParameterSet;
        }
    }
}
