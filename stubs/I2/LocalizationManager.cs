// Stand-in for the I2 Localization plug-in: the current language only.
namespace I2.Loc
{
	public static class LocalizationManager
	{
		public static string CurrentLanguage { get; set; }
	}
}
