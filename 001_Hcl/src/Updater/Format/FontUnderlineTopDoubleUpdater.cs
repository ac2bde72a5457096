/*
 * Declares an updater with no overrides of its own, so HclActionUpdater alone determines how its
 * widget is enabled and refreshed on each update.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Talretec.Controls.Widgets;

using TalretecGeneralModule = Talretec.General;
using TalretecCommonModule = Talretec.Common;

using Talretec.Base.Native;
using Talretec.Base.Logging;
using Talretec.Base.Function;
using Talretec.Base.Log;
using Talretec.Base.Data;

using HclDefineModule = Hcl.Define;
using HclBusinessModule = Hcl.Business;
using HclEngineWrapperModule = Hcl.EngineWrapper;

namespace Hcl.Updater.Format
{
    class FontUnderlineTopDoubleUpdater : HclActionUpdater
    {
    }
}
