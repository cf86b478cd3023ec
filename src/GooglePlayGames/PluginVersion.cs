namespace GooglePlayGames
{
    /// <summary>
    /// Stores the version number of the plugin as well as other compatability requirement
    /// such as the version of GMS core required.
    /// </summary>
    public class PluginVersion
    {
        /// <summary>
        /// The Version int.
        /// </summary>
        public const int VersionInt = 2306;

        /// <summary>
        /// The Version text as displayed in all logs.
        /// </summary>
        public const string VersionString = "0.9.02";

        /// <summary>
        /// The minimum version of GmsCore required by the Plugin.
        /// </summary>
        public const long MinGmsCoreVersionCode = 4452000;
    }
}
