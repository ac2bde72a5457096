/*
 * Drives the translate start button. Enabling requires the HclTranslateUpdater checks plus a
 * translate state above 1, so states 0 and 1 disable it and state 3 enables it. On update, the
 * button's caption reads cancel while translating and translate in any other state.
 */
using System.Text;

using Talretec.Controls;
using Talretec.Controls.Widgets;

using HclAppModule;

namespace Hcl.Updater.Translate
{
	class TranslateWSStartUpdater : HclTranslateUpdater
	{
		protected override bool OnIsEnabled()
		{
			if (base.OnIsEnabled() == false)
				return false;

			var frame = HclApp.Instance.Current as HclFrame;
			if (frame == null)
				return false;

			TranslateManager TranslateManager = frame.FrameProxy.GetTranslateManager();
			if (TranslateManager == null)
				return false;

			if (1 < TranslateManager.GetTranslateState()) //2 번역 시작, 3 번역 중, 5 번역 완료
			{
				return true;
			}

			return false;
		}

		protected override void OnUpdate(Widget widget, int flag)
		{
			if(widget is Button == false)
				return; //button아닌 경우도 있다.
			
			// Reached only for Buttons, so this cast does not yield null after the type check
			// above.
			var widgetButton = widget as Button;
			if (widgetButton == null)
				return;

			var frame = HclApp.Instance.Current as HclFrame;
			if (frame == null)
				return;

			TranslateManager TranslateManager = frame.FrameProxy.GetTranslateManager();
			if (TranslateManager == null)
				return;

			if (TranslateManager.GetTranslateState() == TranslateManager.TranslateState.STATE_TRANSLATING)
				widgetButton.Caption = HclApp.StringManager.GetString("IDS_CancelTranslate");
			else
				widgetButton.Caption = HclApp.StringManager.GetString("IDS_TranslateCaption");
		}
	}
}
