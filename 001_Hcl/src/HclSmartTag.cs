namespace Hcl
{
    /// <summary>
    /// The smart tag that the engine shows beside a pasted or formatted range (quick format clear).
    /// The frame calls UpdateCtrl when it moves or resizes, to place the tag again; the engine here
    /// shows no tag, so there is nothing to place.
    /// </summary>
    internal class HclSmartTag : HclAppModule.IHclSmartTagSiteCli
    {
        public void UpdateCtrl()
        {
        }
    }
}
