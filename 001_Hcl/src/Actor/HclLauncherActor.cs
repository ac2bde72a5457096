using Talretec.Controls;
using Talretec.Controls.Native;

namespace Hcl.Actor
{
    /// <summary>Shows the current frame's launcher (start screen) with the body that GetBodyType names.</summary>
    public class HclLauncherActor : HclFrameActor
    {
        public virtual LauncherBodyType GetBodyType()
        {
            return LauncherBodyType.None;
        }

        /// <summary>Whether the launcher is to be shown; not when the user asked not to see it again.</summary>
        protected virtual bool OnIsShowLauncher()
        {
            return !HclApp.RecentManager.GetLauncherDontShowAgain(HclApp.PathManager.AppName);
        }

        protected override bool OnRun(RunEventArgs args)
        {
            if (!OnIsShowLauncher())
            {
                return false;
            }
            Talretec.Controls.Views.FrameWindow frameWindow = HclApp.Instance.Current.FrameWindow;
            frameWindow.Launcher.SetBodyPanel(GetBodyType());
            if (!frameWindow.Launcher.IsShow())
            {
                frameWindow.Launcher.Show(frameWindow, false);
            }
            return true;
        }
    }
}
