using System;
using System.Collections.Generic;
using System.Linq;
using global::Hcl;
using HclAppModule;
using Talretec.Controls;
using Talretec.Controls.Views;
using TalretecParameterSetModule;

namespace Tests.Hcl.Actor
{
    /// <summary>
    /// Runs the spreadsheet's commands as the framework does (ActorManager.Run) on a frame with a new
    /// document, made for each test and closed after it.
    /// </summary>
    public abstract class ActorTest : IDisposable
    {
        protected ActorTest()
        {
            HclApp app = HclApp.Instance;
            if (app.AppProxy == null || !app.AppProxy.CanCreateNewFrame())
            {
                app.FrameEngine.Init("hoffice", "110", "HCell");
                app.CreateAppEngine();
                app.InitAppEngine(false, 0);
            }
            Frame = app.CreateFrame();
            Frame.NewDocument();
        }

        protected HclFrame Frame { get; private set; }

        /// <summary>The engine actions run on the frame's document, with their sets.</summary>
        protected List<KeyValuePair<int, TalretecParameterSet>> Executed
        {
            get { return Frame.DocProxy.ExecutedActions; }
        }

        protected KeyValuePair<int, TalretecParameterSet> LastExecuted
        {
            get { return Executed.Last(); }
        }

        protected static int ActionIdOf(string command)
        {
            return ((HclCommand)HclApp.CommandManager.GetCommand(command)).ActionId;
        }

        protected static bool Run(string command, object sender = null, CommandType type = CommandType.Click, params object[] addedDatas)
        {
            return HclApp.ActorManager.Run(new RunEventArgs { Command = HclApp.CommandManager.GetCommand(command), Sender = sender, CommandType = type, AddedDatas = addedDatas });
        }

        /// <summary>The pane with this id, showing content as its UX XML would build it.</summary>
        protected WorkspaceItem Pane(string id, View content)
        {
            WorkspaceItem pane = (WorkspaceItem)Frame.FrameWindow.WorkspaceManager.Find(id, false);
            pane.Content = content;
            return pane;
        }

        /// <summary>Takes the frame out of the app and the engine; its WPF teardown cannot run under Mono.</summary>
        public void Dispose()
        {
            HclApp.Instance.RemoveFrame(Frame);
            Frame.FrameProxy.Dispose();
        }
    }
}
