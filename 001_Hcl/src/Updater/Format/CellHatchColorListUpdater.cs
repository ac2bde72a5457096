/*
 * Ties a colour picker updater to CELLS_GRID_COLOR, so the base reads the picker's current colour
 * from that parameter set, not by action id.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Talretec.Controls.Widgets;

using Hcl.Define;

using HclDefineModule = Hcl.Define;
using HclEngineWrapperModule = Hcl.EngineWrapper;


namespace Hcl.Updater.Format
{
    class CellHatchColorListUpdater : HclColorPickerUpdater
    {
        public CellHatchColorListUpdater() : base(HclAppModule.ParameterType.CELLS_GRID_COLOR) { }
    }
}
