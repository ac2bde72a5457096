/*
 * Declares an actor with no members of its own, so all its behavior comes from HclParamActor.
 */
using Talretec.Controls;
using Talretec.Controls.Widgets;
using HclAppModule;
using HelpContent = Hcl.Resource.Strings;
using AccLauncher = Hcl.Resource.Strings.ID_S_SELECTIONLAUNCHER;
using Talretec.Chart;

namespace Hcl.Actor.ObjectSelection
{
    class SelectionObjectListMoveDOWNActor : HclParamActor
    {
    }
}
