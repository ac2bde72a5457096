/*
 * Hides this dialog's widget when the framework has the "TFOffice" option set, and shows it
 * otherwise.
 */
using Talretec.Controls;
using Talretec.Controls.Widgets;

namespace Hcl.Updater.File
{
	class ConvertPictureToOfficeDlgUpdater : HclUpdater, IOptionalVisibility
	{
		public bool IsVisible(Widget widget)
		{
			if (widget.Engine.Framework.IsOption("TFOffice"))
				return false;
			return true;
		}
		override protected void OnVisible(Widget widget)
		{
			// OnVisible always assigns a visibility, so a widget that was collapsed earlier
			// becomes visible again once the option is off.
			if (IsVisible(widget) == false)
			{
				widget.Visibility = Talretec.Controls.AttrType.Visibility.Collapse;
				return;
			}
			widget.Visibility = Talretec.Controls.AttrType.Visibility.Visible;
		}
	}
}
