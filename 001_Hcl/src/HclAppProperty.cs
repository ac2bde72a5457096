using System.Collections.Generic;

namespace Hcl
{
    /// <summary>
    /// The application's settings by property id (14 formula bar shown, 0x10 status bar shown, 136
    /// task pane shown on the start screen; number settings such as colours, command ids and text
    /// direction). An id never set, or set to a value of another type, reads as the caller's default.
    /// </summary>
    public class HclAppProperty
    {
        private readonly Dictionary<uint, object> properties = new Dictionary<uint, object>();

        public void GetProperty<T>(uint id, ref T value)
        {
            object stored;
            if (properties.TryGetValue(id, out stored) && stored is T)
            {
                value = (T)stored;
            }
        }

        public void SetProperty<T>(uint id, T value)
        {
            properties[id] = value;
        }
    }
}
