// Stand-in for the maker's UI framework (Talretec.Controls): an entry of a combo or list.
namespace Talretec.Controls
{
    public class Data
    {
        public Data(string caption)
        {
            Caption = caption;
        }

        public string Caption { get; set; }

        /// <summary>What the app keeps with the entry.</summary>
        public object Tag { get; set; }
    }
}
