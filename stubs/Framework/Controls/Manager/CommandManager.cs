// Stand-in for the maker's UI framework (Talretec.Controls.Manager): holds the commands of the app's
// command list, each made by the registered command factory.
using System;
using System.Collections.Generic;
using System.IO;
using Talretec.Frame;

namespace Talretec.Controls.Manager
{
    public class CommandManager
    {
        public Dictionary<string, Command> Commands { get; } = new Dictionary<string, Command>();

        public ICommandFactory CommandFactory { get; set; }

        public IAppCommandManager AppCommandManager { get; set; }

        public Command GetCommand(string commandName)
        {
            Command command;
            return commandName != null && Commands.TryGetValue(commandName, out command) ? command : null;
        }

        /// <summary>Action ids belong to the app: its command manager resolves them.</summary>
        public Command GetCommand(int actionId)
        {
            return AppCommandManager == null ? null : AppCommandManager.GetCommand(actionId);
        }

        /// <summary>
        /// Reads a command list: a command a line, its name first, then key=value pairs; '#' starts a
        /// comment. Returns false when the file is missing.
        /// </summary>
        public bool Load(string path)
        {
            if (!File.Exists(path))
            {
                return false;
            }
            foreach (string[] words in ReadWords(path))
            {
                Command command = CommandFactory != null ? CommandFactory.Create(words[0]) : new Command(words[0]);
                for (int i = 1; i < words.Length; i++)
                {
                    int eq = words[i].IndexOf('=');
                    if (eq > 0)
                    {
                        command.Attributes[words[i].Substring(0, eq)] = words[i].Substring(eq + 1);
                    }
                }
                Commands[words[0]] = command;
            }
            if (AppCommandManager != null)
            {
                AppCommandManager.InitCommands();
            }
            return true;
        }

        /// <summary>Marks whether the user may customise the command (put it on toolbars, change its keys).</summary>
        public void SetIsCustom(string commandName, bool isCustom)
        {
            Command command = GetCommand(commandName);
            if (command != null)
            {
                command.IsCustom = isCustom;
            }
        }

        public void Clear()
        {
            Commands.Clear();
        }

        /// <summary>The words of each line of a list file that has any; '#' starts a comment.</summary>
        internal static IEnumerable<string[]> ReadWords(string path)
        {
            foreach (string line in File.ReadAllLines(path))
            {
                string[] words = line.Split('#')[0].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length > 0)
                {
                    yield return words;
                }
            }
        }
    }
}
