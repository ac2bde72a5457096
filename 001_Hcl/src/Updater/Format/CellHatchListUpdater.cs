using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Talretec.Controls.Widgets;

using Hcl.Define;

using Talretec.Office.Util;

using HclDefineModule = Hcl.Define;
using HclAppModule = Hcl.Application;
using HclEngineWrapperModule = Hcl.EngineWrapper;

using TalretecParameterSetModule = Talretec.ParameterSet;
using TalretecCommonModule = Talretec.Common;

namespace Hcl.Updater.Format
{
    /// <summary>
    /// Enabling comes wholly from the base updater.
    /// </summary>
    class CellHatchListUpdater : HclUpdater
    {
    }
}
