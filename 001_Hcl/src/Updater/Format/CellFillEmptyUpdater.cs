/*
 * Declares a checkable-widget updater that adds nothing to HclCheckableUpdater, so every behaviour
 * comes from that base.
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
    class CellFillEmptyUpdater : HclCheckableUpdater
    {

    }
}
