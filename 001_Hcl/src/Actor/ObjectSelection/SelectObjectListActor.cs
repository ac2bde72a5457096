/*
 * Handles object tree view commands by forwarding them to HclWSSelectObjectProxy. A click selects
 * the shapes of the selected items. A check toggles visibility, either for all shapes or for one
 * shape, and an edit renames a shape. Each item's Tag must be an HclShapeIdData that carries the
 * shape id. The method returns true only when the sender had the expected type and the proxy was
 * called.
 */
using System.Collections.Generic;
using Talretec.Controls;
using Talretec.Controls.Widgets;
using HclAppModule;
using HelpContent= Hcl.Resource.Strings;
using AccLauncher = Hcl.Resource.Strings.ID_S_SELECTIONLAUNCHER;
using Talretec.Chart;


namespace Hcl.Actor.ObjectSelection
{
    class SelectObjectListActor : HclFrameActor
    {
        protected override bool OnRun(RunEventArgs args)
        {
            // With no current document nothing is forwarded, and the command reports failure.
            if (HclApp.Instance.Current == null)
                return false;

            bool returnValue = false;
            if (args.CommandType == CommandType.Click)
            {
                ObjectTreeView tree = args.Sender as ObjectTreeView;
                if (tree != null)
                {
                    List<uint> list = new List<uint>();
                    int iSelectCount = tree.SelectedItems.Count;

                    for (int i = 0; i < iSelectCount; ++i)
                    {
                        ObjectTreeViewItem item = tree.SelectedItems[i] as ObjectTreeViewItem;

                        // Selected entries that are not ObjectTreeViewItem are skipped, so the
                        // list can be shorter than the selection count.
                        if (item != null)
                        {
                            // The direct cast throws if a Tag is not an HclShapeIdData.
                            HclShapeIdData data = (HclShapeIdData)item.Tag;
                            list.Add(data.shapeID);
                        }
                    }
                    // All collected ids go to the proxy in one call, even when the list is empty.
                    HclWSSelectObjectProxy.GetInstance().SetShapeSelect(list, true);
                    returnValue = true;
                }
            }
            
            else if (args.CommandType == CommandType.Check)
            {
                ObjectTreeView tree = args.Sender as ObjectTreeView;
                if (tree != null)
                {
                    // A check on the tree itself applies its checked state to all shapes; reading
                    // IsChecked.Value throws if that state is null.
                    HclWSSelectObjectProxy.GetInstance().ToggleAllShapeHidden(tree.IsChecked.Value);
                    returnValue = true;
                }
                else
                {
                    // Otherwise the sender may be a single item, and only that item's shape has
                    // its visibility toggled.
                    ObjectTreeViewItem item = args.Sender as ObjectTreeViewItem;
                    if (item != null)
                    {
                        //객체 hide toggle
                        HclShapeIdData data = (HclShapeIdData)item.Tag;
                        HclWSSelectObjectProxy.GetInstance().ToggleVisible(data.shapeID);
                        returnValue = true;
                    }
                }
            }

            else if (args.CommandType == CommandType.Edit)
            {
                ObjectTreeViewItem item = args.Sender as ObjectTreeViewItem;

                if (item != null)
                {
                    HclShapeIdData data = (HclShapeIdData)item.Tag;
                    // The item's current Caption becomes the new name for that shape.
                    HclWSSelectObjectProxy.GetInstance().ChangeShapeName(data.shapeID, item.Caption);
                    returnValue = true;
                }

            }
            // False when the command type is unhandled or the sender is of neither expected type.
            return returnValue;
        }
    }
}
