/*
 * Declares the contract a platform-specific client implements, plus a ReportProgress delegate that
 * takes an id, a progress value and a completion callback receiving a bool.
 */
namespace GooglePlayGames
{
    using System;
    using GooglePlayGames.BasicApi;
    using GooglePlayGames.BasicApi.Multiplayer;
    using GooglePlayGames.Native.PInvoke;

    /// <summary>
    /// Interface behind which the platform-specific implementation lives.
    /// </summary>
    internal interface IClientImpl
    {
        PlatformConfiguration CreatePlatformConfiguration(PlayGamesClientConfiguration clientConfig);

        TokenClient CreateTokenClient(bool reset);

        /// <summary>
        /// There is no return value: the status code and the PlayerStats arrive together through
        /// the callback.
        /// </summary>
        void GetPlayerStats(
            System.IntPtr apiClientPtr,
            System.Action<CommonStatusCodes, PlayerStats> callback);

        void SetGravityForPopups(System.IntPtr apiClient, Gravity gravity);
    }

    internal delegate void ReportProgress(string id, double progress, System.Action<bool> callback);
}
