/*
 * Passes property id 107 to the colour button base, which shows the colour stored in that
 * application property on the button.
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
    class CellHatchColorUpdater : HclColorButtonUpdater
    {
        public CellHatchColorUpdater() : base(107) { }
    }
}
