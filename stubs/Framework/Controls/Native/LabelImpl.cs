// Stand-in for the maker's UI framework (Talretec.Controls.Native): its label.
namespace Talretec.Controls.Native
{
    public class LabelImpl : System.Windows.Controls.Label
    {
        public string Caption
        {
            get { return Content as string; }
            set { Content = value; }
        }

        public void Dispose()
        {
            Content = null;
        }
    }
}
