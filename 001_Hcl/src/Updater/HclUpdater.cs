using Talretec.Controls;
using Talretec.Controls.Widgets;

namespace Hcl.Updater
{
    /// <summary>
    /// Base of the spreadsheet's updaters. The framework's updater manager runs the updater named
    /// after a widget's command whenever the widget refreshes: it shows or hides the widget
    /// (OnVisible), enables it (OnIsEnabled) and, while it is enabled, sets its state (OnUpdate).
    /// </summary>
    internal class HclUpdater : IUpdater
    {
        private HclCommand command;

        /// <summary>The engine action of the command being refreshed; -1 when it runs none.</summary>
        protected int ActionId
        {
            get { return (command == null) ? -1 : command.ActionId; }
        }

        void IUpdater.Update(Talretec.Controls.Command command, Widget widget, int flag)
        {
            CheckEnableAndUpdate(command as HclCommand, widget, flag);
        }

        protected virtual void CheckEnableAndUpdate(HclCommand command, Widget widget, int flag)
        {
            this.command = command;
            OnVisible(widget);
            widget.IsEnabled = OnIsEnabled();
            if (widget.IsEnabled)
            {
                OnUpdate(widget, flag);
            }
        }

        /// <summary>Enabled while a frame is current and the command's action, if it has one, is enabled there.</summary>
        protected virtual bool OnIsEnabled()
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
            {
                return false;
            }
            return ActionId == -1 || frame.IsEnabledAction(ActionId);
        }

        /// <summary>Sets the widget's state from the document; the base sets none.</summary>
        protected virtual void OnUpdate(Widget widget, int flag)
        {
        }

        /// <summary>Shows or hides the widget; the base leaves it as the UX XML made it.</summary>
        protected virtual void OnVisible(Widget widget)
        {
        }
    }

    /// <summary>A check item (the empty/default/none items of the colour menus): checked as OnIsChecked says.</summary>
    internal class HclCheckableUpdater : HclUpdater
    {
        protected override void OnUpdate(Widget widget, int flag)
        {
            ICheckable checkable = widget as ICheckable;
            if (checkable != null)
            {
                checkable.IsChecked = OnIsChecked();
            }
        }

        /// <summary>The base checks the item while its engine action is checked.</summary>
        protected virtual bool OnIsChecked()
        {
            HclFrame frame = HclApp.Instance.Current;
            return frame != null && frame.IsCheckedAction(ActionId);
        }
    }

    /// <summary>A toggle command: enabled and checked as its engine action is.</summary>
    internal class HclActionUpdater : HclCheckableUpdater
    {
    }

    /// <summary>
    /// A widget that the framework may leave out, such as a command of an optional product part;
    /// IsVisible tells whether it is shown.
    /// </summary>
    internal interface IOptionalVisibility
    {
        bool IsVisible(Widget widget);
    }
}
