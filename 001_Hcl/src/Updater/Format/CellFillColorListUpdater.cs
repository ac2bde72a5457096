/*
 * Ties a colour picker updater to CELLS_SHADE_COLOR, so the base reads the picker's current colour
 * from that parameter set rather than by action id.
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
    class CellFillColorListUpdater : HclColorPickerUpdater
    {
        public CellFillColorListUpdater () : base (HclAppModule.ParameterType.CELLS_SHADE_COLOR) { }
    }
}
