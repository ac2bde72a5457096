// Stand-in for the maker's UI framework (Talretec.Controls.Manager): refreshes a widget by running the
// updater named after its command (command name + "Updater"); each updater is made once and kept.
using System;
using System.Collections.Generic;

namespace Talretec.Controls.Manager
{
    public class UpdaterManager
    {
        private readonly Dictionary<Type, IUpdater> updaters = new Dictionary<Type, IUpdater>();

        /// <summary>Runs the command's updater on the widget; false when the app has none.</summary>
        public bool Update(Command command, Widgets.Widget widget, int flag)
        {
            Type type = TypeFinder.Find(command.Name + "Updater", typeof(IUpdater));
            if (type == null)
            {
                return false;
            }
            IUpdater updater;
            if (!updaters.TryGetValue(type, out updater))
            {
                updater = (IUpdater)Activator.CreateInstance(type, true);
                updaters[type] = updater;
            }
            updater.Update(command, widget, flag);
            return true;
        }
    }
}
