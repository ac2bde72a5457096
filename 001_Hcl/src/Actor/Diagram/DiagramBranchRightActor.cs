using Hnc.Controls;
using HclAppModule;
using Hnc.Controls.Uix.Menu;
using Hnc.Chart;
using HelpContent = Hcl.Resource.Strings;

namespace Hcl.Actor.Diagram
{
    /// <summary>
    /// Declares no members; all behaviour is inherited from HclParamActor.
    /// </summary>
    class DiagramBranchRightActor : HclParamActor
    {
    }
}
