// Stand-in for the maker's UI framework (Talretec.Controls.Manager): the string, path, skin,
// context-menu, data-source and recent-file managers of an app, as plain objects that keep their state.
using System.Collections.Generic;
using Talretec.Controls.Views;
using Talretec.Controls.Widgets;

namespace Talretec.Controls.Manager
{
    /// <summary>The part's strings by key; a key the part has no string for is its own text.</summary>
    public class StringManager
    {
        public Dictionary<string, string> Strings { get; } = new Dictionary<string, string>();

        public string AppName { get; set; }

        public string GetString(string key)
        {
            string text;
            return key != null && Strings.TryGetValue(key, out text) ? text : key;
        }

        public string GetString(string key, bool withAccessKey)
        {
            return GetString(key);
        }

        public string GetString(string key, Talretec.Controls.ContainerType container, bool withAccessKey)
        {
            return GetString(key);
        }

        public string GetFormatString(string key)
        {
            return GetString(key);
        }

        public string GetFormatString(string key, Talretec.Controls.ContainerType container)
        {
            return GetString(key);
        }

        public string GetString(string id, ContainerType container)
        {
            return GetString(id);
        }
    }

    public class PathManager
    {
        /// <summary>The program's folder, ending with a separator.</summary>
        public static string ExeDir
        {
            get { return System.AppDomain.CurrentDomain.BaseDirectory; }
        }

        /// <summary>The address of the user's own search server for large summaries; on this machine.</summary>
        public string SummaryAnythingServerUrl { get; set; } = "http://localhost/";

        public string AppName { get; set; }

        public string VersionName { get; set; }
    }

    public class SkinManager
    {
        private object dic;

        /// <summary>The skin's resources (sizes, brushes) by key.</summary>
        public System.Windows.ResourceDictionary Dic
        {
            get
            {
                if (dic == null)
                {
                    dic = new System.Windows.ResourceDictionary();
                }
                return (System.Windows.ResourceDictionary)dic;
            }
        }
    }

    public class ContextMenuManager
    {
        /// <summary>The context menu open now; null when none is.</summary>
        public string OpenedMenuId { get; private set; }

        public Widget OpenedTarget { get; private set; }

        public void Open(string menuId, Widget owner, Widget target, bool atMouse)
        {
            OpenedMenuId = menuId;
            OpenedTarget = target;
        }

        public bool IsOpenedContextMenu(bool includeSubMenu)
        {
            return OpenedMenuId != null;
        }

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

    public class DataSourceManager
    {
        /// <summary>The app's data sources (image sets of galleries and buttons) by id.</summary>
        public Dictionary<string, DataSource> DataSources { get; } = new Dictionary<string, DataSource>();

        public DataSource GetAt(string id)
        {
            DataSource source;
            return id != null && DataSources.TryGetValue(id, out source) ? source : null;
        }
    }

    /// <summary>The recently used files and the settings kept with them.</summary>
    public class RecentManager
    {
    }
}
