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
    /// Colour button for the cell hatch, read from application property 107.
    /// </summary>
    class CellHatchColorUpdater : HclColorButtonUpdater
    {
        public CellHatchColorUpdater() : base(107) { }
    }
}
