// Stand-in for the maker's UI framework (Talretec.Controls.Native): the WPF window of a frame.
namespace Talretec.Controls.Native
{
    public class FrameWindowImpl : System.Windows.Window
    {
    }
}
