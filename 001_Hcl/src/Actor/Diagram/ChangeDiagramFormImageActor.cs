using Hnc.Controls;
using HclAppModule;
using Hnc.Controls.Uix.Menu;
using Hnc.Chart;
using HelpContent = Hcl.Resource.Strings;
using HncParameterSetModule;
using HncHouShapeAttrModule;
using Hnc.Controls.Widgets;
using HclDrawGlobal.HDP;
using Hnc.Chart.HDP;
using Hcl.Actor.Picture;

namespace Hcl.Actor.Diagram
{
    /// <summary>
    /// Reuses ChangePictureDlgActor unchanged for diagram form images and adds no members.
    /// </summary>
    class ChangeDiagramFormImageActor : ChangePictureDlgActor
    {
    }
}
