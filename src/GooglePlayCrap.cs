using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Google Play sign-in, the hiscore leaderboard and the hiscore achievements, through Unity's
/// Social API.
/// </summary>
public class GooglePlayCrap : MonoBehaviour
{
    public static GooglePlayCrap googlePlayInstance;

    public Text logInText;

    // Each hiscore achievement unlocks once the saved hiscore reaches the threshold at the same
    // position.
    readonly string[] hiscoreAchievements = { GPGSIds.achievement_hiscore__beginner, GPGSIds.achievement_hiscore__hobbyist, GPGSIds.achievement_hiscore__amateur, GPGSIds.achievement_hiscore__pro, GPGSIds.achievement_hiscore__master, GPGSIds.achievement_hiscore__brirario };
    readonly int[] hiscoreAchievementThresholds = { 100, 500, 1000, 2500, 5000, 10000 };

    void Awake()
    {
        googlePlayInstance = this;
    }

    void Start()
    {
        // A player who has finished the tutorial has been asked to sign in once, and is signed in
        // again on every launch.
        if (PlayerPrefs.HasKey("TutorialCompleted"))
        {
            ShowLoginScreen(false);
        }
    }

    public void ShowLoginScreen(bool updateLogInText)
    {
        Social.localUser.Authenticate(success =>
        {
            if (updateLogInText)
            {
                UpdateSettingsLogInText();
            }
        });
    }

    public void AddHiscoreToLeaderboard(int score, string leaderboardId)
    {
        if (Social.localUser.authenticated)
        {
            Social.ReportScore(score, leaderboardId, success => { });
        }
    }

    public void HandleHiscoreAchievements()
    {
        if (Social.localUser.authenticated)
        {
            int hiscore = PlayerPrefs.GetInt("Hiscore");
            for (int i = 0; i < hiscoreAchievements.Length; i++)
            {
                if (hiscore >= hiscoreAchievementThresholds[i])
                {
                    Social.ReportProgress(hiscoreAchievements[i], 100.0, success => { });
                }
            }
        }
    }

    /// <summary>The hiscores button in settings and the game-over screen's leaderboard
    /// button.</summary>
    public void ShowLeaderboard()
    {
        Social.ShowLeaderboardUI();
    }

    public void ShowAchievements()
    {
        Social.ShowAchievementsUI();
    }

    public void UpdateSettingsLogInText()
    {
        if (Social.localUser.authenticated)
        {
            logInText.text = Translator.instance.LoggedIn();
        }
        else
        {
            logInText.text = Translator.instance.LogIn();
        }
    }
}
