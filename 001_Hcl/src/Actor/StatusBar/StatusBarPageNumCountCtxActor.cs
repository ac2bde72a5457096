/*
 * Gives HclStatusBarContextMenuActor the PageNumCount id as this actor's context id.
 */
using Hcl;

namespace Hcl.Actor.StatusBar
{
    class StatusBarPageNumCountCtxActor : HclStatusBarContextMenuActor
    {
        protected override HclStatusbarManager.Id GetContextId()
        {
            return HclStatusbarManager.Id.PageNumCount;
        }
    }
}
