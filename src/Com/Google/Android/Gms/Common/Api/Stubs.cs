/*
 * Declares interfaces only, with no bodies: a Result reports a Status, a ResultCallback receives
 * one Result, and Stats starts a player-stats load that yields a PendingResult.
 */
namespace Com.Google.Android.Gms.Common.Api
{
    public interface Result
    {
        Status getStatus();
    }
}

namespace Com.Google.Android.Gms.Common.Api
{
    /// <summary>
    /// R must implement Result, so every callback can read getStatus from its argument.
    /// </summary>
    public interface ResultCallback<R> where R : Result
    {
        void onResult(R arg_Result_1);
    }

}

namespace Com.Google.Android.Gms.Games.Stats
{

    public interface Stats
    {
        Com.Google.Android.Gms.Common.Api.PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(Com.Google.Android.Gms.Common.Api.GoogleApiClient arg_GoogleApiClient_1, bool arg_bool_2);
    }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public interface Stats_LoadPlayerStatsResult : Com.Google.Android.Gms.Common.Api.Result
    {
        PlayerStats getPlayerStats();
    }
}
