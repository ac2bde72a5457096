namespace Hcl
{
    using System.Collections.Generic;

    /// <summary>Which parts the status bar shows; every part is shown until the user hides it.</summary>
    public partial class HclStatusbarManager
    {
        private readonly HashSet<Id> hiddenParts = new HashSet<Id>();

        public bool IsVisible(Id id)
        {
            return !hiddenParts.Contains(id);
        }

        public void SetVisible(Id id, bool visible)
        {
            if (visible)
            {
                hiddenParts.Remove(id);
            }
            else
            {
                hiddenParts.Add(id);
            }
        }
    }
}
