namespace Hcl
{
    /// <summary>
    /// The smart tag that the engine shows beside a pasted or formatted range (quick format clear).
    /// It follows the frame: UpdateCtrl places it again when the frame moves or resizes.
    /// </summary>
    internal class HclSmartTag : HclAppModule.IHclSmartTagSiteCli
    {
        public int PlacedCount { get; private set; }

        public void UpdateCtrl()
        {
            PlacedCount++;
        }
    }
}
