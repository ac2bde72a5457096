// Stand-in for the maker's UI framework (Talretec.Controls.Native): a button of a window's title bar.
namespace Talretec.Controls.Native
{
    public class TitleButtonImpl : System.Windows.Controls.Button
    {
        public void Dispose()
        {
            Content = null;
        }
    }
}
