namespace Hcl
{
    /// <summary>Number settings of the application (colours, command ids, text direction...).</summary>
    public partial class HclAppProperty
    {
        public void GetProperty(uint id, ref int value)
        {
            object stored;
            if (properties.TryGetValue(id, out stored) && stored is int)
            {
                value = (int)stored;
            }
        }

        public void GetProperty(uint id, ref uint value)
        {
            object stored;
            if (properties.TryGetValue(id, out stored) && stored is uint)
            {
                value = (uint)stored;
            }
        }

        public void SetProperty(uint id, int value)
        {
            properties[id] = value;
        }

        public void SetProperty(uint id, uint value)
        {
            properties[id] = value;
        }
    }
}
