/*
 * Supplies the default marker from the current frame's proxy, or null when no frame is current.
 */
namespace Hcl
{
    internal class HclMarkerSetter : HclDlgMarkerSetter
    {
        protected override HclAppModule.HclMarker GetDefaultMarker()
        {
            HclFrame current = HclApp.Instance.Current;
            if (current == null)
            {
                return null;
            }
            return current.FrameProxy.GetMarker();
        }
    }
}
