/*
 * Fills a label with translation amounts from the current frame's TranslateManager. In states 0
 * and 1, and whenever the remaining amount is not below the total, it shows only the total, using
 * a different format string when the "TFOffice" option is set. Otherwise it shows remaining and
 * total, for example 30 and 100 as "30/100" when the format string is missing. A missing total
 * format leaves just the number, such as "100".
 */
using Talretec.Controls;
using Talretec.Controls.Widgets;
using Talretec.Office.UI.Widgets;

using HclAppModule;

namespace Hcl.Updater.Translate
{
	class TranslateWSRemainUpdater : HclTranslateUpdater
	{
		override protected void OnUpdate(Widget widget, int flag)
		{
			var lbl = widget as Talretec.Controls.Widgets.Label;
			if (lbl == null)
				return;

			var frame = HclApp.Instance.Current as HclFrame;
			if (frame == null)
				return;

			TranslateManager TranslateManager = frame.FrameProxy.GetTranslateManager();
			if (TranslateManager == null)
				return;

			// All three values are read up front; the remaining amount is used only in the partial
			// case.
			int nTranslateState = TranslateManager.GetTranslateState();
			int nTotalAmount = TranslateManager.GetTranslateTotalAmount();
			int nRemainAmount = TranslateManager.GetTranslateRemainAmount();


			if (nTranslateState == 0 || nTranslateState == 1)
			{
				string formatExpression = HclApp.StringManager.GetFormatString("IDS_TranslateTotalRemainFormat");
				if (HclApp.ControlEngine.Framework.IsOption("TFOffice"))
					formatExpression = HclApp.StringManager.GetFormatString("IDS_TranslateTotalRemainTFOffice");

				// A null format string falls back to the bare total.
				if (formatExpression != null)
					lbl.Caption = string.Format(formatExpression, nTotalAmount);
				else
					lbl.Caption = nTotalAmount.ToString();
			}
			else
			{
				// The remaining/total form appears only while the remaining amount is below the
				// total; equal or larger values show the total alone.
				if (nRemainAmount < nTotalAmount)
				{
					var formatExpression = HclApp.StringManager.GetFormatString("IDS_TraslateRemainFormat");
					if (formatExpression != null)
						lbl.Caption = string.Format(formatExpression, nRemainAmount, nTotalAmount);
					else
						lbl.Caption = string.Format("{0}/{1}", nRemainAmount, nTotalAmount);
				}
				else
				{
					string formatExpression = HclApp.StringManager.GetFormatString("IDS_TranslateTotalRemainFormat");
					if (HclApp.ControlEngine.Framework.IsOption("TFOffice"))
						formatExpression = HclApp.StringManager.GetFormatString("IDS_TranslateTotalRemainTFOffice");

					if (formatExpression != null)
						lbl.Caption = string.Format(formatExpression, nTotalAmount);
					else
						lbl.Caption = nTotalAmount.ToString();
				}
			}
		}
	}
}
