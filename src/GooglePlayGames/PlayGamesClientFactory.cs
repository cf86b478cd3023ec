using UnityEngine;
using GooglePlayGames.BasicApi;
using GooglePlayGames.Android;

namespace GooglePlayGames
{
    /// <summary>
    /// Plugin Client factory.
    /// </summary>
    internal class PlayGamesClientFactory
    {
        /// <summary>
        /// Gets a new instance of a platform specific client.  The editor gets
        /// a dummy client, every other platform the Android client.
        /// </summary>
        /// <returns>The platform play games client.</returns>
        static internal IPlayGamesClient GetPlatformPlayGamesClient() {
            // Only the editor gets DummyClient. Every built player, whatever its platform, gets
            // AndroidClient.
            if (Application.isEditor) {
                return new DummyClient();
            } else {
                return new AndroidClient();
            }
        }
    }
}
