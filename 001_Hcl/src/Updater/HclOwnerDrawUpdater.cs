using System;
using System.Windows;
using Talretec.Controls;
using Talretec.Controls.Widgets;

namespace Hcl.Updater
{
    /// <summary>
    /// Base of the updaters of owner-drawn galleries: the engine draws each item's image
    /// (HclFrame.GetOwnerDrawItem), when the image asks for its picture or at once.
    /// </summary>
    internal class HclOwnerDrawUpdater : HclUpdater
    {
        /// <summary>
        /// What an item's image needs to be drawn: its group, its item and the gallery. The index given
        /// is not kept: the item's place in its gallery decides what is drawn.
        /// </summary>
        public class HclOwnerDrawingInfo
        {
            public HclOwnerDrawingInfo(int groupIndex, Talretec.Controls.Data data, int index, Widget widget)
            {
                GroupIndex = groupIndex;
                Data = data;
                Widget = widget;
            }

            public int GroupIndex { get; private set; }

            public Talretec.Controls.Data Data { get; private set; }

            public Widget Widget { get; private set; }
        }

        /// <summary>Draws the image that asks for its picture.</summary>
        public static void Image_RequestSource(object sender, RoutedEventArgs e)
        {
            Image image = sender as Image;
            if (image != null)
            {
                Draw(image.Tag as HclOwnerDrawingInfo);
            }
        }

        /// <summary>Draws the item's image now.</summary>
        protected static void Draw(HclOwnerDrawingInfo info)
        {
            HclFrame frame = HclApp.Instance.Current;
            List list = (info == null) ? null : info.Widget as List;
            HclCommand command = (list == null) ? null : list.CommandRef as HclCommand;
            if (frame == null || command == null || info.Data.Image == null)
            {
                return;
            }
            int itemIndex = 0;
            foreach (Talretec.Controls.Data data in list.ItemsSource)
            {
                if (data == info.Data)
                {
                    break;
                }
                itemIndex++;
            }
            Image image = info.Data.Image;
            IntPtr bitmap = frame.GetOwnerDrawItem(command.ActionId, info.GroupIndex, itemIndex, image.Width, image.Height, list.IsEnabled);
            image.Source = (bitmap == IntPtr.Zero) ? null : System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(bitmap, IntPtr.Zero, Int32Rect.Empty, System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
            image.IsValid = true;
        }
    }

    /// <summary>
    /// An owner-drawn gallery list: its items, their captions and thumbnails (ImageWidth x
    /// ImageHeight, in 1/96 inch, drawn in pixels when ApplyDPI), its group and its selection.
    /// </summary>
    internal class HclListOwnerDrawUpdater : HclOwnerDrawUpdater
    {
        protected int ImageWidth { get; set; }

        protected int ImageHeight { get; set; }

        protected bool ApplyDPI
        {
            get { return true; }
        }

        /// <summary>The engine's group of the list with this id.</summary>
        protected virtual int OnGetGroupIndex(string id)
        {
            return 0;
        }

        protected virtual int OnGetItemCount(string id)
        {
            return 0;
        }

        protected virtual int OnGetSelectedIndex(string id)
        {
            return -1;
        }

        /// <summary>The id the engine draws the gallery's items under: its command's action.</summary>
        protected int OnGetActionId()
        {
            return ActionId;
        }

        protected void OnInitList(List list)
        {
            list.Clear();
        }

        /// <summary>Fills the list with blank items that draw themselves when shown.</summary>
        protected void SetListItems(ref List list)
        {
            HclFrame frame = HclApp.Instance.Current;
            int groupIndex = OnGetGroupIndex(list.Id);
            int count = OnGetItemCount(list.Id);
            for (int i = 0; i < count; i++)
            {
                Talretec.Controls.Data data = new Talretec.Controls.Data();
                if (frame != null)
                {
                    data.Caption = frame.GetOwnerDrawItemCaption(OnGetActionId(), groupIndex, i);
                }
                data.Image = Image.CreateNullImage(HclApp.ControlEngine, ImageWidth, ImageHeight);
                data.Image.Tag = new HclOwnerDrawingInfo(groupIndex, data, i, list);
                data.Image.RequestSource += new RoutedEventHandler(Image_RequestSource);
                list.Add(data);
            }
        }

        /// <summary>Whether stale items get blank images that draw when shown, rather than being redrawn at once.</summary>
        protected bool IsOwnerDrawItemClear()
        {
            return true;
        }

        protected void ReOwnerDrawItem(HclOwnerDrawingInfo info)
        {
            Draw(info);
        }
    }
}
