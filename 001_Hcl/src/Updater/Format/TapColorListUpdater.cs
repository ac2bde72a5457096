/*
 * Uses the picker base's parameterless constructor, so its current colour is read by action id
 * through GetColorRef.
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
    class TapColorListUpdater : HclColorPickerUpdater
    {
    }
}
