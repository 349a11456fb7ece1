namespace GooglePlayGames
{
    public class PluginVersion
    {
        /// <summary>
        /// Keep this in step with VersionString, since both name the same plugin release.
        /// </summary>
        public const int VersionInt = 0x902;
        public const string VersionString = "0.9.02";

        // Get the minimum Google Play services client library required.
        public const long MinGmsCoreVersionCode = 4452000L;
    }
}
