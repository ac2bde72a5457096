// Stand-in for the maker's UI framework (Talretec.Controls.Manager): the strings of an app. No string
// table is shipped, so every key stands for itself.
namespace Talretec.Controls.Manager
{
    public class StringManager
    {
        public string GetString(string id)
        {
            return id;
        }

        public string GetString(string id, bool formatted)
        {
            return GetString(id);
        }

        public string GetString(string id, ContainerType container)
        {
            return GetString(id);
        }

        public string GetString(string id, ContainerType container, bool formatted)
        {
            return GetString(id);
        }
    }
}
