using global::Hcl;
using Talretec.Controls.Widgets;

namespace Tests.Hcl.Updater
{
    /// <summary>
    /// The spreadsheet's frame engine with its command list, as the start makes it, and a widget
    /// refreshed the way the framework does it: through its command's updater. No frame exists
    /// here: a frame holds WPF layouts, which Mono lacks.
    /// </summary>
    internal static class UpdaterFixture
    {
        private static readonly object started = new object();

        public static T Refresh<T>(string commandName, T widget) where T : Widget
        {
            lock (started)
            {
                if (HclApp.CommandManager.GetCommand("Bold") == null)
                {
                    HclApp.Instance.FrameEngine.Init("hoffice", "110", "HCell");
                }
            }
            widget.Engine = HclApp.ControlEngine;
            widget.CommandRef = HclApp.CommandManager.GetCommand(commandName);
            widget.Update(-1);
            return widget;
        }
    }
}
