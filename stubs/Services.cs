// Stand-ins for outside services that are not rebuilt: the ad network (UnityEngine.Advertisements)
// and the Social API behind Google Play sign-in, leaderboards and achievements.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    /// <summary>Show() records an interstitial; a rewarded video plays until the next frame and
    /// then answers with videoResult through the options' callback.</summary>
    public static class Advertisement
    {
        public static int interstitialsShown;
        public static int videosShown;
        public static ShowResult videoResult;
        static ShowOptions playing;

        public static void Show()
        {
            interstitialsShown++;
            Debug.Log("ad: interstitial shown");
        }

        /// <summary>
        /// Unity Ads calls resultCallback itself when the ad closes, but this stub only keeps the
        /// options; the callback runs with videoResult when Answer is called.
        /// </summary>
        public static void Show(string placementId, ShowOptions options)
        {
            videosShown++;
            playing = options;
            Debug.Log("ad: video " + placementId + " playing");
        }

        internal static void Answer()
        {
            ShowOptions answered = playing;
            playing = null;
            answered?.resultCallback?.Invoke(videoResult);
        }

        internal static void Reset()
        {
            interstitialsShown = 0;
            videosShown = 0;
            videoResult = ShowResult.Finished;
            playing = null;
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine
{
    /// <summary>Sign-in succeeds; reported scores and achievement progress of a signed-in player
    /// are kept in memory, and showing the leaderboard or achievements prints them.</summary>
    public static class Social
    {
        public static readonly Dictionary<string, long> reportedScores = new Dictionary<string, long>();
        public static readonly Dictionary<string, double> reportedProgress = new Dictionary<string, double>();
        static LocalUser user = new LocalUser();

        public static ILocalUser localUser => user;

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (user.authenticated)
            {
                reportedScores[board] = score;
                Debug.Log("social: score " + score + " reported to " + board);
            }
            callback(user.authenticated);
        }

        public static void ReportProgress(string achievement, double progress, Action<bool> callback)
        {
            if (user.authenticated)
            {
                reportedProgress[achievement] = progress;
                Debug.Log("social: achievement " + achievement + " at " + progress + " %");
            }
            callback(user.authenticated);
        }

        /// <summary>
        /// Prints the kept scores to the log instead of opening the platform's leaderboard screen.
        /// </summary>
        public static void ShowLeaderboardUI()
        {
            foreach (KeyValuePair<string, long> score in reportedScores)
            {
                Debug.Log("social: leaderboard " + score.Key + ": " + score.Value);
            }
        }

        public static void ShowAchievementsUI()
        {
            foreach (KeyValuePair<string, double> achievement in reportedProgress)
            {
                Debug.Log("social: achievement " + achievement.Key + ": " + achievement.Value + " %");
            }
        }

        internal static void Reset()
        {
            reportedScores.Clear();
            reportedProgress.Clear();
            user = new LocalUser();
        }

        class LocalUser : ILocalUser
        {
            public bool authenticated { get; private set; }

            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                Debug.Log("social: signed in");
                callback(true);
            }
        }
    }
}
