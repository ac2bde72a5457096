using Talretec.Controls.Views;

namespace Hcl.Workspace
{
    /// <summary>The object property pane (size, fill and line of the selected object).</summary>
    public class ObjectPropertyWS : WorkspaceItem
    {
    }

    /// <summary>The quick-run (action) pane.</summary>
    public class ActionWS : WorkspaceItem
    {
    }

    /// <summary>The pivot table field pane.</summary>
    public class PivotTableWS : WorkspaceItem
    {
    }

    /// <summary>The user catalog pane.</summary>
    public class UserCatalogWS : WorkspaceItem
    {
    }
}
