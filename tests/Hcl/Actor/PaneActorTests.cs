/*
 * Exercises three workspace areas through the ActorTest base: the object selection pane, a status
 * bar context menu entry and the user catalog. Each test builds just enough widget tree for the
 * actors to find their controls and then runs commands by name. It then reads the results back
 * from the proxies returned by GetInstance, from the frame's status bar manager, or from the
 * recorded executions. Proxy state is reached through GetInstance rather than built per test, so
 * the shape list is cleared before it is filled.
 */
using System.Collections.Generic;
using global::Hcl;
using HclAppModule;
using HwpInterfaceModule;
using Talretec.Controls.Widgets;
using TalretecParameterSetModule;
using Xunit;

namespace Tests.Hcl.Actor
{
    [Collection("Hcl")]
    public class PaneActorTests : ActorTest
    {
        [Fact]
        public void TheObjectSelectionPaneSelectsHidesAndRenamesShapes()
        {
            HclWSSelectObjectProxy shapes = HclWSSelectObjectProxy.GetInstance();
            shapes.Shapes.Clear();
            shapes.Shapes.Add(new HclShapeIdData { shapeID = 7, Caption = "Rectangle 7" });
            shapes.Shapes.Add(new HclShapeIdData { shapeID = 9, Caption = "Oval 9" });
            // The tree item's Tag carries only shape id 9, which is how the selection is expected
            // to reach the second shape; its Caption "Logo" is the name the Edit run applies.
            ObjectTreeViewItem oval = new ObjectTreeViewItem { Tag = new HclShapeIdData { shapeID = 9 }, Caption = "Logo" };
            ObjectTreeView tree = new ObjectTreeView();
            tree.SelectedItems.Add(oval);

            // Three command types on the same list: the plain run with the tree selects, Edit
            // renames and Check hides. Each should change only shape 9, leaving shape 7 untouched.
            Assert.True(Run("SelectObjectList", tree));
            Assert.True(Run("SelectObjectList", oval, Talretec.Controls.CommandType.Edit));
            Assert.True(Run("SelectObjectList", oval, Talretec.Controls.CommandType.Check));
            Assert.Equal(new[] { false, true }, shapes.Shapes.ConvertAll(s => s.IsSelected));
            Assert.Equal("Logo", shapes.Shapes[1].Caption);
            Assert.Equal(new[] { false, true }, shapes.Shapes.ConvertAll(s => s.IsHidden));

            // With one shape hidden and one visible, the first toggle is expected to hide all of
            // them and the second to show them all again.
            Assert.True(Run("ToggleSelectionShape"));
            Assert.True(shapes.IsAllShapeHidden());
            Assert.True(Run("ToggleSelectionShape"));
            Assert.DoesNotContain(shapes.Shapes, s => s.IsHidden);
            Assert.True(Run("SelectionObjectListMoveUP"));
            Assert.Equal(ActionIdOf("SelectionObjectListMoveUP"), LastExecuted.Key);
        }

        [Fact]
        public void AStatusBarMenuEntryHidesAndShowsItsPart()
        {
            // The entry starts checked, so the first run hides the Sum part and unchecks the
            // entry, while other parts such as Average stay visible.
            Button entry = new Button { IsChecked = true };

            Assert.True(Run("StatusBarFuncSumCtx", entry));
            Assert.False(Frame.StatusbarManager.IsVisible(HclStatusbarManager.Id.Sum));
            Assert.False(entry.IsChecked);
            Assert.True(Frame.StatusbarManager.IsVisible(HclStatusbarManager.Id.Average));

            Assert.True(Run("StatusBarFuncSumCtx", entry));
            Assert.True(Frame.StatusbarManager.IsVisible(HclStatusbarManager.Id.Sum));
            Assert.True(entry.IsChecked);
            // Each of the two toggles is expected to refresh the status bar panel once.
            Assert.Equal(2, Frame.FrameWindow.StatusBarPanel.UpdateCount);
        }

        [Fact]
        public void TheUserCatalogOpensAddsPicksRemovesSavesAndResets()
        {
            // The hash code sent later is asserted to be that of the IDC_UserCatalogLinear
            // container, both for a list click and for the save button. The save button's own
            // parent Linear is placed in the same frame layout as that container.
            List catalog = new List { Id = "IDC_UserCatalog", ExecuteIndex = 2 };
            Linear linear = new Linear { Id = "IDC_UserCatalogLinear" };
            linear.Add(new Expander { Child = catalog, IsExpand = false });
            Linear frameLinear = new Linear();
            frameLinear.Add(linear);
            Button save = new Button();
            new Linear().Add(save);
            frameLinear.Add(save.Parent);
            Talretec.Controls.Views.WorkspaceItem pane = Pane("IDC_UserCatalog", frameLinear);
            // With four items already counted in group 0, the added item is expected at index 4.
            HclWSUserCatalogProxy.GetInstance().ItemCounts[0] = 4;

            // Opening the workspace shows the pane; adding an item then marks group 0 open and
            // sends the IDS_UserCatalog name string.
            Assert.True(Run("UserCatalogWorkspace", new Button()));
            Assert.True(Run("AddUsertCatalogItem"));
            Assert.Equal(Talretec.Controls.AttrType.Visibility.Visible, pane.VisibilityStatus);
            Assert.True(HclUserCatalogOpen(0));
            Assert.Equal(ActionIdOf("AddUsertCatalogItem"), LastExecuted.Key);
            Assert.Equal(4u, LastExecuted.Value.GetItemSet((uint)ParameterItemId.UserCatalogListClass).GetUInt((uint)ParameterItemId.UserCatalogListItemIndex));
            Assert.Equal("IDS_UserCatalog", LastExecuted.Value.GetString((uint)ParameterItemId.UserCatalogName));

            // A list click runs UserCatalogClick with group 0 and the list's ExecuteIndex 2, plus
            // the container's hash code.
            Assert.True(Run("UserCatalogList", catalog));
            Assert.Equal((int)Hwp2010Action.UserCatalogClick, LastExecuted.Key);
            TalretecParameterSet item = LastExecuted.Value.GetItemSet((uint)ParameterItemId.UserCatalogListClass);
            Assert.Equal(0u, item.GetUInt((uint)ParameterItemId.UserCatalogListGroupIndex));
            Assert.Equal(2u, item.GetUInt((uint)ParameterItemId.UserCatalogListItemIndex));
            Assert.Equal((uint)linear.GetHashCode(), LastExecuted.Value.GetUInt((uint)ParameterItemId.UserCatalogHashCode));

            // Remove gets the list as the fifth Run argument and sends its ExecuteIndex 2; it also
            // marks group 0 closed again.
            Assert.True(Run("RemoveUsertCatalogItem", null, Talretec.Controls.CommandType.Click, null, catalog));
            Assert.Equal(ActionIdOf("RemoveUsertCatalogItem"), LastExecuted.Key);
            Assert.Equal(2u, LastExecuted.Value.GetUInt((uint)ParameterItemId.UserCatalogListItemIndex));
            Assert.False(HclUserCatalogOpen(0));

            Assert.True(Run("SaveUsertCatalog", save));
            Assert.Equal(ActionIdOf("SaveUsertCatalog"), LastExecuted.Key);
            Assert.Equal((uint)linear.GetHashCode(), LastExecuted.Value.GetUInt((uint)ParameterItemId.UserCatalogHashCode));

            // The confirmation answer is preset to Yes so the reset goes ahead; the next test
            // presets No to cancel it.
            HclApp.Framework.MessageAnswer = Talretec.Framework.MessageBoxResult.Yes;
            Assert.True(Run("InitUsertCatalog"));
            Assert.Equal(ActionIdOf("InitUsertCatalog"), LastExecuted.Key);
        }

        [Fact]
        public void ACancelledStepOrNoItemExecutesNothing()
        {
            Linear linear = new Linear { Id = "IDC_UserCatalogLinear" };
            Pane("IDC_UserCatalog", linear);
            // Answering No cancels the reset. A list without ExecuteIndex has no item to click.
            // ExecuteIndex -1 makes Remove return true while sending nothing.
            HclApp.Framework.MessageAnswer = Talretec.Framework.MessageBoxResult.No;

            Assert.False(Run("InitUsertCatalog"));
            Assert.False(Run("UserCatalogList", new List { Id = "IDC_UserCatalog" }));
            Assert.True(Run("RemoveUsertCatalogItem", null, Talretec.Controls.CommandType.Click, null, new List { ExecuteIndex = -1 }));
            Assert.Empty(Executed);
        }

        /// <summary>
        /// Reads the open flag that the catalog proxy keeps for one group index.
        /// </summary>
        private static bool HclUserCatalogOpen(uint section)
        {
            return HclWSUserCatalogProxy.GetInstance().OpenStatus[section];
        }
    }
}
