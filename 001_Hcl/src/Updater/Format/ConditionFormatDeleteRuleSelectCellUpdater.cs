/*
 * Declares an updater that overrides no members of HclUpdater, so whatever enable check and
 * refresh the base performs applies unchanged to its widget.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Talretec.Controls;
using Talretec.Controls.Widgets;

using TalretecGeneralModule = Talretec.General;
using TalretecCommonModule = Talretec.Common;

using Talretec.Base.Logging;
using Talretec.Base.Log;

using Talretec.Office.Controls;
using Talretec.Office.Controls.Widgets;
using Talretec.Office.Native.Printing;
using Talretec.Office.Util;

using HclEngineWrapperModule = Hcl.EngineWrapper;

namespace Hcl.Updater.Format
{
    class ConditionFormatDeleteRuleSelectCellUpdater : HclUpdater
    {
    }
}
