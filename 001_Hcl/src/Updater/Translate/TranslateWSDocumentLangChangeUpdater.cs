/*
 * Disables a language combo that has no entries; other widgets are ignored, and a non-empty combo
 * is not re-enabled here.
 */
using Talretec.Controls;
using Talretec.Controls.Widgets;

using TalretecOfficeModule;

using HclAppModule;

namespace Hcl.Updater.Translate
{
	class TranslateWSDocumentLangChangeUpdater : HclTranslateUpdater
	{
		override protected void OnUpdate(Widget widget, int flag)
		{
			var combo = widget as Combo;
			if (combo == null)
				return;

			if (combo.Count == 0)
				combo.IsEnabled = false;
		}
	}
}
