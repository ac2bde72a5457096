/*
 * Base for brush widgets, supplying two overridable hooks: GetParameterSet returns the UI helper's
 * brush set, and SetRecentBrush passes a set to the helper's SetRecentBrush. Both do nothing, or
 * return null, when there is no current frame or helper.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Controls.Primitives;

using Talretec.Controls.Widgets;

using Hcl.Define;

using Talretec.Office.Util;

using HclDefineModule = Hcl.Define;
using HclEngineWrapperModule = Hcl.EngineWrapper;


namespace Hcl.Updater.Shape
{
    class BrushUpdater : HclUpdater
    {
        protected bool isTextTab;

        /// <summary>
        /// Overridden by TextFillSolidBrushUpdater to read the text brush set instead;
        /// SolidBrushUpdater reads its data through this hook.
        /// </summary>
        virtual protected TalretecParameterSetModule.TalretecParameterSet GetParameterSet()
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

            TalretecParameterSetModule.TalretecParameterSet pChart = uiHelper.GetBrushSet(false);

            return pChart;
        }

        virtual protected void SetRecentBrush(TalretecParameterSetModule.TalretecParameterSet set)
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
            {
                return;
            }

            HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
            {
                return;
            }

            uiHelper.SetRecentBrush(set, false);
        }
    }
}
