// Stand-in for the maker's UI framework (Talretec.Controls): the menu tabs that a close gesture closes.
using System;

namespace Talretec.Controls
{
    public class MenuTabClosingEventArgs : EventArgs
    {
        public MenuTabClosingEventArgs(string[] closingMenuTabIds)
        {
            ClosingMenuTabIds = closingMenuTabIds;
        }

        public string[] ClosingMenuTabIds { get; private set; }
    }
}
