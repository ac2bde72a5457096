/*
 * Drives the table style gallery lists, one list per style group, for ordinary tables or for pivot
 * tables. Subclasses fill a map from list id to a pair of group index and item count, which the
 * owner-draw base reads through OnGetGroupIndex and OnGetItemCount. Updates run only while the UI
 * helper reports that a table of the matching kind is selected. OnUpdate fills an empty list
 * through the base, or otherwise redraws only those items whose image needs it, then selects the
 * current style and enables or disables the enclosing expander.
 */
using Hcl.Define;
using Hcl.Status;
using Talretec.Controls;
using Talretec.Controls.Native;
using Talretec.Controls.Shapes;
using Talretec.Controls.Views;
using Talretec.Controls.Widgets;
using Talretec.Foundation.Interface;
using Talretec.Foundation.Owm;
using Talretec.Office.UI;
using System.Collections;
using System.Collections.Generic;
using System.Windows;

namespace Hcl.Updater.Table
{
    class TableStyleListUpdater : HclListOwnerDrawUpdater
    {
        /// <summary>
        /// Passed to every UI helper query, so the same code serves both ordinary and pivot tables.
        /// </summary>
        private bool isPivot = false;
        /// <summary>
        /// Keyed by list id; Key is the group index and Value the number of styles in that group.
        /// </summary>
        private Dictionary<string, KeyValuePair<int, int>> map = new Dictionary<string, KeyValuePair<int, int>>();

        public TableStyleListUpdater()
        {
            // Image size before DPI conversion; OnUpdate converts it to pixels when ApplyDPI is
            // set.
            this.ImageWidth = 56;
            this.ImageHeight = 41;

        }

        protected bool IsPivot
        {
            set
            {
                this.isPivot = value;
            }
        }

        protected void AddMap(string id, KeyValuePair<int, int> keyValue)
        {
            this.map.Add(id, keyValue);
        }

        /// <summary>
        /// A null id gives -1 and an id missing from the map gives 0, the same as group 0.
        /// </summary>
        protected override int OnGetGroupIndex(string id)
        {
            if (id == null)
            {
                return -1;
            }

            KeyValuePair<int, int> val = new KeyValuePair<int, int>();

            if (map.TryGetValue(id, out val))
            {
                return val.Key;
            }
            return 0;
        }

        /// <summary>
        /// Same lookup as OnGetGroupIndex but returns the count: -1 for null, 0 for an unknown id.
        /// </summary>
        protected override int OnGetItemCount(string id)
        {
            if (id == null)
            {
                return -1;
            }

            KeyValuePair<int, int> val = new KeyValuePair<int, int>();

            if (map.TryGetValue(id, out val))
            {
                return val.Value;
            }
            return 0;
        }

        /// <summary>
        /// The helper returns the group and index of the style in use; the index counts only when
        /// that group is this list's group. Example: the IDC_Normal list is group 1, so a reply of
        /// (1, 5) selects item 5 and a reply of (0, 3) gives -1, meaning no selection.
        /// </summary>
        protected override int OnGetSelectedIndex(string id)
        {
            int index = -1;
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
            {
                return index;
            }

            HclAppModule.UIHelper uiHelper = frame.GetUIHelper();

            if (uiHelper == null)
            {
                return index;
            }
            int groupIndex = this.OnGetGroupIndex(id);

            KeyValuePair<int, int> keyValue = uiHelper.GetTableStyleIndex(groupIndex, this.isPivot);
            if (groupIndex == keyValue.Key)
            {
                index = keyValue.Value;
            }
            return index;
        }

        /// <summary>
        /// Skips the whole enable-and-update pass unless a table of this kind is selected, so
        /// otherwise the list keeps its last state.
        /// </summary>
        protected override void CheckEnableAndUpdate(HclCommand command, Widget widget, int flag)
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
            {
                return;
            }
            HclAppModule.UIHelper uiHelper = frame.GetUIHelper();

            if (uiHelper == null)
            {
                return;
            }

            if (uiHelper.IsSelectedTable(isPivot) == true)
            {
                base.CheckEnableAndUpdate(command, widget, flag);
            }
        }

        protected override void OnUpdate(Widget widget, int flag)
        {
            if (widget == null)
            {
                return;

            }
            List listWidget = widget as List;
            if (listWidget == null)
            {
                return;
            }
            HclFrame hclFrame = HclApp.Instance.Current;
            if (hclFrame == null)
            {
                return;

            }

            bool pressed = false;

            //! 外部ボタンが押され、開いていない場合、画像は再読込しない   
            //! 表スタイルの７個以降が27個と28個同時に呼ばれているため。
            if (((System.Windows.Controls.MenuItem)Talretec.Controls.Util.FindLogicalParent<ButtonImpl>((DependencyObject)((Talretec.Controls.Views.View)listWidget).GetNativeImpl()))?.IsSubmenuOpen == true)
            {
                pressed = true;
            }

            Expander expanderWidget = listWidget.Parent as Expander;

            // The custom group's size varies at runtime: when the helper's count differs from the
            // stored one, the list is emptied so that it refills below, and the map entry is
            // rewritten with group 3 and the new count. The indexer needs an IDC_Custom entry,
            // which both subclasses add.
            if (listWidget.Id == "IDC_Custom")
            {
                HclAppModule.UIHelper uiHelper = hclFrame.GetUIHelper();

                if (uiHelper != null)
                {
                    int customNum = uiHelper.CustomTableStyleNum(this.isPivot);
                    if (customNum != this.map["IDC_Custom"].Value)
                    {
                        listWidget.Clear();
                        this.map["IDC_Custom"] = new KeyValuePair<int, int>(3, customNum);
                    }
                }
            }

            // An empty list, whether new or just cleared, is filled entirely through the base.
            if (listWidget.Count == 0)
            {
                this.OnInitList(listWidget);
                this.SetListItems(ref listWidget);
            }
            else
            {
                int loopCount = 0;
                ArrayList arrayList = new ArrayList();

                // An item is kept only when the frame does not ask for a reset at that position
                // and size and its image is present and valid. Any other item is recorded by
                // position, and a pending dispatcher operation on its image is reset.
                foreach (Talretec.Controls.Data data in listWidget.ItemsSource)
                {
                    int actionId = this.OnGetActionId();
                    int groupIndex = this.OnGetGroupIndex(listWidget.Id);
                    int width = this.ImageWidth;
                    int height = this.ImageHeight;
                    if (this.ApplyDPI)
                    {
                        width = (int)CoordinateUtil.DipToPixel((double)this.ImageWidth, true);
                        height = (int)CoordinateUtil.DipToPixel((double)this.ImageHeight, false);
                    }

                    if (hclFrame.IsResetOwnerDraw(actionId, groupIndex, loopCount, width, height) == false &&
                        data.Image != null && data.Image.IsValid == true)
                    {
                        ++loopCount;
                    }
                    else
                    {
                        arrayList.Add(loopCount);
                        ++loopCount;
                        if (data.Image != null && data.Image.DispatcherOperation != null && data.Image.DispatcherOperation.Status == System.Windows.Threading.DispatcherOperationStatus.Pending)
                        {
                            Image.ResetDispatcherOperation(data.Image);
                        }
                    }
                }

                // Recorded positions are looked up again with GetAt; a position that yields no
                // item is skipped.
                foreach (int index in arrayList)
                {
                    Talretec.Controls.Data data = listWidget.ItemsSource.GetAt(index);

                    if (data == null)
                    {
                        continue;
                    }
                    // While the submenu is closed, a cleared item, or one with no image, gets an
                    // empty placeholder that draws on request. While it is open, the current image
                    // is invalidated and redrawn at once.
                    if ((this.IsOwnerDrawItemClear() && pressed == false) || data.Image == null)
                    {
                        data.Image = Image.CreateNullImage(HclApp.ControlEngine, this.ImageWidth, this.ImageHeight);
                        data.Image.Tag = new HclOwnerDrawUpdater.HclOwnerDrawingInfo(this.OnGetGroupIndex(listWidget.Id), data, 0, widget);
                        data.Image.RequestSource += new RoutedEventHandler(HclOwnerDrawUpdater.Image_RequestSource);
                    }
                    else
                    {
                        data.Image.IsValid = false;
                        // A new drawing info is attached in both branches, carrying the group
                        // index, the item and the widget with the image.
                        data.Image.Tag = new HclOwnerDrawUpdater.HclOwnerDrawingInfo(this.OnGetGroupIndex(listWidget.Id), data, 0, widget);
                        this.ReOwnerDrawItem(data.Image.Tag as HclOwnerDrawUpdater.HclOwnerDrawingInfo);
                    }
                }
            }

            // Runs on every update, so the highlight follows style changes even when no item was
            // redrawn.
            listWidget.SelectedIndex = this.OnGetSelectedIndex(listWidget.Id);

            // An empty list, such as a custom group with no styles, disables the expander and sets
            // IsForcedUpdate; once items exist, the expander is enabled again and the flag is
            // cleared.
            if (listWidget.Count == 0) 
            {
                if (expanderWidget != null)
                {
                    expanderWidget.Visibility = AttrType.Visibility.Disable;
                    expanderWidget.IsForcedUpdate = true;
                }
            }
            else
            {
                if (expanderWidget != null && expanderWidget.Visibility != AttrType.Visibility.Enable)
                {
                    expanderWidget.Visibility = AttrType.Visibility.Enable;
                    expanderWidget.IsForcedUpdate = false;
                }
            }
        }
    }

    /// <summary>
    /// Ordinary tables: 21, 28 and 11 styles in groups 0 to 2, plus custom group 3, whose count
    /// starts at 0 and is set in OnUpdate.
    /// </summary>
    class SmartTableStyleListUpdater : TableStyleListUpdater
    {
        public SmartTableStyleListUpdater()
        {
            this.AddMap("IDC_Bright", new KeyValuePair<int, int>(0, 21));
            this.AddMap("IDC_Normal", new KeyValuePair<int, int>(1, 28));
            this.AddMap("IDC_Dark", new KeyValuePair<int, int>(2, 11));
            this.AddMap("IDC_Custom", new KeyValuePair<int, int>(3, 0));
        }
    }

    /// <summary>
    /// Pivot tables: 28 styles in each of groups 0 to 2, the same runtime-sized custom group, and
    /// pivot mode on for every helper query.
    /// </summary>
    class PivotTableStyleListUpdater : TableStyleListUpdater
    {
        public PivotTableStyleListUpdater()
        {
            this.AddMap("IDC_Bright", new KeyValuePair<int, int>(0, 28));
            this.AddMap("IDC_Normal", new KeyValuePair<int, int>(1, 28));
            this.AddMap("IDC_Dark", new KeyValuePair<int, int>(2, 28));
            this.AddMap("IDC_Custom", new KeyValuePair<int, int>(3, 0));
            this.IsPivot = true;
        }
    }
}
