/*
 * Declares an actor that adds no members, so everything it does is inherited from HclParamActor.
 */
using Talretec.Controls;
using Talretec.Controls.ColorPickerHelper;
using HclAppModule;

using SetHatchStyleHdr = TalretecHouShapeAttrModule.SetTwoColorPatternHdr;
using SetSolidFillHdr = TalretecHouShapeAttrModule.SetSolidFillHdr;

using AccCellHatch = Hcl.Resource.Strings.ID_S_CELLHATCH;
using Hcl;
using TalretecFoundationWrapper;
using TotalModule;
using FormatModule;
using TalretecBaseMiscModule;

namespace Hcl.Actor.Format
{
    class CellHatchActor : HclParamActor
    {
    }
}
