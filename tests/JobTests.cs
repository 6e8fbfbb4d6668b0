/*
 * Drives the game as a player would, one test per job, and checks what is visible from outside:
 * saved preferences, shown objects, texts, animator states, sprite names, sound play counts and
 * the values kept by the advertisement and social stubs. Each test starts the game through
 * Play.Launch, Relaunch, Returning or Run, which take name and value pairs as saved data. Time
 * then moves with Engine.Run for a span of seconds or Engine.Frame for one frame, and player
 * actions go through GameManager methods or Game.Do command strings. Exact counts such as
 * Advertisement.videosShown or a sound's playCount assume that each test starts from zero, so
 * static state shared between tests has to be reset at each start.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

/// <summary>One test for each job the game must do, driven as a player would.</summary>
public class JobTests
{
    /// <summary>
    /// A first launch with no save shows the welcome screen and writes starting values, such as
    /// burnerOwnage "baaaa" and two of Booster1. The language picked there must survive Relaunch. A
    /// returning save must go straight to the menu and fill its counters from the saved values.
    /// </summary>
    [Fact]
    public void FirstLaunchWelcomesSavesTheLanguageAndALaterLaunchLoadsTheSave()
    {
        Game game = Play.Launch();
        Assert.True(game.Shown("welcomeScreen"));
        Assert.False(game.Shown("menuScreen"));
        Assert.Equal("baaaa", PlayerPrefs.GetString("burnerOwnage"));
        Assert.Equal(2, PlayerPrefs.GetInt("Booster1"));

        game.manager.SetLanguageToFinnishWelcomeScreen();
        Assert.Equal("PELAA", game.Text("Translator.playText"));
        Assert.True(game.Shown("welcomeScreenPlayButton"));

        // Relaunch keeps the preferences written so far, so the Finnish choice must reload as
        // language number 2 together with its translated texts.
        game = Play.Relaunch();
        Assert.Equal(2, GameManager.languageNumber);
        Assert.Equal("PELAA", game.Text("Translator.playText"));

        game = Play.Returning(("Currency", 75), ("Hiscore", 640), ("Chests", 2), ("Booster2", 4));
        Assert.True(game.Shown("menuScreen"));
        Assert.False(game.Shown("welcomeScreen"));
        Assert.Equal("75", game.Text("currencyAmountText"));
        Assert.Equal("640", game.Text("hiscoreAmountText"));
        Assert.Equal("2", game.Text("chestAmountText"));
        Assert.Equal("4", game.Get<System.Collections.Generic.List<Text>>("booster2texts")[0].text);
        // With a hiscore of 640 in the save, the second steelbar is expected to be marked 'b'. The
        // store test shows that a purchase also turns an entry from 'a' to 'b'.
        Assert.Equal("bbaaaaaa", PlayerPrefs.GetString("steelbarOwnage"));
    }

    /// <summary>
    /// SavedSteelbar 1 is expected to give one bomb shield, so only the first shield object is
    /// active, and the run starts with a heat of 3.
    /// </summary>
    [Fact]
    public void ARunFallsSteersScoresTheDepthAndSpeedsUpByLayer()
    {
        Game game = Play.Returning(("Hiscore", 500), ("SavedSteelbar", 1));
        Transform bar = game.manager.hotObjectHolder.transform;
        game.manager.StartGame();
        Assert.Equal(3f, GameManager.heatFloat);
        Assert.Equal(1, GameManager.bombShieldAmount);
        Assert.True(game.manager.bombShields[0].activeSelf);
        Assert.False(game.manager.bombShields[1].activeSelf);

        // The run must not be on after 0.9 s but must be on by 1.1 s, so the start delay falls
        // between those two times.
        Engine.Run(0.9f);
        Assert.False(GameManager.gameOn);
        Engine.Run(0.2f);
        Assert.True(GameManager.gameOn);
        Assert.Equal(20, game.manager.collectiblesHolder.transform.Cast<Transform>().Count(hole => hole.gameObject.activeSelf));
        // All 20 holes are switched off so that nothing along the path changes the fall while
        // steering and depth are measured.
        foreach (Transform hole in game.manager.collectiblesHolder.transform)
        {
            hole.gameObject.SetActive(false);
        }
        Engine.Run(1f);
        float y = bar.position.y;
        Assert.True(y < 0);

        game.Do("hold A 0.5");
        Assert.True(bar.position.x < 0);
        Assert.True(bar.position.y < y);
        float x = bar.position.x;
        game.Do("hold right 0.5");
        Assert.True(bar.position.x > x);
        // The displayed depth is the fall distance rounded with Mathf.Round. For example, a bar at
        // y = -37.4 must show "37".
        Assert.Equal(Mathf.Round(-bar.position.y).ToString(), game.Text("hiscoreAmountText"));

        // Putting the bar at -450 and running 0.1 s should bring the speed to 7.9. That figure is
        // written as 6 plus four increments of 0.5, 0.5, 0.5 and 0.4, and it is compared to three
        // decimals, which absorbs float rounding in the sum.
        bar.position = new Vector2(0, -450);
        Engine.Run(0.1f);
        Assert.Equal(6f + 0.5f + 0.5f + 0.5f + 0.4f, GameManager.universalSpeed, 3);
        Assert.Equal(-500f, game.manager.backgroundHolder.transform.Cast<Transform>().Min(background => background.position.y));
        Assert.Equal("currentCrown", game.Get<Image>("hiscoreCrownImage").sprite.name);

        // Half a unit past the saved hiscore of 500, a single frame must switch the crown sprite
        // and play the hiscore sound exactly once.
        bar.position = new Vector2(0, -500.5f);
        Engine.Frame();
        Assert.Equal("hiscoreCrown", game.Get<Image>("hiscoreCrownImage").sprite.name);
        Assert.Equal(1, SoundManager.instance.reachedHiscoreSound.playCount);
    }

    /// <summary>
    /// Three holes are set along the path, and the test expects the entered ones to play their
    /// water animations, change the heat and the flame display, and play their sounds. The count of
    /// holes met this game must then reach ten, at which point a hole is recycled below the others.
    /// </summary>
    [Fact]
    public void HolesAreEnteredOrMissedThroughTheTriggerPhysicsAndRecycleAfterTen()
    {
        Game game = Play.Run();
        HoleScript hot = game.Hole(0, 0, 3, "Hot");
        game.Hole(1, 3, 6, "Hot");
        HoleScript cold = game.Hole(2, 0, 9, "Cold");
        // Starting the counter at 7 means the three holes of this run bring it to exactly 10. The
        // first hot hole must then have moved to the last sibling slot (index 19 of the 20 holes)
        // and sit more than 90 units below the cold hole.
        GameManager.holesInteractedWithThisGame = 7;
        Engine.Run(5f);

        Assert.Equal(1, hot.hotWaterAnim.GetInteger("State"));
        Assert.Equal(1, cold.coldWaterAnim.GetInteger("State"));
        Assert.Equal(1f, GameManager.heatFloat);
        Assert.Equal(2, game.manager.temperatureFlames.Count(flame => flame.GetComponent<Animator>().GetInteger("State") == 1));
        Assert.Equal(2, SoundManager.instance.failSound.playCount);
        Assert.Equal(2, SoundManager.instance.plopSound.playCount);
        Assert.Equal(1, SoundManager.instance.coldWaterSplashSound.playCount);
        Assert.Equal(10, GameManager.holesInteractedWithThisGame);
        Assert.Equal(19, hot.transform.GetSiblingIndex());
        Assert.True(hot.transform.position.y < cold.transform.position.y - 90);
    }

    [Fact]
    public void CoinHolesPayDoubleWithDoubleCoins()
    {
        // Runs one coin hole with or without the double coins purchase and returns the currency
        // earned.
        int Earned(int doubleCoins)
        {
            Game game = Play.Run(("hasPurchasedDoubleCoins", doubleCoins));
            // Reseeding after Play.Run makes the random draws identical in both runs, so the coin
            // amount differs only by the purchase and the second run must pay exactly twice the
            // first.
            Random.InitState(5);
            game.Hole(0, 0, 3, "Coins");
            Engine.Run(3f);
            Assert.Equal(1, SoundManager.instance.coinSound.playCount);
            return game.Get<int>("currency");
        }

        int single = Earned(0);
        Assert.True(single > 0);
        Assert.Equal(2 * single, Earned(1));
    }

    /// <summary>
    /// The map upgrade string "ad" is seeded for speed. A hole reset with true as its second
    /// argument must act as a speed hole, and a hole reset with 100 must show a milestone chest
    /// that breaks open when the bar reaches it.
    /// </summary>
    [Fact]
    public void MilestoneChestsAndSpeedHolesFromMapUpgrades()
    {
        Game game = Play.Run(("mapUpgradesSpeed", "ad"));
        HoleScript speed = game.Hole(0, 0, 3, "Empty");
        speed.ResetHole(0, true, "Empty");
        Engine.Run(2f);
        Assert.Equal(1, speed.speedUpAnimator.GetInteger("State"));
        Assert.True(GameManager.speedUpFloat > 0.2f);
        Assert.Equal(1, SoundManager.instance.speedUpSound.playCount);

        // The bar is moved to -497, just above the 500 mark, before the milestone hole is reset,
        // and the chest must still be shown at that point. One second of falling must then break
        // it, play its particles once and play the smash sound.
        game.manager.hotObjectHolder.transform.position = new Vector2(0, -497);
        HoleScript milestone = game.Hole(1, 0, 3, "Empty");
        milestone.ResetHole(100, false, "Empty");
        Assert.True(milestone.milestoneChestRenderer.enabled);
        Engine.Run(1f);
        Assert.False(milestone.milestoneChestRenderer.enabled);
        Assert.Equal(1, milestone.chestParticles.playCount);
        Assert.Equal(1, SoundManager.instance.boxSmashSound.playCount);
    }

    /// <summary>
    /// Starting a run after the first welcome triggers the tutorial. Each of the five tips must
    /// pause the game and show its text, and closing the last tip must end the run back at the
    /// menu.
    /// </summary>
    [Fact]
    public void TutorialRunsItsFivePhasesThenSavesCompletionAndSignsIn()
    {
        Game game = Play.Launch();
        game.manager.SetLanguageToEnglishWelcomeScreen();
        game.manager.StartGame();
        foreach (string tip in new[] { "PRESS THE SCREEN TO MOVE", "COLLECT HOT WATER", "AVOID COLD WATER", "WATCH OUT FOR THE MINES", "TUTORIAL COMPLETED" })
        {
            // WaitFor advances until the game is paused, because each tip appears only after the
            // run has moved on from the previous one.
            Play.WaitFor(() => game.Get<bool>("gamePaused"));
            Assert.Equal(tip, game.Text("tutorialScreenText"));
            game.manager.CloseTutorialTip();
        }

        // After the tutorial, completion is saved, Google Play sign-in succeeds, and 10 coins are
        // expected in the save. The hiscore stays 0, so the tutorial run does not count as a
        // scored game.
        Assert.Equal(1, PlayerPrefs.GetInt("TutorialCompleted"));
        Assert.True(game.Shown("menuScreen"));
        Assert.False(GameManager.gameOn);
        Assert.True(Social.localUser.authenticated);
        Assert.Equal("LOGGED IN", game.Text("GooglePlayCrap.logInText"));
        Assert.Equal(10, PlayerPrefs.GetInt("Currency"));
        Assert.False(game.Get<bool>("shownTutorialMissedHot"));
        Assert.Equal(0, PlayerPrefs.GetInt("Hiscore"));
    }

    /// <summary>
    /// Outside a run, clicking a potion whose stock is used up must open the store on the matching
    /// tab. Inside a run, each click uses one potion from the save.
    /// </summary>
    [Fact]
    public void PotionsWorkInARunAndOpenTheirStoreTabOutsideOne()
    {
        Game game = Play.Returning(("Booster3", 1));
        game.manager.ClickBooster2();
        Assert.True(game.Shown("storeScreen"));
        Assert.True(game.Shown("storeTab2content"));
        game.manager.OpenCloseStoreScreen();

        game.manager.StartGame();
        game.manager.ClickBooster1();
        game.manager.ClickBooster2();
        game.manager.ClickBooster3();
        // The stocks before the clicks are Booster1 2, Booster2 2 and Booster3 1, so each click
        // must leave exactly one fewer. Using a potion must also raise the heat from 3 to 4.
        Assert.Equal(1, PlayerPrefs.GetInt("Booster1"));
        Assert.Equal(1, PlayerPrefs.GetInt("Booster2"));
        Assert.Equal(0, PlayerPrefs.GetInt("Booster3"));
        Assert.Equal(1, game.State("cameraVisionBoosterAnimator"));
        Assert.Equal(4f, GameManager.heatFloat);
        Assert.True(GameManager.booster3activated);
        Assert.True(game.Shown("steelBarStar"));

        // A click with no Booster3 left during a run must neither go below zero nor open the
        // store.
        game.manager.ClickBooster3();
        Assert.Equal(0, PlayerPrefs.GetInt("Booster3"));
        Assert.False(game.Shown("storeScreen"));
    }

    /// <summary>
    /// A run with a hiscore of 400 is ended by death at depth 620.5. The save, the leaderboard, the
    /// achievements and the map entry must all record the new hiscore. Two milestone rewards must
    /// then be claimed one at a time, and the death reason must be shown before ResetGame returns
    /// to the menu with a rating prompt.
    /// </summary>
    [Fact]
    public void GameOverSavesTheHiscoreGrantsMilestoneRewardsAndGoesBackToTheMenu()
    {
        Game game = Play.Run(("Hiscore", 400));
        // Mathf.Round gives 620 for 620.5, since the stub uses Math.Round, which rounds halves to
        // even. That beats 400, so every record of the hiscore expects 620.
        game.manager.hotObjectHolder.transform.position = new Vector2(0, -620.5f);
        GameManager.heatFloat = 0;
        GameManager.currentDeathReason = "Mine";
        Engine.Run(0.5f);

        Assert.Equal(620, PlayerPrefs.GetInt("Hiscore"));
        Assert.True(game.Shown("gameOverScreen"));
        Assert.Equal("620", game.Text("hiscoreAmountText"));
        Assert.Equal(620, Social.reportedScores[GPGSIds.leaderboard_hiscores]);
        // 620 must fully complete the hobbyist achievement, while the amateur one gets no progress
        // report at all.
        Assert.Equal(100.0, Social.reportedProgress[GPGSIds.achievement_hiscore__hobbyist]);
        Assert.False(Social.reportedProgress.ContainsKey(GPGSIds.achievement_hiscore__amateur));
        // The path is a chain of child indices under mapListHolder, and the text found there must
        // show the new hiscore.
        Assert.Equal("620", Scene.Path(game.manager.mapListHolder.transform, "7/0/4/8").GetComponent<Text>().text);
        Assert.NotEqual("Empty", game.manager.gameOverMonetiseSelectedAdIdentifier);

        // Two rewards are queued: the first claim must pay one chest and show the steelbar reward
        // next, and the second claim closes the screen.
        Assert.True(game.Shown("rewardScreen"));
        Assert.Equal("chestSprite", game.Get<Image>("rewardScreenRewardImage").sprite.name);
        Assert.Equal("+1", game.Text("rewardScreenAmountText"));
        game.manager.ClaimReward();
        Assert.Equal(1, PlayerPrefs.GetInt("Chests"));
        Assert.Equal("steelbar1", game.Get<Image>("rewardScreenRewardImage").sprite.name);
        game.manager.ClaimReward();
        Assert.False(game.Shown("rewardScreen"));

        Assert.Equal("YOU HIT A MINE!", game.Text("deathReasonText"));
        game.manager.CloseDeathReasonScreen();
        // The 0.6 s gives the death reason screen time to close before a hint about more lives
        // replaces it.
        Engine.Run(0.6f);
        Assert.False(game.Shown("deathReasonScreen"));
        Assert.Equal("GET MORE LIVES BY UPGRADING YOUR BURNER", game.Text("tutorialScreenText"));

        game.manager.ResetGame();
        Assert.True(game.Shown("menuScreen"));
        Assert.False(game.Shown("gameOverScreen"));
        Assert.Equal(0f, game.manager.hotObjectHolder.transform.position.y);
        Assert.True(game.Shown("askForRateScreen"));
        Assert.Equal("WOULD YOU LIKE TO RATE THE GAME ON THE PLAY STORE?", game.Text("askForRateMessage"));
        game.manager.RateGame();
        Assert.False(game.Shown("askForRateScreen"));
    }

    /// <summary>
    /// The save holds 200 coins and 5 diamonds. Booster 1 costs 25 coins (200 to 175). Booster 7
    /// costs 5 diamonds (5 to 0) and adds one Booster3. Burner 1 costs 150 coins (175 to 25) and
    /// turns its entry in burnerOwnage from 'a' to 'b'.
    /// </summary>
    [Fact]
    public void StoreSellsForCoinsAndDiamondsAndOffersMoreWhenShort()
    {
        Game game = Play.Returning(("Currency", 200), ("SpecialCurrency", 5));
        game.manager.OpenCloseStoreScreen();
        Assert.True(game.Shown("storeScreen"));
        game.manager.StoreTab3();
        Assert.True(game.Shown("storeTab3content"));
        Assert.False(game.Shown("storeTab1content"));

        game.manager.ClickPurchaseBooster(1);
        Assert.Equal("25", game.Text("purchaseScreenPriceText"));
        game.manager.ConfirmPurchase();
        Assert.Equal(175, PlayerPrefs.GetInt("Currency"));
        Assert.Equal(3, PlayerPrefs.GetInt("Booster1"));
        game.manager.ClickPurchaseBooster(7);
        game.manager.ConfirmPurchase();
        Assert.Equal(0, PlayerPrefs.GetInt("SpecialCurrency"));
        Assert.Equal(1, PlayerPrefs.GetInt("Booster3"));
        game.manager.ClickBurnerButton(1);
        game.manager.ConfirmPurchase();
        Assert.Equal("bbaaa", PlayerPrefs.GetString("burnerOwnage"));
        Assert.Equal(25, PlayerPrefs.GetInt("Currency"));

        // With 25 coins and no diamonds left, booster 2 must open the chest offer and booster 8
        // must open the diamond offer. Neither purchase may change the currency or the stocks.
        game.manager.ClickPurchaseBooster(2);
        game.manager.ConfirmPurchase();
        Assert.True(game.Shown("offerChestScreen"));
        game.manager.ClickPurchaseBooster(8);
        game.manager.ConfirmPurchase();
        Assert.True(game.Shown("offerDiamondsScreen"));
        Assert.Equal(25, PlayerPrefs.GetInt("Currency"));
        Assert.Equal(3, PlayerPrefs.GetInt("Booster1"));
        Assert.Equal(1, PlayerPrefs.GetInt("Booster3"));

        // Unlimited wealth is an in-app item, so the purchase screen must swap the currency button
        // for the in-app one and show the note about ads.
        game.manager.ClickPurchaseUnlimitedWealth();
        Assert.True(game.Shown("purchaseScreenIapPurchaseButton"));
        Assert.False(game.Shown("purchaseScreenPurchaseButton"));
        Assert.True(game.Shown("purchaseScreenDisablesAdsTextObject"));
        Assert.Equal(Translator.instance.UnlimitedYellows(), game.Text("purchaseScreenHeaderText"));
        Assert.Equal("unlimitedWealthSprite", game.Get<Image>("purchaseScreenItemImage").sprite.name);
    }

    /// <summary>
    /// The in-app tab shows the store's price. A purchase answered while UnityPurchasing.paid is
    /// false must grant nothing and leave the purchase screen open. Once paid is true, the same
    /// purchase must save the item, mark that something was bought, turn ads off and update the
    /// indicators.
    /// </summary>
    [Fact]
    public void InAppItemsShowTheStorePriceAndOnlyAPaidAnswerGrantsThem()
    {
        Game game = Play.Returning();
        game.manager.OpenCloseStoreScreen();
        game.manager.StoreTab5();
        Assert.Equal("2.99", game.Text("iaptabDoubleCoinsPriceText"));
        game.manager.ClickPurchaseDoubleCoins();
        game.Do("Purchaser.BuyIapItem");
        // Both purchases wait 0.6 s before checking, so screen changes that follow the purchase
        // answer have time to finish.
        Engine.Run(0.6f);
        Assert.False(PlayerPrefs.HasKey("hasPurchasedDoubleCoins"));
        Assert.False(GameManager.doubleCoinsActivated);
        Assert.True(game.Shown("purchaseScreen"));

        UnityPurchasing.paid = true;
        game.Do("Purchaser.BuyIapItem");
        Engine.Run(0.6f);
        Assert.Equal(1, PlayerPrefs.GetInt("hasPurchasedDoubleCoins"));
        Assert.True(PlayerPrefs.HasKey("PurchasedSomething"));
        Assert.Equal(0, PlayerPrefs.GetInt("AdsOn"));
        Assert.True(GameManager.doubleCoinsActivated);
        Assert.True(game.Shown("doubleCoinsIndicator"));
        Assert.True(game.Shown("iapTabDoubleCoinsCheckmark"));
        Assert.False(game.Shown("purchaseScreen"));
    }

    /// <summary>
    /// Upgrade 0 on the selected row costs 10 coins (100 to 90) and sets that row's character in
    /// mapUpgradesMines to 'b'. Upgrade 1 costs 3 diamonds (10 to 7) and sets 'c', after which a
    /// state screen may lower it to 'b'.
    /// </summary>
    [Fact]
    public void MapUpgradesArePaidPerLevelSavedAndLockedOnesNotify()
    {
        Game game = Play.Returning(("Currency", 100), ("SpecialCurrency", 10));
        game.manager.OpenCloseStoreScreen();
        game.manager.StoreTab4();
        game.Do("select upgradeMapListHolder/1/0/5/6");
        game.manager.PurchaseMapUpgrade(0);
        Assert.Equal("10", game.Text("purchaseScreenPriceText"));
        game.manager.ConfirmPurchase();
        Assert.Equal('b', PlayerPrefs.GetString("mapUpgradesMines")[1]);
        Assert.Equal(90, PlayerPrefs.GetInt("Currency"));
        Assert.Equal("greenFlag", game.manager.groundFlag.sprite.name);
        Assert.True(Scene.Path(game.manager.upgradeMapListHolder.transform, "1/0/5/7").gameObject.activeSelf);

        // The select command picks a row by its child path under upgradeMapListHolder, and the
        // last index in the path differs from row to row.
        game.Do("select upgradeMapListHolder/3/0/5/3");
        game.manager.PurchaseMapUpgrade(1);
        game.manager.ConfirmPurchase();
        Assert.Equal('c', PlayerPrefs.GetString("mapUpgradesSpeed")[3]);
        Assert.Equal(7, PlayerPrefs.GetInt("SpecialCurrency"));
        Assert.True(game.Shown("changeUpgradeStateScreen"));
        game.manager.ChangeUpgradeStateToB();
        Assert.Equal('b', PlayerPrefs.GetString("mapUpgradesSpeed")[3]);
        game.manager.PurchaseMapUpgrade(1);
        // With the returning save's hiscore of 0, state D must be refused with the unlock notice
        // and leave the saved 'b' unchanged.
        game.manager.ChangeUpgradeStateToD();
        Assert.Equal("UNLOCKED AT 1000", game.Text("notificationText"));
        Assert.Equal('b', PlayerPrefs.GetString("mapUpgradesSpeed")[3]);

        // Upgrade 2 is locked until a hiscore of 2000, so it must only notify, trigger "Show" on
        // the notification animator and leave mapUpgradesCold at "aaa".
        game.manager.PurchaseMapUpgrade(2);
        Assert.Equal("UNLOCKED AT 2000", game.Text("notificationText"));
        Assert.True(game.Shown("notificationCrown"));
        Assert.Equal("Show", game.Get<Animator>("notificationAnimator").lastTrigger);
        Assert.Equal("aaa", PlayerPrefs.GetString("mapUpgradesCold").Substring(0, 3));
    }

    /// <summary>
    /// Scrolling a picker selects the entry under the centre. An owned steelbar is saved at once,
    /// while an unowned burner is selected without being saved and clicking it offers it for 150
    /// coins.
    /// </summary>
    [Fact]
    public void PickersSelectTheCentredEntrySaveItWhenOwnedAndOfferTheRest()
    {
        Game game = Play.Returning(("Hiscore", 600));
        // 0.13285714 is the scroll position the test expects to centre steelbar 1. With a hiscore
        // of 600 that bar must be owned, since it is saved and its colliders are activated.
        game.Do("scroll steelbarScrollRect 0.13285714");
        Assert.Equal(1, GameManager.selectedSteelbar);
        Assert.Equal(1, PlayerPrefs.GetInt("SavedSteelbar"));
        Assert.True(game.manager.steelbarFullCollidersHolder.transform.GetChild(1).gameObject.activeSelf);

        game.Do("scroll burnerScrollRect 0.22");
        Assert.Equal(1, GameManager.selectedBurner);
        Assert.Equal(0, PlayerPrefs.GetInt("SavedBurner"));
        game.manager.ClickBurnerButton(1);
        Assert.True(game.Shown("purchaseScreen"));
        Assert.Equal("150", game.Text("purchaseScreenPriceText"));
    }

    /// <summary>
    /// The save holds language 2 and audio off, so the volume must start at 0 and the Finnish,
    /// ads-on and audio-off animator states must show. The switches must then flip the volume, the
    /// AdsOn value and the animators, and language 1 must give English texts.
    /// </summary>
    [Fact]
    public void SettingsTabTwoShowsLanguageAdsAudioAndSignIn()
    {
        Game game = Play.Returning(("LanguageNumber", 2), ("AudioOn", 0));
        Assert.Equal(0f, AudioListener.volume);
        game.manager.OpenCloseSettingsScreen();
        Assert.True(game.Shown("settingsScreen"));
        game.manager.SettingsTab2();
        Assert.True(game.Shown("settingsTab2content"));
        Assert.False(game.Shown("settingsTab1content"));
        Assert.Equal(1, game.State("settingsFinnishAnimator"));
        Assert.Equal(0, game.State("settingsEnglishAnimator"));
        Assert.Equal(1, game.State("settingsAdsOnAnimator"));
        Assert.Equal(0, game.State("settingsAudioOnAnimator"));
        Assert.Equal("KIRJAUTUNUT", game.Text("GooglePlayCrap.logInText"));

        game.manager.SwitchAudio();
        game.manager.SwitchAds();
        game.manager.SetLanguageInSettings(1);
        Assert.Equal(1f, AudioListener.volume);
        Assert.Equal(1, game.State("settingsAudioOnAnimator"));
        Assert.Equal(0, PlayerPrefs.GetInt("AdsOn"));
        Assert.Equal(0, game.State("settingsAdsOnAnimator"));
        Assert.Equal(1, PlayerPrefs.GetInt("LanguageNumber"));
        Assert.Equal("SETTINGS", game.Text("Translator.settingsText"));
        Assert.Equal(1, game.State("settingsEnglishAnimator"));
        game.manager.OpenCloseSettingsScreen();
        Assert.False(game.Shown("settingsScreen"));
    }

    /// <summary>
    /// A hiscore of 2500 is expected to make the chest reward 3. Only one rewarded video may play
    /// at a time, so the second chest request and the diamond request made during it must not start
    /// a video.
    /// </summary>
    [Fact]
    public void RewardedVideosRewardOnlyAFinishedVideoOneRequestAtATime()
    {
        Game game = Play.Returning(("Hiscore", 2500));
        Assert.Equal("3", game.manager.chestRewardAmountTexts[0].text);
        game.manager.OfferChest();
        game.manager.ShowRewardedVideoForChest();
        game.manager.ShowRewardedVideoForChest();
        game.manager.ShowRewardedVideoForDiamonds();
        Assert.Equal(1, Advertisement.videosShown);
        // The stub answers a playing video one frame later, so Engine.Frame is what delivers the
        // Finished result that adds the 3 chests.
        Engine.Frame();
        Assert.Equal(3, PlayerPrefs.GetInt("Chests"));
        Engine.Run(0.6f);
        Assert.False(game.Shown("offerChestScreen"));

        // A skipped video must grant no diamonds, while a finished one grants 60. The total of 3
        // videos shown counts only requests made while no video was playing.
        Advertisement.videoResult = ShowResult.Skipped;
        game.manager.ShowRewardedVideoForDiamonds();
        Engine.Frame();
        Assert.Equal(0, PlayerPrefs.GetInt("SpecialCurrency"));
        Advertisement.videoResult = ShowResult.Finished;
        game.manager.ShowRewardedVideoForDiamonds();
        Engine.Frame();
        Assert.Equal(60, PlayerPrefs.GetInt("SpecialCurrency"));
        Assert.Equal(3, Advertisement.videosShown);
    }

    /// <summary>
    /// The first Escape must close the open rating prompt without asking to quit, and the next one
    /// opens the exit screen. After a relaunch with no prompt open, the first Escape must not quit
    /// but the second must.
    /// </summary>
    [Fact]
    public void BackClosesTheRatingPromptThenAsksToQuitAndQuits()
    {
        Game game = Play.Returning(("Hiscore", 300));
        game.manager.ResetGame();
        Assert.True(game.Shown("askForRateScreen"));
        game.Do("press Escape");
        Assert.False(game.Shown("askForRateScreen"));
        Assert.False(game.Shown("exitScreen"));

        game.Do("press Escape");
        Assert.True(game.Shown("exitScreen"));
        game.manager.CloseExitScreen();
        Assert.False(game.Shown("exitScreen"));
        game.Do("press Escape");
        game.manager.QuitFromExitScreen();
        Assert.True(game.quit);

        game = Play.Relaunch();
        game.Do("press Escape");
        Assert.False(game.quit);
        game.Do("press Escape");
        Assert.True(game.quit);
    }

    /// <summary>
    /// Moving the map scroll view must move its slider to the same normalized value, and moving the
    /// store map slider must scroll its view, both within three decimals.
    /// </summary>
    [Fact]
    public void MapScrollViewAndSliderFollowEachOther()
    {
        Game game = Play.Returning();
        game.Do("scroll mapScrollRect 0.4");
        Assert.Equal(0.4f, game.Get<Slider>("mapSlider").normalizedValue, 3);
        game.Do("scroll storeMapSlider 0.7");
        Assert.Equal(0.7f, game.Get<ScrollRect>("storeMapScrollRect").verticalNormalizedPosition, 3);
    }
}
