using Talretec.Controls;

namespace Hcl.Actor
{
    /// <summary>A command of the print preview: it runs its action only while the frame shows the preview.</summary>
    public class HclPreviewFrameActor : HclFrameActor
    {
        protected override bool OnIsEnabled(RunEventArgs args)
        {
            return base.OnIsEnabled(args) && HclApp.Instance.Current.IsPreview();
        }
    }
}
