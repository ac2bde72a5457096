/*
 * Binds the inherited status-bar context menu updater to the PageNumCount entry through its id.
 */
using Hcl.Define;
using Hcl.Status;
using Talretec.Controls;
using Talretec.Controls.Widgets;
using Talretec.Foundation.Owm;

namespace Hcl.Updater.StatusBar
{
    class StatusBarPageNumCountCtxUpdater : StatusBarContextMenuUpdater
    {
        protected override HclStatusbarManager.Id GetContextId()
        {
            return HclStatusbarManager.Id.PageNumCount;
        }
    }
}
