/*
 * Fills an object tree view with the shapes of the current frame and keeps it in step with them; a
 * second, checkable updater reflects whether any shape is shown. OnUpdate fetches the shape id
 * tree from the select-object proxy, flips its top level into display order and compares its
 * structure with the list kept from the previous call. When ids and nesting match, the existing
 * items are refreshed in place so their expansion state survives; otherwise the tree is cleared
 * and rebuilt, with InsertChildItem adding nested levels recursively. Child lists are reversed in
 * place on the shared data objects, so how many times each list has been reversed matters.
 */
using Hcl.Define;
using Hcl.Status;
using Talretec.Controls;
using Talretec.Controls.Shapes;
using Talretec.Controls.Widgets;
using Talretec.Foundation.Owm;
using Talretec.Office.UI;
using System;
using System.Collections.Generic;
using System.Windows;
using Talretec.Controls.WordUI;
using TalretecOfficeModule;

namespace Hcl.Updater.ObjectSelection
{
    class SelectObjectListUpdater : HclUpdater
    {
        /// <summary>
        /// Adds one item per child of parentsData under parentItem, recursing into grandchildren,
        /// and returns true when it or a nested call assigned tree.SelectedItems. Selection is set
        /// at the innermost level that has selected items: if child X and X's child Y are both
        /// selected, the nested call selects Y and returns true, so this level skips X.
        /// </summary>
        bool InsertChildItem(ObjectTreeView tree, Talretec.Controls.Engine engine, ObjectTreeViewItem parentItem, HclAppModule.HclShapeIdData parentsData)
        {
            // Null or empty child lists add nothing, report no selection and are not reversed.
            if (parentsData.child == null)
            {
                return false;
            }

            if (parentsData.child.Count < 1)
            {
                return false;
            }

            // The reversal changes the shared data, so the list stays in display order afterwards;
            // CompareShapeData reverses these stored lists again before comparing them with
            // freshly fetched ones.
            if (parentsData.child != null)
            {
                //API側で逆に並んでいるのでここで反転
                parentsData.child.Reverse();
            }

            List<ObjectTreeViewItem> selectList = new List<ObjectTreeViewItem> { };
            bool isSelectedChild = false;

            foreach (HclAppModule.HclShapeIdData data in parentsData.child)
            {
                string caption = "";
                bool isObjHide = false;
                // Shapes the proxy cannot resolve are skipped together with their whole subtree.
                if (HclAppModule.HclWSSelectObjectProxy.GetInstance().GetShapeDataByID(data.shapeID, ref caption, ref isObjHide) == false)
                {
                    continue;
                }
                ObjectTreeViewItem childItem = ObjectTreeViewItem.Create(engine);
                childItem.Style = TreeViewItemStyle.AllCaption;
                childItem.Caption = caption;
                childItem.IsChecked = !isObjHide;
                childItem.Editable = true;
                childItem.IsExpanded = true;

                // Tag keeps the id data so the in-place refresh in OnUpdate can read shapeID back
                // from each item.
                childItem.Tag = data;
                // A child is enabled only while its parent is checked; with no parent state the
                // default is kept.
                if (parentItem.IsChecked.HasValue)
                {
                    childItem.IsEnabled = parentItem.IsChecked.Value;
                }
                if (data.IsSelected == true)
                {
                    selectList.Add(childItem);
                }
                // The recursion runs before AddItem, and its result is OR-ed so that a selection
                // made anywhere below suppresses this level's own.
                isSelectedChild |= InsertChildItem(tree, engine, childItem, data);

                parentItem.AddItem(childItem);
            }
            if (selectList.Count > 0 && isSelectedChild == false)
            {
                tree.SelectedItems = selectList;
                return true;
            }
            return false;
        }


        /// <summary>
        /// Flag -1 skips the comparison and forces a full rebuild. Nothing happens while the widget
        /// is event-locked, which is what keeps the IsChecked assignment at the end from causing a
        /// nested update.
        /// </summary>
        protected override void OnUpdate(Widget widget, int flag)
        {
            ObjectTreeView treeWidget = widget as ObjectTreeView;
            if (treeWidget == null)
            {
                return;
            }

            List<ObjectTreeViewItem> selectList = new List<ObjectTreeViewItem> { };

            if (selectList == null)
            {
                return;
            }

            if (widget.IsEventLock == true)
            {
                return;
            }
            // Only the top level is reversed here; nested lists are reversed later by
            // InsertChildItem or ExpandShapeIdDatas.
            List<HclAppModule.HclShapeIdData> shapeIdList = HclAppModule.HclWSSelectObjectProxy.GetInstance().GetAllShapeId();
            //API側で逆に並んでいるのでここで反転
            shapeIdList.Reverse();
            bool isSelectedChild = false;

            //! 初期化用のチェックかどうか
            bool isReset = false;

            //! 前回分が存在しない（初期化直後は存在しない）
            if (flag != -1)
            {
                // True means the same ids in the same nesting as last time. oldDatas starts as an
                // empty list, so the first compared call matches only when there are no shapes at
                // all.
                isReset = CompareShapeData(shapeIdList, oldDatas);
            }
            if (oldDatas != null)
            {
                oldDatas.Clear();
                oldDatas = null;
            }
            // The fresh list becomes the baseline before either path runs, so the child reversals
            // done below also apply to the stored copy.
            oldDatas = shapeIdList;

            //! 毎回クリアして再構築していると、展開状態が保持できないので、
            //! ノードの数などが変わっていなければ、展開状態は保持するように
            //! 呼ばれるだけで再構築されることを防ぐ
            if (isReset)
            {
                treeWidget.SelectedItems.Clear();
                //! 非表示の図形は表示されないので、それぞれの図形IDとツリーアイテムをセットで保持する必要がある
               List<HclAppModule.HclShapeIdData> dataList = new List<HclAppModule.HclShapeIdData>();

                // Flattens the new data parent-first, reversing each child list into display
                // order, and the result is matched by position against the items reached from
                // GetRootItem through GetNextItem. Example: top-level A whose child list arrives
                // as [c2, c1] becomes A, c1, c2.
                ExpandShapeIdDatas(dataList, shapeIdList);

                int countShapes = 0;
                TreeViewItem nextItem = treeWidget.GetRootItem();
                bool hasVisibleShape = false;
                while (nextItem != null)
                {
                    // Stops once every flattened entry has been matched; any further tree items
                    // are left untouched.
                    if (dataList.Count <= countShapes)
                    {
                        break;
                    }

                    ObjectTreeViewItem item = nextItem as ObjectTreeViewItem;
                    if (item != null)
                    {
                        // Selection comes from the fresh data, while visibility is read through
                        // the shapeID stored in the item's Tag.
                        if (dataList[countShapes].IsSelected == true)
                        {
                            selectList.Add(item);
                        }
                        HclAppModule.HclShapeIdData idData = (HclAppModule.HclShapeIdData)item.Tag;
                        item.IsChecked = HclAppModule.HclWSSelectObjectProxy.GetInstance().IsVisible(idData.shapeID);
                        // Nested items are enabled only while their parent is checked; .Value
                        // requires the parent to have a definite state.
                        if (item.GetParent() != null)
                        {
                            item.IsEnabled = item.GetParent().IsChecked.Value;
                        }
                        
                        if (item.IsChecked.Value == true)
                        {
                            hasVisibleShape = true;
                        }
                    }
                    nextItem = treeWidget.GetNextItem(nextItem);
                    ++countShapes;
                }

                treeWidget.SelectedItems = selectList;
                // The tree's own check is on when at least one visited item is visible.
                treeWidget.IsChecked = hasVisibleShape;
                return;
            }

            treeWidget.RemoveAllItem();
            treeWidget.SelectedItems.Clear();
            bool containsVisibleItem = false;
            foreach (HclAppModule.HclShapeIdData data in shapeIdList)
            {
                // Only top-level shapes count toward the tree's check state here, and they are
                // counted before unresolvable shapes are skipped.
                if (HclAppModule.HclWSSelectObjectProxy.GetInstance().IsVisible(data.shapeID))
                {
                    containsVisibleItem = true;
                }
                string caption = string.Empty;
                bool isObjHide = false;
                if (HclAppModule.HclWSSelectObjectProxy.GetInstance().GetShapeDataByID(data.shapeID, ref caption, ref isObjHide) == false)
                {
                    continue;
                }

                ObjectTreeViewItem item = ObjectTreeViewItem.Create(widget.Engine);
                item.Style = TreeViewItemStyle.AllCaption;
                item.Caption = caption;
                item.IsChecked = !isObjHide;
                item.Editable = true;
                item.IsExpanded = true;                
                item.Tag = data;
                if (data.IsSelected == true)
                {
                    selectList.Add(item);
                }
                isSelectedChild |= InsertChildItem(treeWidget, widget.Engine, item, data);

                treeWidget.AddItem(item);
            }
            
            treeWidget.IsEventLock = true;
            treeWidget.IsChecked = containsVisibleItem;
            treeWidget.IsEventLock = false;

            // The top-level selection applies only when no nested level has already assigned one.
            if (selectList.Count > 0 && isSelectedChild == false)
            {
                treeWidget.SelectedItems = selectList;
            }
        }

        /// <summary>
        /// Enabled only when the base allows it and the current frame is loaded with a layout
        /// manager whose active layout is Graphic.
        /// </summary>
        protected override bool OnIsEnabled()
        {
            if (base.OnIsEnabled() == false)
            {
                return false;
            }
            HclFrame frame = HclApp.Instance.Current;

            if (frame == null)
            {
                return false;
            }

            if (frame.FrameLoaded == false)
            {
                return false;
            }

            if (frame.LayoutManager == null)
            {
                return false;
            }

            if (frame.LayoutManager.GetActiveLayoutType() != HclDef.FrameLayout.Graphic)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Appends items parent-first, each parent before its children. Each child list is reversed
        /// in place as it is visited, so running this twice on the same data restores the original
        /// order.
        /// </summary>
        void ExpandShapeIdDatas(List<HclAppModule.HclShapeIdData> expandItems, List<HclAppModule.HclShapeIdData> items)
        {
            foreach (HclAppModule.HclShapeIdData data in items)
            {
                expandItems.Add(data);
                if (data.child != null)
                {
                    data.child.Reverse();
                    ExpandShapeIdDatas(expandItems, data.child);
                }
            }
        }
        //! 前回分と再取得したので構造が異なっていればfalse
        bool CompareShapeData(List<HclAppModule.HclShapeIdData> shapeIdData, List<HclAppModule.HclShapeIdData> oldShapeIdData)
        {
            bool result = true;
            if (shapeIdData.Count == oldShapeIdData.Count)
            {
                int counter = 0;
                foreach (HclAppModule.HclShapeIdData data in shapeIdData)
                {
                    HclAppModule.HclShapeIdData oldData = oldShapeIdData[counter];
                    if (data.shapeID != oldData.shapeID)
                    {
                        result = false;
                        break;
                    }
                    if (data.child != null)
                    {
                        if (oldData.child == null)
                        {
                            result = false;
                            break;
                        }
                        else
                        {
                            // The stored children were flipped into display order when the tree
                            // was built, so reversing them puts them back in the order a freshly
                            // fetched child list arrives in.
                            oldData.child.Reverse();
                            if (CompareShapeData(data.child, oldData.child) == false)
                            {
                                result = false;
                                break;
                            }
                        }
                    }
                    ++counter;
                }
            }
            else
            {
                result = false;
            }
            return result;
        }

        public void Dispose()
        {
            Dispose(true);
        }
        /// <summary>
        /// Clears the shape list cached from the previous update and drops the reference.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (oldDatas != null)
            {
                oldDatas.Clear();
                oldDatas = null;
            }
        }

        //古い図形情報
        List<HclAppModule.HclShapeIdData> oldDatas = new List<HclAppModule.HclShapeIdData> { };
    }

    /// <summary>
    /// Checked while at least one shape is not hidden; enabled under the same frame and Graphic
    /// layout conditions as SelectObjectListUpdater.
    /// </summary>
    class ToggleSelectionShapeUpdater : HclCheckableUpdater
    {
        protected override bool OnIsChecked()
        {
            return !HclAppModule.HclWSSelectObjectProxy.GetInstance().IsAllShapeHidden();
        }

        protected override bool OnIsEnabled()
        {
            if (base.OnIsEnabled() == false)
            {
                return false;
            }
            HclFrame frame = HclApp.Instance.Current;

            if (frame == null)
            {
                return false;
            }

            if (frame.FrameLoaded == false)
            {
                return false;
            }

            if (frame.LayoutManager == null)
            {
                return false;
            }

            if (frame.LayoutManager.GetActiveLayoutType() != HclDef.FrameLayout.Graphic)
            {
                return false;
            }

            return true;
        }
    }
}
