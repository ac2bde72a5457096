/*
 * Drives diagram, colour-gallery and table-style gallery commands through the ActorTest base and
 * checks the action ids and parameter values in the recorded executions. Plain commands are
 * checked only by action id. Gallery commands are also checked for a group number under item 28672
 * and the clicked item index under 28673.
 */
using global::Hcl;
using Talretec.Controls.Widgets;
using Xunit;

namespace Tests.Hcl.Actor
{
    [Collection("Hcl")]
    public class DiagramAndStyleActorTests : ActorTest
    {
        [Fact]
        public void DiagramCommandsRunTheirActionAndTheColourGallerySendsItsGroupAndItem()
        {
            Assert.True(Run("DiagramAddAssistant"));
            Assert.True(Run("DiagramPromote"));
            // The checks expect execution records in call order: the first Run at index 0 and the
            // latest as LastExecuted.
            Assert.Equal(ActionIdOf("DiagramAddAssistant"), Executed[0].Key);
            Assert.Equal(ActionIdOf("DiagramPromote"), LastExecuted.Key);

            // The trailing 3 of the list id is expected back as the group value under 28672, and
            // ExecuteIndex 5 as the item value under 28673.
            Assert.True(Run("DiagramColorsList", new List { Id = "IDC_DiagramColorsList3", ExecuteIndex = 5 }));
            Assert.Equal(ActionIdOf("DiagramColorsList"), LastExecuted.Key);
            Assert.Equal(2150, LastExecuted.Value.SetId);
            Assert.Equal(3u, LastExecuted.Value.GetUInt(28672));
            Assert.Equal(5u, LastExecuted.Value.GetUInt(28673));
        }

        [Fact]
        public void ADisabledActionDoesNotRun()
        {
            // Blocking these two ids on the document proxy must stop both a plain command and a
            // gallery click, while an unblocked command still runs; Assert.Single confirms
            // DiagramMoveUp is the one record.
            Frame.DocProxy.DisabledActions.Add(ActionIdOf("DiagramDelete"));
            Frame.DocProxy.DisabledActions.Add(ActionIdOf("DiagramLayoutList"));

            Assert.False(Run("DiagramDelete"));
            Assert.False(Run("DiagramLayoutList", new List { Id = "IDC_DiagramLayoutList", ExecuteIndex = 1 }));
            Assert.True(Run("DiagramMoveUp"));
            Assert.Equal(ActionIdOf("DiagramMoveUp"), Assert.Single(Executed).Key);
        }

        [Fact]
        public void AGalleryClickWithNoItemOrAnUnknownGroupRunsNothing()
        {
            // Each case lacks one input: no ExecuteIndex, group suffix 9, a named group the table
            // gallery is expected to reject, or no list at all. None may leave an execution
            // behind.
            Assert.False(Run("DiagramLayoutList", new List { Id = "IDC_DiagramLayoutList" }));
            Assert.False(Run("DiagramColorsList", new List { Id = "IDC_DiagramColorsList9", ExecuteIndex = 2 }));
            Assert.False(Run("TableStyleList", new List { Id = "IDC_Bright" }));
            Assert.False(Run("DiagramStyleList"));
            Assert.Empty(Executed);
        }

        [Fact]
        public void TableStyleGalleriesSendTheGroupAndItemInTheirSet()
        {
            // Named groups become numbers: IDC_Dark is expected as 2 in the table gallery and
            // IDC_Custom as 3 in the pivot gallery. ExecuteIndex 0 still counts as a chosen item.
            Assert.True(Run("TableStyleList", new List { Id = "IDC_Dark", ExecuteIndex = 3 }));
            Assert.True(Run("PivotTableStyleList", new List { Id = "IDC_Custom", ExecuteIndex = 0 }));

            Assert.Equal(ActionIdOf("TableStyleList"), Executed[0].Key);
            Assert.Equal(2u, Executed[0].Value.GetUInt(28672));
            Assert.Equal(3u, Executed[0].Value.GetUInt(28673));
            Assert.Equal(ActionIdOf("PivotTableStyleList"), Executed[1].Key);
            Assert.Equal(3u, Executed[1].Value.GetUInt(28672));
        }
    }
}
