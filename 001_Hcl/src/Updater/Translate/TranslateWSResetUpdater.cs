/*
 * Enables resetting translation only when the base check passes, the result panel exists, the
 * current HclFrame has a layout manager, and the translate manager holds at least one item.
 */
using Talretec.Controls;
using Talretec.Controls.Widgets;
using Talretec.Controls.Panels;

using HclAppModule;

namespace Hcl.Updater.Translate
{
	class TranslateWSResetUpdater : HclUpdater
	{
		protected override bool OnIsEnabled()
		{
			if (base.OnIsEnabled() == false)
				return false;

			// Looks for the same "IDC_RESULT_LINEAR" panel that TranslateResultUpdater fills;
			// without it, reset stays disabled.
			var search = HclApp.FrameManager.CurrentFrame.WorkspaceManager.Find("IDC_RESULT_LINEAR", true);
			var resultLinear = search as Linear;
			if (resultLinear == null)
				return false;

			var frame = HclApp.Instance.Current as HclFrame;
			if (frame == null)
				return false;

			if (frame.LayoutManager == null)
				return false;

			TranslateManager TranslateManager = frame.FrameProxy.GetTranslateManager();
			if (TranslateManager == null || TranslateManager.GetTranslateItemsSize() == 0)
				return false;

			return true;
		}
	}
}
