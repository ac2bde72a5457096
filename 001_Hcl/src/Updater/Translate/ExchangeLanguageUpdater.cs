/*
 * Declares a translate updater that uses HclTranslateUpdater's enable check unchanged.
 */
namespace Hcl.Updater.Translate
{
	class ExchangeLanguageUpdater : HclTranslateUpdater
	{
	}
}
