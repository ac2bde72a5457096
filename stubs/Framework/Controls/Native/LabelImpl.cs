// Stand-in for the maker's UI framework (Talretec.Controls.Native): its label, which shows its caption as it is.
namespace Talretec.Controls.Native
{
    public class LabelImpl : System.Windows.Controls.ContentControl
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
