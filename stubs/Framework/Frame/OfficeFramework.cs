// Stand-in for the maker's UI framework (Talretec.Frame): the office framework an app's engine talks to
// (options, messages, UI refresh, popup menus, OLE server mode). It keeps what it was asked; there are no
// dialogs. Its string options are read from the environment (option NetfficeTestServer is the variable of
// that name).
using System;
using System.Collections.Generic;

namespace Talretec.Frame
{
    public class OfficeFramework : HclAppModule.IOfficeFrameworkSiteCli
    {
        /// <summary>The product options that are on, such as "TFOffice".</summary>
        public HashSet<string> Options { get; } = new HashSet<string>();

        /// <summary>The warning and information texts shown so far, oldest first.</summary>
        public List<string> Messages { get; } = new List<string>();

        public int UpdateCount { get; private set; }

        /// <summary>The popup menu open now; 0 when none.</summary>
        public int OpenedPopupMenu { get; private set; }

        public bool IsOption(string name)
        {
            return Options.Contains(name);
        }

        public string GetOptionString(string name)
        {
            return Environment.GetEnvironmentVariable(name);
        }

        /// <summary>An OK box (buttons 0) answers OK; a box with a choice answers MessageAnswer.</summary>
        public int WarningMessage(string message, string caption = "", int buttons = 0, object owner = null, int defaultButton = 0, string checkText = "")
        {
            Messages.Add(message);
            return buttons == 0 ? Talretec.Framework.MessageBoxResult.OK : MessageAnswer;
        }

        /// <summary>Refreshes the state of every widget.</summary>
        public void Update(int updateType = -1, bool immediately = false)
        {
            UpdateCount++;
        }

        public void PopupMenu(int menuId, int x, int y, int flags, object owner)
        {
            OpenedPopupMenu = menuId;
        }

        public void HideToolTip()
        {
        }

        /// <summary>The answer the user gives to the next question (a MessageBoxResult); none (0) at first.</summary>
        public int MessageAnswer { get; set; }

        public int InfoMessage(string message, string caption = "", Talretec.Framework.MessageBoxButton buttons = Talretec.Framework.MessageBoxButton.OK)
        {
            return WarningMessage(message, caption, (int)buttons);
        }

        /// <summary>The commands run by name, each with its argument, oldest first.</summary>
        public List<KeyValuePair<string, string>> ExecutedCommands { get; } = new List<KeyValuePair<string, string>>();

        /// <summary>Runs a command of the app's panes by name, with an argument.</summary>
        public void ExecuteCommand(string commandName, string argument)
        {
            ExecutedCommands.Add(new KeyValuePair<string, string>(commandName, argument));
        }

        /// <summary>Set when the app was started to serve an embedded document.</summary>
        public bool OleServerMode { get; set; }

        public bool IsOleServerMode()
        {
            return OleServerMode;
        }
    }
}
