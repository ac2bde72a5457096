/*
 * Declares an actor that adds no members of its own, so everything it does comes from
 * ChangePictureDlgActor.
 */
using Talretec.Controls;
using HclAppModule;
using Talretec.Controls.Uix.Menu;
using Talretec.Chart;
using HelpContent = Hcl.Resource.Strings;
using TalretecParameterSetModule;
using TalretecHouShapeAttrModule;
using Talretec.Controls.Widgets;
using HclDrawGlobal.HDP;
using Talretec.Chart.HDP;
using Hcl.Actor.Picture;

namespace Hcl.Actor.Diagram
{
    class ChangeDiagramFormImageActor : ChangePictureDlgActor
    {
    }
}
