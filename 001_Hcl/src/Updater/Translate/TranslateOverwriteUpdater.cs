/*
 * Enables overwriting with one translation when the current item is an HclFrame and the item
 * stored in TranslateResultUpdater.CurrentData exists and is not modified.
 */
using Talretec.Controls;
using Talretec.Controls.Widgets;

using HclAppModule;

namespace Hcl.Updater.Translate
{
	class TranslateOverwriteUpdater : HclUpdater
	{
		protected override bool OnIsEnabled()
		{
			var frame = HclApp.Instance.Current as HclFrame;
			if (frame == null)
				return false;

			// CurrentData is set by the result list's context menu handler and stays null until a
			// context menu has been opened there.
			var currentData = TranslateResultUpdater.CurrentData;
			if (currentData == null)
				return false;

			if (currentData.isModify)
				return false;

			return true;
		}
	}
}
