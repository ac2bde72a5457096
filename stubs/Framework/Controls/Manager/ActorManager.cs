// Stand-in for the maker's UI framework (Talretec.Controls.Manager): runs a command by making the actor
// named after it (command name + "Actor") and handing it the command, the engine and the marker.
using System;
using HclAppModule;

namespace Talretec.Controls.Manager
{
    /// <summary>Gives the marker of the document a command runs in when the caller names none.</summary>
    public abstract class MarkerSetter
    {
        public abstract HclMarker GetMarker();
    }

    public class ActorManager
    {
        private readonly Engine engine;

        public ActorManager(Engine engine)
        {
            this.engine = engine;
        }

        public MarkerSetter MarkerSetter { get; set; }

        /// <summary>Runs the command of the command list with this name; false when there is none.</summary>
        public bool Run(string commandName, HclMarker marker)
        {
            Command command = engine.CommandManager.GetCommand(commandName);
            return command != null && Run(command, marker);
        }

        /// <summary>Runs the command's actor; false when it has none or the actor declines.</summary>
        public bool Run(Command command, HclMarker marker)
        {
            return Run(new RunEventArgs { Command = command, CommandType = CommandType.Click, Marker = marker });
        }

        public bool Run(Command command)
        {
            return Run(command, null);
        }

        /// <summary>
        /// Runs the actor of the args' command as a widget does: with the widget as sender, the kind of
        /// run and what the widget adds; false when the command has no actor or the actor declines.
        /// </summary>
        public bool Run(RunEventArgs args)
        {
            IActor actor = args.Command == null ? null : Create(args.Command.Name, args.Marker) as IActor;
            if (actor == null)
            {
                return false;
            }
            try
            {
                if (args.Marker == null && MarkerSetter != null)
                {
                    args.Marker = MarkerSetter.GetMarker();
                }
                args.Engine = engine;
                return actor.Run(args);
            }
            finally
            {
                actor.Dispose();
            }
        }

        /// <summary>Makes the actor of the command with this name; null when the app has none.</summary>
        public object Create(string commandName, HclMarker marker)
        {
            Type type = commandName == null ? null : TypeFinder.Find(commandName + "Actor", typeof(IActor));
            return type == null ? null : Activator.CreateInstance(type, true);
        }
    }
}
