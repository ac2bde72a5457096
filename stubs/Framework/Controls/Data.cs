// Stand-in for the maker's UI framework (Talretec.Controls): an item of a list or gallery, and a source of
// such items (a list's items, or a data source of images by id).
using System.Collections;
using System.Collections.Generic;
using Talretec.Foundation.Interface;

namespace Talretec.Controls
{
    public class Data : ITalretecData
    {
        public Data()
        {
        }

        public Data(string caption)
        {
            Caption = caption;
        }

        public string Caption { get; set; }

        public object Tag { get; set; }

        /// <summary>The colour of the caption (a WPF Brush, kept as object).</summary>
        public object CaptionColor { get; set; }

        public Image Image { get; set; }
    }

    public class DataSource : IEnumerable<Data>
    {
        private readonly List<Data> items = new List<Data>();

        public int Count
        {
            get { return items.Count; }
        }

        public Data GetAt(int index)
        {
            return index >= 0 && index < items.Count ? items[index] : null;
        }

        public Image GetImage(int index)
        {
            Data data = GetAt(index);
            return data == null ? null : data.Image;
        }

        public void Add(Data data)
        {
            items.Add(data);
        }

        public void Clear()
        {
            items.Clear();
        }

        public IEnumerator<Data> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}

namespace Talretec.Foundation.Interface
{
    /// <summary>An item of a widget.</summary>
    public interface ITalretecData
    {
        object Tag { get; }
    }
}
