/*
 * Ties the colour picker base to CF_TEXT, so the colour comes by action id when no range is
 * selected and from that parameter set otherwise.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Talretec.Controls.Widgets;
using Talretec.Office.Util;

using Hcl.Define;

using HclDefineModule = Hcl.Define;
using HclEngineWrapperModule = Hcl.EngineWrapper;


namespace Hcl.Updater.Format
{
    class TextColorUpdater : Updater.HclColorPickerUpdater
    {
        public TextColorUpdater() : base(HclAppModule.ParameterType.CF_TEXT) { }
    }
}
