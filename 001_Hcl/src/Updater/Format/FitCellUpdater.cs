/*
 * Sets the checked and enabled state of a checkable widget from the current format info parameter
 * set, applying two rules in order. If the frame, UI helper or set is missing, it returns early
 * and leaves the widget as it was.
 */
using System.Windows;
using System.Windows.Controls;

using Talretec.Controls.Widgets;

using HclDefineModule = Hcl.Define;
using HclEngineWrapperModule = Hcl.EngineWrapper;


using Talretec.Office.ParameterSet;

namespace Hcl.Updater.Format
{
    class FitCellUpdater : HclCheckableUpdater
    {
        protected override void OnUpdate(Talretec.Controls.Widgets.Widget widget, int flag)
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

            TalretecParameterSetModule.TalretecParameterSet set = uiHelper.GetFormatInfoSet();
            if (set == null)
            {
                return;
            }

            // With neither rule matching, the box ends up enabled and unchecked.
            bool isChecked = false;
            bool isEnabled = true;
            // 칸을 넓혀서 입력할 경우
            // 셀 포맷에 '글자의 크기에 따라'만 표시되게
            if (set.ItemExist((uint)FormatInfo.FormatItemType.FIT_ITEM_FIT_CELL)
                && set.GetInt((uint)FormatInfo.FormatItemType.FIT_ITEM_FIT_CELL) == 1
                && set.GetInt((uint)FormatInfo.FormatItemType.FIT_ITEM_FIT_SIZE) == 1)
            {
                isChecked = false;
                isEnabled = false;
            }

            // Runs after the first rule and may re-check the box but never re-enables it: fit cell
            // 1, fit size 1, fit width 1 and fit cell value 1 give a checked, disabled box.
            if (set.ItemExist((uint)FormatInfo.FormatItemType.FIT_ITEM_FIT_WIDTH)
                && set.GetInt((uint)FormatInfo.FormatItemType.FIT_ITEM_FIT_WIDTH) == 1)
            {
                isChecked = (set.GetInt((uint)FormatInfo.FormatItemType.FIT_ITEM_FIT_CELL_VALUE) == 1);
            }

            (widget as Talretec.Controls.Widgets.ICheckable).IsChecked = isChecked;
            widget.IsEnabled = isEnabled;

            if (set != null)
            {
                set.Dispose();
                set = null;
            }
        }
    }
}
