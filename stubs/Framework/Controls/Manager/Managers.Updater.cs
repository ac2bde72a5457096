// Stand-in for the maker's UI framework (Talretec.Controls.Manager): the context menus by id, the app's
// data sources by id and the folder of the executable.
using System;
using System.Collections.Generic;
using Talretec.Controls.Views;
using Talretec.Controls.Widgets;

namespace Talretec.Controls.Manager
{
    public partial class ContextMenuManager
    {
        /// <summary>The context menu of the UX XML with this id.</summary>
        public ContextMenu Load(string menuId)
        {
            return menuId == null ? null : new ContextMenu { Id = menuId };
        }

        public void Open(ContextMenu menu, Widget target)
        {
            Open(menu.Id, target, target, true);
        }
    }

    public partial class DataSourceManager
    {
        /// <summary>The app's data sources (image sets of galleries and buttons) by id.</summary>
        public Dictionary<string, DataSource> DataSources { get; } = new Dictionary<string, DataSource>();

        public DataSource GetAt(string id)
        {
            DataSource source;
            return id != null && DataSources.TryGetValue(id, out source) ? source : null;
        }
    }
}
