/*
 * Declares an HclActionUpdater subclass that overrides no member at all.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Talretec.Controls.Widgets;

using HclEngineWrapperModule = Hcl.EngineWrapper;

namespace Hcl.Updater.Format
{
    class ParaTopUpdater : HclActionUpdater
    {
    }
}
