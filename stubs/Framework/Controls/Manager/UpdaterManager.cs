// Stand-in for the maker's UI framework (Talretec.Controls.Manager): refreshes a widget by running the
// updater named after its command (command name + "Updater").
using System;

namespace Talretec.Controls.Manager
{
    public class UpdaterManager
    {
        /// <summary>Runs the command's updater on the widget; false when the app has none.</summary>
        public bool Update(Command command, Widgets.Widget widget, int flag)
        {
            Type type = TypeFinder.Find(command.Name + "Updater", typeof(IUpdater));
            if (type == null)
            {
                return false;
            }
            ((IUpdater)Activator.CreateInstance(type, true)).Update(command, widget, flag);
            return true;
        }
    }
}
