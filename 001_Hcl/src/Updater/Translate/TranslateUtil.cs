/*
 * Reports whether the current frame's translate manager has the payment flag set for one
 * authentication type, returning false when there is no HclFrame or no manager.
 */
using Talretec.Controls;
using Talretec.Controls.Widgets;

using TalretecOfficeModule;

using HclAppModule;

namespace Hcl.Updater.Translate
{
	class TranslateUtil
	{
		static public bool IsPayment()
		{
			var frame = HclApp.Instance.Current as HclFrame;
			if (frame == null)
				return false;

			TranslateManager TranslateManager = frame.FrameProxy.GetTranslateManager();
			if(TranslateManager == null)
				return false;

			return TranslateManager.GetIsPaymentFlag(HclTranslateAuthentication.AuthenticationType.AccountsDotDramezaDotCom);
		}
	}
}
