/*
 * Sets a hatch button's image to the pattern picked by the hatch command stored in app property
 * 113, taken from the "IDD_FormatCellPatterns_SM" data source.
 */
using System;

using Talretec.Controls;
using Talretec.Controls.Widgets;

namespace Hcl.Updater.Format
{
	class CellHatchUpdater : HclUpdater
	{
		override protected void OnUpdate(Widget widget, int flag)
		{
			// Starting value, kept if the property read does not change it.
			int commandID = 54872;
			HclApp.Instance.AppProperty.GetProperty(113, ref commandID); // Command Range of '문양' in GeneralProperty.cs

			// The image index is the command's offset from the first hatch style command; for
			// example IDM_Cell_HatchStyle_1 + 3 gives index 3, the fourth image.
			int index = commandID - (int)HclCommandInfo.Command.IDM_Cell_HatchStyle_1;

			Talretec.Controls.DataSource ds = HclApp.DataSourceManager.GetAt("IDD_FormatCellPatterns_SM");
			// The image is assigned only when the widget exists, the data source is loaded and the
			// index lies in 0..Count-1; otherwise the button keeps its current image.
			if (widget != null && (ds != null && ds.Count > index && index >= 0))
				HclButtonEx.GetButtonEx(widget as Button).Image = ds.GetImage(index);
		}
	}
}
