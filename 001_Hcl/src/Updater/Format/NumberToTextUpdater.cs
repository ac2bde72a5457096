/*
 * Declares an updater with no overrides, leaving enablement and refresh of its widget to
 * HclUpdater's defaults.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Talretec.Controls.Widgets;

using HclDefineModule = Hcl.Define;
using HclEngineWrapperModule = Hcl.EngineWrapper;


using TalretecCommonModule = Talretec.Common;
using Talretec.Base.Function;

namespace Hcl.Updater.Format
{
    class NumberToTextUpdater : HclUpdater
    {
    }
}
