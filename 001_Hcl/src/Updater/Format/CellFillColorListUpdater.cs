using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Talretec.Controls.Widgets;

using Hcl.Define;

using HclDefineModule = Hcl.Define;
using HclAppModule = Hcl.Application;
using HclEngineWrapperModule = Hcl.EngineWrapper;

using TalretecParameterSetModule = Talretec.ParameterSet;

namespace Hcl.Updater.Format
{
    /// <summary>
    /// Colour picker for the cell fill, taken from the shade colour parameter set.
    /// </summary>
    class CellFillColorListUpdater : HclColorPickerUpdater
    {
        public CellFillColorListUpdater () : base (HclAppModule.ParameterType.CELLS_SHADE_COLOR) { }
    }
}
