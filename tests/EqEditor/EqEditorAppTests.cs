/*
 * Checks how the shared EqEditorApp singleton starts and ends. A normal InitInstance binds
 * commands both by action id and by name. When start fails because the EqEditor.commands file
 * beside the test binary is missing, ExitInstance still leaves no engine.
 */
using System;
using System.IO;
using EqEditor;
using Xunit;

namespace Tests.EqEditor
{
    /// <summary>
    /// The xUnit collection runs these tests one at a time, since each starts and ends the same
    /// singleton.
    /// </summary>
    [Collection("EqEditorApp")]
    public class EqEditorAppTests : IDisposable
    {
        private readonly EqEditorApp app = EqEditorApp.Instance;

        public void Dispose()
        {
            app.ExitInstance();
        }

        [Fact]
        public void InitInstanceBindsTheListedCommandsToTheirCodes()
        {
            Assert.True(app.InitInstance(new TalretecOfficeModule.CEqDataSet(), IntPtr.Zero, AppMode.HWPAPP_NORMAL_MODE));
            var manager = new EqEditorCommandManager();

            Assert.Equal("EqSqrt", manager.GetCommand(EqAID.HNCAID_EQ_SQRT).Name);
            Assert.Equal("EqRel", manager.GetCommand(EqAID.HNCAID_EQ_REL3).Name);
            Assert.IsType<EqEditorCommand>(app.Engine.CommandManager.GetCommand("EqMatrix"));
        }

        [Fact]
        public void ExitInstanceAfterAFailedInitLeavesNothingBehind()
        {
            string list = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EqEditor.commands");
            // Renaming the file makes InitInstance fail. The finally block puts it back even when
            // the assert throws, so later tests still find it.
            File.Move(list, list + ".away");
            try
            {
                Assert.False(app.InitInstance(new TalretecOfficeModule.CEqDataSet(), IntPtr.Zero, AppMode.HWPAPP_NORMAL_MODE));
            }
            finally
            {
                File.Move(list + ".away", list);
            }
            app.ExitInstance();

            Assert.Null(app.Engine);
        }
    }
}
