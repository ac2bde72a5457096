using Talretec.Controls;

namespace Hcl.Actor
{
    /// <summary>
    /// An actor that works on the current frame: it runs only while there is one, and by default runs
    /// the command's engine action on it.
    /// </summary>
    public class HclFrameActor : HclActor
    {
        protected override bool OnIsEnabled(RunEventArgs args)
        {
            return HclApp.Instance.Current != null && base.OnIsEnabled(args);
        }

        protected override bool OnRun(RunEventArgs args)
        {
            return ActionId != -1 && HclApp.Instance.Current.ExecuteAction(ActionId);
        }
    }
}
