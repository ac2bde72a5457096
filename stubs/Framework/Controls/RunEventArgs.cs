// Stand-in for the maker's UI framework (Talretec.Controls): actors, updaters and what a run hands them.
using System;

namespace Talretec.Controls
{
    public enum CommandType
    {
        Click,
        Check,
        Edit,
        URL,
    }

    /// <summary>A command's behaviour, made by the actor manager for each run.</summary>
    public interface IActor : IDisposable
    {
        bool Run(RunEventArgs args);
    }

    /// <summary>Sets a widget's state (enabled, checked, text...) from the app; made by the updater manager.</summary>
    public interface IUpdater
    {
        void Update(Command command, Widgets.Widget widget, int flag);
    }

    public class RunEventArgs : EventArgs
    {
        public Command Command { get; set; }

        public CommandType CommandType { get; set; }

        public Engine Engine { get; set; }

        /// <summary>The document context the command runs in.</summary>
        public HclAppModule.HclMarker Marker { get; set; }

        /// <summary>The widget that ran the command; null when it was run by name.</summary>
        public object Sender { get; set; }

        /// <summary>The arguments of a URL command, by name.</summary>
        public System.Collections.Generic.Dictionary<string, string> ArgDic { get; set; } = new System.Collections.Generic.Dictionary<string, string>();

        /// <summary>What the widget adds to the run, such as the menu owner and the list a context menu was opened on.</summary>
        public System.Collections.Generic.IList<object> AddedDatas { get; set; } = new System.Collections.Generic.List<object>();
    }
}
