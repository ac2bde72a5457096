/*
 * Declares an actor with no members; all its behavior comes from HclParamActor.
 */
using Talretec.Controls;
using HclAppModule;
using Talretec.Controls.Uix.Menu;
using Talretec.Chart;
using HelpContent = Hcl.Resource.Strings;

namespace Hcl.Actor.Diagram
{
	class DiagramResetGraphicActor : HclParamActor
	{
	}
}
