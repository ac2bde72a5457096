using Talretec.Controls;
using Talretec.Controls.Widgets;

namespace Hcl.Updater.StatusBar
{
    /// <summary>
    /// An entry of the status bar's context menu: checked while the status bar shows its part
    /// (the frame's HclStatusbarManager keeps which parts are shown).
    /// </summary>
    internal abstract class StatusBarContextMenuUpdater : HclUpdater
    {
        protected abstract HclStatusbarManager.Id GetContextId();

        protected override void OnUpdate(Widget widget, int flag)
        {
            HclFrame frame = HclApp.Instance.Current;
            ICheckable checkable = widget as ICheckable;
            if (frame != null && frame.StatusbarManager != null && checkable != null)
            {
                checkable.IsChecked = frame.StatusbarManager.IsVisible(GetContextId());
            }
        }
    }

    /// <summary>
    /// A text part of the status bar: shown while the user keeps its part shown, with the document's page number
    /// and page count.
    /// </summary>
    internal abstract class StatusBarTextVisibleWidgetUpdater : HclUpdater
    {
        protected abstract HclStatusbarManager.Id GetContextId();

        protected override void OnUpdate(Widget widget, int flag)
        {
            ITextable textable = widget as ITextable;
            HclFrame frame = HclApp.Instance.Current;
            if (textable != null && frame.DocProxy != null)
            {
                textable.Text = frame.DocProxy.PageNum + "/" + frame.DocProxy.PageCount;
            }
        }

        protected override void OnVisible(Widget widget)
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame != null && frame.StatusbarManager != null)
            {
                widget.Visibility = frame.StatusbarManager.IsVisible(GetContextId()) ? AttrType.Visibility.Visible : AttrType.Visibility.Collapsed;
            }
        }
    }
}
