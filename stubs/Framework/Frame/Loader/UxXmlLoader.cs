// Stand-in for the maker's UI framework (Talretec.Frame.Loader): builds views from an app's UX XML; it
// keeps the control loaders and the workspace item factory that the app registers.
using System.Collections.Generic;
using Talretec.Controls.Views;

namespace Talretec.Frame.Loader
{
    public interface IWorkspaceItemFactory
    {
        WorkspaceItem Create(string id);
    }

    public class UxXmlLoader
    {
        public enum NodeType
        {
            CONTROL,
        }

        /// <summary>The loaders of the app's own UX XML controls, by node type and element name.</summary>
        public Dictionary<string, object> Loaders { get; } = new Dictionary<string, object>();

        public IWorkspaceItemFactory WorkspaceItemFactory { get; private set; }

        public void Register(NodeType type, string name, object loader)
        {
            Loaders[type + "/" + name] = loader;
        }

        public void RegisterWorkspaceItemFactory(IWorkspaceItemFactory factory)
        {
            WorkspaceItemFactory = factory;
        }
    }
}
