/*
 * Maps a workspace id from the UX layout to the workspace object to build, and hands some of those
 * objects the app's shared control engine.
 */
namespace Hcl.Controls
{
    using Hcl.Dlg;
    using Hcl.Workspace;
    using Talretec.Controls.Views;
    using Talretec.Frame.Loader;
    using Talretec.Office.Dlg;

    public class HclWorkspaceItemFactory : IWorkspaceItemFactory
    {
        public WorkspaceItem Create(string id)
        {
            string key = id;
            switch (key)
            {
                case "IDC_ObjectProperty":
                    return new ObjectPropertyWS();

                case "IDC_Communicator":
                    return new CommunicatorWS(HclApp.ControlEngine);

                case "IDC_WS_Action":
                    return new ActionWS();

                case "IDC_PivotWorkspace":
                    return new PivotTableWS();

                case "IDC_ChatBot":
                    return new ChatBotWS(HclApp.ControlEngine);

                case "IDC_UserCatalog":
                    return new UserCatalogWS();
            }
            // Any id not listed, null included, gets a plain WorkspaceItem bound to the control
            // engine rather than an error.
            return new WorkspaceItem(HclApp.ControlEngine);
        }
    }
}
