namespace Hcl
{
    using System.Collections.Generic;

    /// <summary>
    /// The application's settings by property id (14 formula bar shown, 0x10 status bar shown, 136
    /// task pane shown on the start screen...). An id never set reads as the caller's default.
    /// </summary>
    public partial class HclAppProperty
    {
        private readonly Dictionary<uint, object> properties = new Dictionary<uint, object>();

        public void GetProperty(uint id, ref bool value)
        {
            object stored;
            if (properties.TryGetValue(id, out stored) && stored is bool)
            {
                value = (bool)stored;
            }
        }

        public void SetProperty(uint id, bool value)
        {
            properties[id] = value;
        }

        public void SetProperty(uint id, string value)
        {
            properties[id] = value;
        }
    }
}
