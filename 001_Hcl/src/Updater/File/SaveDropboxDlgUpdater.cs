/*
 * Enables this command from app property 136 alone, starting from true, without calling the base
 * file check.
 */
namespace Hcl.Updater.File
{
	class SaveDropboxDlgUpdater : HclFileUpdater
	{
		protected override bool OnIsEnabled()
		{
			bool property = true;
			HclApp.Instance.AppProperty.GetProperty(136, ref property);
			return property;
		}
	}
}
