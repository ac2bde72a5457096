using System.Collections.Generic;
using Talretec.Controls;

namespace Hcl
{
    /// <summary>
    /// A command of the spreadsheet's command list (HCell.commands), with the engine action it runs
    /// (ActionId=...) and the parameter set that action takes (ParamSetId=...); -1 where the list
    /// names none.
    /// </summary>
    public class HclCommand : Talretec.Controls.Command
    {
        public HclCommand(string commandName)
            : base(commandName)
        {
        }

        public int ActionId
        {
            get { return Read("ActionId"); }
        }

        public int SetId
        {
            get { return Read("ParamSetId"); }
        }

        private int Read(string key)
        {
            string text;
            int value;
            return Attributes.TryGetValue(key, out text) && int.TryParse(text, out value) ? value : -1;
        }
    }

    /// <summary>Makes every command of the list an HclCommand.</summary>
    internal class HclCommandFactory : Talretec.Frame.ICommandFactory
    {
        public Talretec.Controls.Command Create(string commandName)
        {
            return new HclCommand(commandName);
        }
    }

    /// <summary>Finds the spreadsheet's commands by the engine action they run.</summary>
    internal class HclCommandManager : Talretec.Frame.IAppCommandManager
    {
        private readonly Talretec.Controls.Manager.CommandManager commandManager;
        private readonly Dictionary<int, HclCommand> byActionId = new Dictionary<int, HclCommand>();

        public HclCommandManager(Talretec.Controls.Manager.CommandManager commandManager)
        {
            this.commandManager = commandManager;
        }

        /// <summary>Binds each listed command to its action id; where two name one id, the first listed wins.</summary>
        public void InitCommands()
        {
            byActionId.Clear();
            foreach (Talretec.Controls.Command command in commandManager.Commands.Values)
            {
                HclCommand hclCommand = command as HclCommand;
                if (hclCommand != null && hclCommand.ActionId != -1 && !byActionId.ContainsKey(hclCommand.ActionId))
                {
                    byActionId.Add(hclCommand.ActionId, hclCommand);
                }
            }
        }

        public void InitDelayCommands()
        {
        }

        public Talretec.Controls.Command GetCommand(int actionID)
        {
            HclCommand command;
            return byActionId.TryGetValue(actionID, out command) ? command : null;
        }
    }
}
