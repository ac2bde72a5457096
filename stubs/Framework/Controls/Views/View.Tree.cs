// Stand-in for the maker's UI framework (Talretec.Controls.Views): where a view sits (its parent and its
// engine) and its native WPF element.
namespace Talretec.Controls.Views
{
    public partial class View
    {
        private object nativeImpl;

        public View Parent { get; set; }

        public Engine Engine { get; set; }

        /// <summary>The WPF element that shows the view, made on first use.</summary>
        public object GetNativeImpl()
        {
            if (nativeImpl == null)
            {
                nativeImpl = new System.Windows.Controls.ContentControl();
            }
            return nativeImpl;
        }
    }

    /// <summary>A context menu of the UX XML, by id.</summary>
    public class ContextMenu : View
    {
    }
}
