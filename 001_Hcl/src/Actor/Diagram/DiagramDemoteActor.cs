/*
 * Declares an actor with no members of its own, so every behavior it has comes from HclParamActor.
 */
using Talretec.Controls;
using HclAppModule;
using Talretec.Controls.Uix.Menu;
using Talretec.Chart;
using HelpContent = Hcl.Resource.Strings;
using TalretecParameterSetModule;
using TalretecHouShapeAttrModule;
using Talretec.Controls.Widgets;

namespace Hcl.Actor.Diagram
{
    class DiagramDemoteActor : HclParamActor
    {
    }
}
