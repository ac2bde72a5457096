/*
 * Shows this help widget only when IsPayment is true and the "TFOffice" option is off; the base
 * OnVisible runs first and its visibility is then replaced.
 */
using Talretec.Controls;
using Talretec.Controls.Widgets;

using TalretecOfficeModule;

using HclAppModule;

namespace Hcl.Updater.Translate
{
	class TranslateWSHelpUpdater : HclUpdater
	{
		override protected void OnVisible(Widget widget)
		{
			base.OnVisible(widget);

			widget.Visibility = (TranslateUtil.IsPayment() && widget.Engine.Framework.IsOption("TFOffice") == false) ?
				Talretec.Controls.AttrType.Visibility.Visible : Talretec.Controls.AttrType.Visibility.Collapse;
		}
	}
}
