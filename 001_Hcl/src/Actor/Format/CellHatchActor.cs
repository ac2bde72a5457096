using Hnc.Controls;
using Hnc.Controls.ColorPickerHelper;
using HclAppModule;

using SetHatchStyleHdr = HncHouShapeAttrModule.SetTwoColorPatternHdr;
using SetSolidFillHdr = HncHouShapeAttrModule.SetSolidFillHdr;

using AccCellHatch = Hcl.Resource.Strings.ID_S_CELLHATCH;
using Hcl;
using HncFoundationWrapper;
using TotalModule;
using FormatModule;
using HncBaseMiscModule;

namespace Hcl.Actor.Format
{
    /// <summary>
    /// Declares no members, so all handling is inherited from HclParamActor.
    /// </summary>
    class CellHatchActor : HclParamActor
    {
    }
}
