using UnityEngine;
using UnityEngine.Advertisements;

public partial class GameManager : MonoBehaviour
{
    // Layer whose holes all hold coins; StartGame rolls it for every run.
    public static int bonusLayer;
    float currentMaxHeat;
    // The highest heat a run starts with, the largest burner power. It divides the bar's heat
    // colour, so it is never 0.
    public float maxHeatInGame;

    public void ShowNotification(string text, bool showCrown)
    {
        notificationText.text = text;
        notificationCrown.SetActive(showCrown);
        notificationAnimator.SetTrigger("Show");
    }

    /// <summary>
    /// The language switches light up for the current languageNumber, in the order English,
    /// Finnish, German, Swedish, French, Russian, and the ads and audio switches follow the saved
    /// settings.
    /// </summary>
    public void UpdateSettingsSliders(bool instant)
    {
        Animator[] languageAnimators = { settingsEnglishAnimator, settingsFinnishAnimator, settingsGermanAnimator, settingsSwedishAnimator, settingsFrenchAnimator, settingsRussianAnimator };
        for (int i = 0; i < languageAnimators.Length; i++)
        {
            languageAnimators[i].SetInteger("State", languageNumber == i + 1 ? 1 : 0);
        }
        settingsAdsOnAnimator.SetInteger("State", PlayerPrefs.GetInt("AdsOn"));
        settingsAudioOnAnimator.SetInteger("State", PlayerPrefs.GetInt("AudioOn"));
    }

    /// <summary>
    /// The audio switch in settings and on the welcome screen, whose wave shows while audio is on.
    /// </summary>
    public void SwitchAudio()
    {
        int audioOn = PlayerPrefs.GetInt("AudioOn") == 1 ? 0 : 1;
        PlayerPrefs.SetInt("AudioOn", audioOn);
        AudioListener.volume = audioOn;
        welcomeScreenAudioWave.SetActive(audioOn == 1);
        UpdateSettingsSliders(false);
    }

    public void SwitchAds()
    {
        PlayerPrefs.SetInt("AdsOn", PlayerPrefs.GetInt("AdsOn") == 1 ? 0 : 1);
        UpdateSettingsSliders(false);
    }

    /// <summary>
    /// The settings' language switches for the languages that Translator has: 1 English and 2
    /// Finnish.
    /// </summary>
    public void SetLanguageInSettings(int number)
    {
        languageNumber = number;
        PlayerPrefs.SetInt("LanguageNumber", languageNumber);
        Translator.instance.UpdateStaticTexts();
        UpdateSettingsSliders(false);
    }

    public void QuitFromExitScreen()
    {
        Application.Quit();
    }

    public void CloseExitScreen()
    {
        exitScreenAnimator.SetInteger("State", 0);
        exitScreen.SetActive(false);
    }

    /// <summary>
    /// The rating prompt's rate button: the game's store page, and the prompt closes.
    /// </summary>
    public void RateGame()
    {
        Application.OpenURL("market://details?id=" + Application.identifier);
        askForRateScreen.SetActive(false);
    }

    /// <summary>
    /// The phone's back button: it closes the rating prompt, else it asks to quit, and pressed
    /// again on that question it quits.
    /// </summary>
    public void UsedReturn()
    {
        if (askForRateScreen.activeInHierarchy)
        {
            askForRateScreen.SetActive(false);
        }
        else if (exitScreen.activeInHierarchy)
        {
            Application.Quit();
        }
        else
        {
            exitScreen.SetActive(true);
            exitScreenAnimator.SetInteger("State", 1);
        }
    }

    /// <summary>
    /// Takes the first queued reward off the lists and shows it until ClaimReward.
    /// </summary>
    public void ShowRewardScreen()
    {
        rewardIdentifierToBeClaimed = rewardIdentifierList[0];
        rewardAmountToBeClaimed = rewardAmountsList[0];
        int extraInfo = rewardExtraInfoList[0];
        rewardIdentifierList.RemoveAt(0);
        rewardAmountsList.RemoveAt(0);
        rewardExtraInfoList.RemoveAt(0);

        if (rewardIdentifierToBeClaimed == "Chest")
        {
            rewardScreenRewardImage.sprite = chestSprite;
        }
        if (rewardIdentifierToBeClaimed == "Steelbar")
        {
            rewardScreenRewardImage.sprite = steelbarSprites[extraInfo];
        }
        if (rewardIdentifierToBeClaimed == "ColdUpgrade")
        {
            rewardScreenRewardImage.sprite = coldUpgradeSprite;
        }
        if (rewardIdentifierToBeClaimed == "HotUpgrade")
        {
            rewardScreenRewardImage.sprite = hotUpgradeSprite;
        }
        if (rewardIdentifierToBeClaimed == "SpeedBoost")
        {
            rewardScreenRewardImage.sprite = speedUpgradeSprite;
        }
        if (rewardIdentifierToBeClaimed == "SuperSlowBoost")
        {
            rewardScreenRewardImage.sprite = superSlowUpgradeSprite;
        }
        if (rewardIdentifierToBeClaimed == "SuperSpeedBoost")
        {
            rewardScreenRewardImage.sprite = superSpeedUpgradeSprite;
        }
        // Steel bars and upgrades are queued with an amount of 0 and show no number.
        rewardScreenAmountText.text = rewardAmountToBeClaimed > 0 ? "+" + rewardAmountToBeClaimed : string.Empty;
        rewardScreen.SetActive(true);
        rewardScreenAnimator.SetInteger("State", 1);
    }

    /// <summary>
    /// The reward screen's "tap anywhere to claim". A steel bar is already owned through
    /// SaveSteelbars and an upgrade through the hiscore, so only a chest is added here.
    /// </summary>
    public void ClaimReward()
    {
        if (rewardIdentifierToBeClaimed == "Chest")
        {
            ModifyChests(rewardAmountToBeClaimed);
        }
        if (rewardIdentifierToBeClaimed == "Steelbar")
        {
            UpdateSteelbarUserInterfaceList();
        }
        if (rewardIdentifierList.Count > 0)
        {
            ShowRewardScreen();
        }
        else
        {
            rewardScreenAnimator.SetInteger("State", 0);
            rewardScreen.SetActive(false);
        }
    }

    public void ShowAskForRate()
    {
        askForRateMessage.text = Translator.instance.RatingDesc();
        askForRateScreen.SetActive(true);
        askForRateAnimator.SetInteger("State", 1);
    }

    /// <summary>
    /// The chest twin of HandleShowResultForDiamonds: only a finished video gives the chests that
    /// UpdateAdRewardTexts shows.
    /// </summary>
    void HandleShowResultForChest(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            ModifyChests(PlayerPrefs.GetInt("Hiscore") / 1000 + 1);
        }
        adCheatPreventerActive = false;
        CloseOfferChest();
    }
}
