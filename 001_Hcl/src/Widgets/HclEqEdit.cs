using System.Windows.Controls;

namespace Hcl.Widgets
{
    /// <summary>The formula bar's edit box: the active cell's formula, several lines when the bar is taller.</summary>
    public class HclEqEdit : TextBox
    {
        public void InitHclEqEdit(HclFrame frame)
        {
            AcceptsReturn = true;
            TextWrapping = System.Windows.TextWrapping.Wrap;
            VerticalScrollBarVisibility = ScrollBarVisibility.Hidden;
        }

        public void Dispose()
        {
        }
    }
}
