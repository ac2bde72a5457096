/*
 * Declares an HclUpdater subclass that adds nothing, so its widget gets only base behaviour.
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
    class IncreaseWidthUpdater : HclUpdater
    {
    }
}
