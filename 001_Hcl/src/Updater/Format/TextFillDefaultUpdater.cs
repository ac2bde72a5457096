/*
 * Declares a checkable updater with an empty body, so every update of its widget runs through
 * HclCheckableUpdater unchanged and this class holds no state.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Talretec.Controls.Widgets;

using Hcl.Define;

using HclDefineModule = Hcl.Define;
using HclBusinessModule = Hcl.Business;
using HclEngineWrapperModule = Hcl.EngineWrapper;

using TalretecCommandModule = Talretec.Command;

using Talretec.Base.Data;
using Talretec.Base.Function;

namespace Hcl.Updater.Format
{
    class TextFillDefaultUpdater : HclCheckableUpdater
    {

    }

}
