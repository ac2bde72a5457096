/*
 * Passes property id 101 to the colour button base, which reads that application property as a
 * colour for the button.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Talretec.Controls.Widgets;

using Hcl.Define;

using HclDefineModule = Hcl.Define;
using Hcl.Business;
using HclEngineWrapperModule = Hcl.EngineWrapper;


namespace Hcl.Updater.Format
{
    class CellFillColorUpdater : HclColorButtonUpdater
    {
        public CellFillColorUpdater() : base(101) { }
    }
}
