/*
 * Makes the solid brush update read the text brush set: only GetParameterSet is overridden,
 * returning the UI helper's GetTextBrushSet(false), or null when there is no current frame or
 * helper. SetRecentBrush is inherited, so visible colour widgets still pass the set to the helper.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Controls.Primitives;

using Talretec.Controls.Widgets;

using Hcl.Define;

using HclDefineModule = Hcl.Define;
using HclEngineWrapperModule = Hcl.EngineWrapper;

using Talretec.Office.Util;


namespace Hcl.Updater.Shape
{
    class TextFillSolidBrushUpdater : SolidBrushUpdater
    {
        override protected TalretecParameterSetModule.TalretecParameterSet GetParameterSet()
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
            {
                return null;
            }

            HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
            {
                return null;
            }

            TalretecParameterSetModule.TalretecParameterSet pChart = uiHelper.GetTextBrushSet(false);

            return pChart;
        }
    }
}
