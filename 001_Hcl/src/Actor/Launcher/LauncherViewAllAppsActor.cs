/*
 * Tells HclLauncherActor to use the All body type and to show the launcher in every case.
 */
using Talretec.Controls.Native;
using Talretec.Controls;

namespace Hcl.Actor.Launcher
{
    class LauncherViewAllAppsActor : HclLauncherActor
    {
        public override LauncherBodyType GetBodyType()
        {
            return LauncherBodyType.All;
        }

        protected override bool OnIsShowLauncher()
        {
            return true;
        }
    }
}
