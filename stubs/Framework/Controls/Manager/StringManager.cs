// Stand-in for the maker's UI framework (Talretec.Controls.Manager): the strings of an app shown in a
// given container; the container does not change the text.
namespace Talretec.Controls.Manager
{
    public partial class StringManager
    {
        public string GetString(string id, ContainerType container)
        {
            return GetString(id);
        }
    }
}
