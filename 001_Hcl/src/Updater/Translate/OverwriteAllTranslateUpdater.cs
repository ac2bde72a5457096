/*
 * Enables overwriting with all translations only when the base check passes, the current HclFrame
 * has a layout manager and a translate manager, and translation is complete with at least one
 * item.
 */
using Talretec.Controls;
using Talretec.Controls.Widgets;

using HclAppModule;

namespace Hcl.Updater.Translate
{
	class OverwriteAllTranslateUpdater : HclUpdater
	{
		protected override bool OnIsEnabled()
		{
			if (base.OnIsEnabled() == false)
				return false;

			var frame = HclApp.Instance.Current as HclFrame;
			if (frame == null)
				return false;

			if (frame.LayoutManager == null)
				return false;

			TranslateManager TranslateManager = frame.FrameProxy.GetTranslateManager();
			if (TranslateManager == null)
				return false;

			// Both conditions are needed: a complete state with zero items still disables the
			// command.
			if (5 != TranslateManager.GetTranslateState() || TranslateManager.GetTranslateItemsSize() == 0) //ENUM_TRANSLATE_STATE STATE_COMPLETE = 5
				return false;

			return true;
		}
	}
}
