/*
 * Enables translate commands only when the base check passes, the current item is an HclFrame with
 * a translate manager, and that manager's network state check returns true.
 */
using Talretec.Controls;
using Talretec.Controls.Widgets;

using HclAppModule;

namespace Hcl.Updater.Translate
{
	class HclTranslateUpdater : HclUpdater
	{
		protected override bool OnIsEnabled()
		{
			if (base.OnIsEnabled() == false)
				return false;

			var frame = (HclApp.Instance.Current as HclFrame);
			if (frame == null)
				return false;

			TranslateManager TranslateManager = frame.FrameProxy.GetTranslateManager();
			if (TranslateManager == null)
				return false;

			if (TranslateManager.CheckTranslateNetworkState() == true)
				return true;

			return false;
		}
	}
}
