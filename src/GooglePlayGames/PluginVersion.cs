/*
 * Holds constant version identifiers for the Google Play Games plugin.
 */
namespace GooglePlayGames {
	public class PluginVersion {
		public const int VersionInt = 2306;
		public const string VersionString = "0.9.02";
		public const long MinGmsCoreVersionCode = 4452000L;
	}
}
