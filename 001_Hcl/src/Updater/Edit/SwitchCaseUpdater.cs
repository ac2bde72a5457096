/*
 * Declares an updater with no members of its own, so all its behavior comes from HclUpdater.
 */
using Talretec.Controls.Widgets;
using Talretec.Controls;

namespace Hcl.Updater.Edit
{
	class SwitchCaseUpdater : HclUpdater
	{
	}
}
