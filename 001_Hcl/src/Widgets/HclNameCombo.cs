using System.Windows.Controls;

namespace Hcl.Widgets
{
    /// <summary>The formula bar's name box: the active cell's name or address, and the defined names.</summary>
    public class HclNameCombo : ComboBox
    {
        public void Dispose()
        {
            Items.Clear();
        }
    }
}
