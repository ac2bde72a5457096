namespace Hcl.Updater.Format
{
    /// <summary>The commands that open the cell format dialog: enabled as the dialog's action is.</summary>
    internal class ShowCellFormatDlgUpdater : HclUpdater
    {
    }
}
