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
    /// Uses the parameterless base, so the colour is read by action id when no range is selected.
    /// </summary>
    class TapColorListUpdater : HclColorPickerUpdater
    {
    }
}
