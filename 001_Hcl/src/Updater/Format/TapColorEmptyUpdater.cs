/*
 * Declares a checkable updater with an empty body, so HclCheckableUpdater alone handles every
 * update of its widget.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Talretec.Controls.Widgets;
using Talretec.Base.Function;

using Hcl.Define;

using HclDefineModule = Hcl.Define;
using HclEngineWrapperModule = Hcl.EngineWrapper;

using TalretecGeneralModule = Talretec.General;

namespace Hcl.Updater.Format
{
    class TapColorEmptyUpdater : HclCheckableUpdater
    {
    }
}
