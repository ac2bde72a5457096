namespace Hcl.Widgets
{
    using System.Windows.Controls;

    /// <summary>The formula bar's name box: the active cell's name or address, and the defined names.</summary>
    public class HclNameCombo : ComboBox
    {
        public void Dispose()
        {
            Items.Clear();
        }
    }
}
