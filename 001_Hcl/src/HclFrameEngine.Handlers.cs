using System;
using Talretec.Controls.Widgets;

namespace Hcl
{
    /// <summary>The view-event handlers that HclFrameEngine.Init registers.</summary>
    internal partial class HclFrameEngine
    {
        /// <summary>The clipboard pane opened: the engine collects what is copied, for the pane to list.</summary>
        private void clipboard_Initialized(object sender, EventArgs e)
        {
            if (HclApp.Instance.AppProxy != null)
            {
                HclApp.Instance.AppProxy.SetClipboardWatch(true);
            }
        }

        private void clipboard_Uninitialized(object sender, EventArgs e)
        {
            if (HclApp.Instance.AppProxy != null)
            {
                HclApp.Instance.AppProxy.SetClipboardWatch(false);
            }
        }

        /// <summary>The font combo opens: its updater fills it with the fonts of now.</summary>
        private void fontNameCombo_DropdownOpened(object sender, EventArgs e)
        {
            Widget combo = sender as Widget;
            Talretec.Controls.Command command = base.CommandManager.GetCommand("FontNameCombo");
            if (combo != null && command != null)
            {
                base.ControlEngine.UpdaterManager.Update(command, combo, -1);
            }
        }
    }
}
