/*
 * Binds the inherited text-visibility updater to the PageNumCount status-bar id.
 */
using Hcl.Status;

namespace Hcl.Updater.StatusBar
{
    class StatusBarPageNumCountUpdater : StatusBarTextVisibleWidgetUpdater
    {
        protected override HclStatusbarManager.Id GetContextId()
        {
            return HclStatusbarManager.Id.PageNumCount;
        }
    }
}
