namespace Hcl
{
    /// <summary>The marker of the spreadsheet's current frame, for the shared dialogs.</summary>
    internal class HclCurrentMakerGetter : ICurrentMakerGetter
    {
        public HclAppModule.HclMarker GetCurrentMarker()
        {
            HclFrame current = HclApp.Instance.Current;
            return current == null || current.FrameProxy == null ? null : current.FrameProxy.GetMarker();
        }
    }

    /// <summary>The open workbooks, for the shared dialogs.</summary>
    public class HclDocumentsManager
    {
    }
}
