/*
 * Declares an actor with no members; all its behavior comes from HclParamActor.
 */
using Talretec.Chart;
using Talretec.Controls;
using HclAppModule;
using HelpContent = Hcl.Resource.Strings;

namespace Hcl.Actor.Diagram
{
    class DiagramAddAssistantActor : HclParamActor
    {
    }
}
