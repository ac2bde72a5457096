/*
 * Declares an action updater with no members of its own, so all its behavior comes from
 * HclActionUpdater.
 */
namespace Hcl.Updater.Edit
{
	class SwapFormulaUpdater : HclActionUpdater
	{
	}
}
