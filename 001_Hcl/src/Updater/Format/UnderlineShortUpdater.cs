/*
 * Reports the action as enabled only when a current frame and UI helper exist and no chart form is
 * selected, meaning GetSelectedChartForm returns -1. Everything else about updating comes from
 * HclActionUpdater.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Talretec.Controls.Widgets;

using HclEngineWrapperModule = Hcl.EngineWrapper;

namespace Hcl.Updater.Format
{
    class UnderlineShortUpdater : HclActionUpdater
    {
        protected override bool OnIsEnabled()
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
            {
                return false;
            }

            HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
            {
                return false;
            }

            if (uiHelper.GetSelectedChartForm() != -1)
            {
                return false;
            }

            return true;
        }
        
    }
}
