/*
 * Disables file commands when the base check fails or the framework is in OLE server mode; a null
 * Framework skips the OLE check.
 */
using Talretec.Controls;
using Talretec.Controls.Widgets;
using Talretec.Controls.Views;
using Talretec.Foundation.Interface;

namespace Hcl.Updater.File
{
	internal class HclFileUpdater : HclUpdater
	{
		protected override bool OnIsEnabled()
		{
			if (false == base.OnIsEnabled())
				return false;

			if ((HclApp.Framework != null && HclApp.Framework.IsOleServerMode() == true))
				return false;

			return true;
		}
	}
}
