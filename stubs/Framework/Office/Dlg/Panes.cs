// Stand-in for the maker's UI framework (Talretec.Office.Dlg): the suite's shared task panes that talk
// to its online services (communicator, chat bot); here they are plain panes with no service.
using Talretec.Controls;
using Talretec.Controls.Views;

namespace Talretec.Office.Dlg
{
    public class CommunicatorWS : WorkspaceItem
    {
        public CommunicatorWS(Engine engine) : base(engine)
        {
        }
    }

    public class ChatBotWS : WorkspaceItem
    {
        public ChatBotWS(Engine engine) : base(engine)
        {
        }
    }
}
