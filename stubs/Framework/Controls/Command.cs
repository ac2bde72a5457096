// Stand-in for the maker's UI framework (Talretec.Controls): a command of the app's command list.
using System.Collections.Generic;

namespace Talretec.Controls
{
    public class Command
    {
        public Command(string commandName)
        {
            Name = commandName;
        }

        public string Name { get; private set; }

        /// <summary>The key=value pairs that follow the name on its line of the command list.</summary>
        public IDictionary<string, string> Attributes { get; } = new Dictionary<string, string>();

        public bool IsCustom { get; set; } = true;
    }
}
