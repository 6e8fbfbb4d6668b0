/*
 * Exercises the game manager's rules through the Play helpers. Each test launches with a seeded
 * save, then calls manager methods or advances engine frames, and checks PlayerPrefs, scene
 * objects or static GameManager fields. Tests that need a live run use Play.Run, which starts the
 * game, runs past its first second and hides the pooled holes. Static GameManager fields such as
 * bonusLayer and currentDeathReason are set inside the tests that depend on them, so no test
 * relies on values left by another.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests
{
    [Fact]
    public void SaveStringsAreSeededPaddedAndNeverLoweredExceptTheSpeedState()
    {
        // The seeded strings are padded with 'a' to a fixed length for each key: "ba" becomes
        // "baaaa" for burnerOwnage, and "ab" keeps its prefix in a string of 55 letters. Keys
        // missing from the save are created entirely of 'a'.
        Game game = Play.Returning(("burnerOwnage", "ba"), ("mapUpgradesCold", "ab"), ("mapUpgradesSpeed", "ad"));
        Assert.Equal("baaaa", PlayerPrefs.GetString("burnerOwnage"));
        Assert.Equal("baaaaaaa", PlayerPrefs.GetString("steelbarOwnage"));
        Assert.Equal(new string('a', 55), PlayerPrefs.GetString("mapUpgradesMines"));
        Assert.Equal("ab" + new string('a', 53), PlayerPrefs.GetString("mapUpgradesCold"));

        // Index 1 of mapUpgradesCold holds 'b', so writing "a" there leaves 'b'. mapUpgradesSpeed
        // holds 'd' at index 1 and does take the lower 'b'.
        game.manager.WriteSaveString(false, "a", 1, "mapUpgradesCold");
        Assert.Equal('b', PlayerPrefs.GetString("mapUpgradesCold")[1]);
        game.manager.WriteSaveString(false, "b", 1, "mapUpgradesSpeed");
        Assert.Equal('b', PlayerPrefs.GetString("mapUpgradesSpeed")[1]);
        // A key outside the known save strings is ignored rather than created.
        game.manager.WriteSaveString(false, "b", 0, "unknownSave");
        Assert.False(PlayerPrefs.HasKey("unknownSave"));

        // Letters map to their offset from 'a', so "f" gives 5.
        Assert.Equal(0, DataManager.instance.IntFromAlphabet("a"));
        Assert.Equal(1, DataManager.instance.IntFromAlphabet("b"));
        Assert.Equal(5, DataManager.instance.IntFromAlphabet("f"));
    }

    [Fact]
    public void MilestoneRewardsAreQueuedOnlyForThresholdsCrossedTheFirstTime()
    {
        // The score is the holder's depth with the sign dropped, so -1600 scores 1600. Against a
        // hiscore of 400, that queues seven rewards. Each identifier is paired by position with
        // its extra info: -1 where there is none, and 1 to 3 for the steelbars.
        Game game = Play.Run(("Hiscore", 400));
        game.manager.hotObjectHolder.transform.position = new Vector2(0, -1600);
        game.manager.EndGame();
        Assert.Equal(new[] { "Chest", "Chest", "Chest", "Steelbar", "Steelbar", "Steelbar", "SpeedBoost" }, game.manager.rewardIdentifierList);
        Assert.Equal(new[] { -1, -1, -1, 1, 2, 3, -1 }, game.manager.rewardExtraInfoList);
        Assert.Equal(1600, PlayerPrefs.GetInt("Hiscore"));

        game.manager.rewardIdentifierList.Clear();
        // A depth of 1700 raises the hiscore but queues nothing, because no threshold is crossed
        // for the first time.
        game.manager.hotObjectHolder.transform.position = new Vector2(0, -1700);
        game.manager.EndGame();
        Assert.Empty(game.manager.rewardIdentifierList);
        Assert.Equal(1700, PlayerPrefs.GetInt("Hiscore"));

        // A shorter run leaves Hiscore unchanged but still records lastScore.
        game.manager.hotObjectHolder.transform.position = new Vector2(0, -900);
        game.manager.EndGame();
        Assert.Equal(1700, PlayerPrefs.GetInt("Hiscore"));
        Assert.Equal(900, game.Get<int>("lastScore"));
    }

    [Fact]
    public void HolesSnapToWholeHundredsAndRecycleAsARing()
    {
        Game game = Play.Returning();
        game.manager.StartGame();
        Engine.Run(1.1f);
        Transform holder = game.manager.collectiblesHolder.transform;
        // Child 17 sits at -100, the first whole hundred, and is the hole checked for ability
        // child 9. Child 18 after it carries HotWater.
        Assert.Equal(new[] { -10f, -15f, -90f, -100f, -105f, -110f }, new[] { 0, 1, 16, 17, 18, 19 }.Select(i => holder.GetChild(i).position.y));
        Assert.True(holder.GetChild(17).GetComponent<HoleScript>().holeAbilityHolder.transform.GetChild(9).gameObject.activeSelf);
        Assert.Equal("HotWater", holder.GetChild(18).GetChild(0).gameObject.tag);

        Transform oldest = holder.GetChild(0);
        // SpawnCollectibles moves the oldest hole, child 0, to the last sibling slot, so children
        // stay oldest-first. It lands just below the former last hole, between -115 and -113.
        game.manager.SpawnCollectibles(false);
        Assert.Equal(oldest, holder.GetChild(19));
        Assert.InRange(oldest.position.y, -115f, -113f);
    }

    [Fact]
    public void ResetHoleFollowsTheTutorialTheMinesUpgradeTheBonusLayerAndTheSpeedUpgrade()
    {
        Game game = Play.Returning(("mapUpgradesMines", "ab"), ("mapUpgradesSpeed", "aae"));
        HoleScript hole = game.manager.collectiblesHolder.transform.GetChild(0).GetComponent<HoleScript>();
        GameObject water = hole.transform.GetChild(0).gameObject;
        // bonusLayer is static, so it is set here rather than taken from an earlier test.
        GameManager.bonusLayer = -1;
        hole.transform.position = new Vector2(0, -50);
        // At y -50 a Cold hole gets RockWater and a Mine request does not get BombWater. At -150
        // the same Mine request does get BombWater.
        hole.ResetHole(0, false, "Cold");
        Assert.Equal("RockWater", water.tag);
        hole.ResetHole(0, false, "Mine");
        Assert.NotEqual("BombWater", water.tag);

        hole.transform.position = new Vector2(0, -150);
        hole.ResetHole(0, false, "Mine");
        Assert.Equal("BombWater", water.tag);
        Assert.Equal(0.8f, hole.circleCol.radius);
        hole.ResetHole(0, true, "Mine");
        Assert.True(hole.holeAbilityHolder.transform.GetChild(12).gameObject.activeSelf);

        // With bonusLayer at 1, the same Mine request gives plain Water and turns on at least one
        // of the listed abilities.
        GameManager.bonusLayer = 1;
        hole.ResetHole(0, false, "Mine");
        Assert.Equal("Water", water.tag);
        Assert.Contains(new[] { 4, 5, 6, 7, 8, 14 }, ability => hole.holeAbilityHolder.transform.GetChild(ability).gameObject.activeSelf);
    }

    [Fact]
    public void CoinsCountUpVisuallyToTheNewTotal()
    {
        // ModifyCurrency saves 350 at once, while the label counts up over frames. The shown
        // values must end at 350, pass through more than five distinct values and never go down.
        Game game = Play.Returning(("Currency", 100));
        game.manager.ModifyCurrency(250);
        Assert.Equal(350, PlayerPrefs.GetInt("Currency"));
        var shown = new List<int>();
        for (int frame = 0; frame < 120; frame++)
        {
            Engine.Frame();
            shown.Add(int.Parse(game.Text("currencyAmountText")));
        }
        Assert.Equal(350, shown.Last());
        Assert.True(shown.Distinct().Count() > 5);
        Assert.Equal(shown.OrderBy(amount => amount), shown);
    }

    [Fact]
    public void MapRowsSkipTheLayerHeadersWhenIndexingLevels()
    {
        // Row indices in upgradeMapListHolder include the layer header rows, so row 11 is the
        // "DEEP ICE" header. Selecting row 14 writes index 13 of mapUpgradesMines, with a price of
        // 130 for layer 1200-1300.
        Game game = Play.Returning(("Currency", 500), ("Hiscore", 1250));
        game.manager.OpenCloseStoreScreen();
        game.manager.StoreTab4();
        Transform rows = game.manager.upgradeMapListHolder.transform;
        Assert.Equal("DEEP ICE", Scene.Path(rows, "11/0/9").GetComponent<Text>().text);
        Assert.True(Scene.Path(rows, "16/0/10").gameObject.activeSelf);

        game.Do("select upgradeMapListHolder/14/0/5/6");
        game.manager.PurchaseMapUpgrade(0);
        Assert.Equal("130", game.Text("purchaseScreenPriceText"));
        Assert.Equal("1200-1300", game.Text("purchaseScreenLayerText"));
        game.manager.ConfirmPurchase();
        Assert.Equal('b', PlayerPrefs.GetString("mapUpgradesMines")[13]);
        Assert.True(Scene.Path(rows, "14/0/5/7").gameObject.activeSelf);
        Assert.False(Scene.Path(rows, "13/0/5/7").gameObject.activeSelf);
    }

    [Fact]
    public void StartGameRefusesABurnerThatIsNotOwned()
    {
        // With burnerOwnage all 'a', StartGame sets neither game flag, and the holder is still at
        // y 0 after 1.5 seconds.
        Game game = Play.Returning(("burnerOwnage", "aaaaa"));
        game.manager.StartGame();
        Assert.False(GameManager.gameOnSecond);
        Engine.Run(1.5f);
        Assert.False(GameManager.gameOn);
        Assert.Equal(0f, game.manager.hotObjectHolder.transform.position.y);
    }

    [Fact]
    public void ALostFlameClosesUpTheRowAndTheNextRunShowsItFull()
    {
        // LoseFlame shifts the remaining row right by 20 over about a second and sets the third
        // flame's State to 1. ResetGame restores the start position and sets State 0 on every
        // flame.
        Game game = Play.Run();
        List<GameObject> flames = game.manager.temperatureFlames;
        float startX = flames[0].transform.localPosition.x;
        game.manager.LoseFlame();
        Engine.Run(1f);
        Assert.Equal(startX + 20, flames[0].transform.localPosition.x, 1);
        Assert.Equal(1, flames[2].GetComponent<Animator>().GetInteger("State"));

        game.manager.ResetGame();
        Assert.Equal(startX, flames[0].transform.localPosition.x);
        Assert.All(flames, flame => Assert.Equal(0, flame.GetComponent<Animator>().GetInteger("State")));
    }

    [Fact]
    public void UnlimitedYellowPotionsAreNotCountedDown()
    {
        // With hasPurchasedUnlimitedWealth set, activating booster 3 leaves its saved count at 1.
        Game game = Play.Returning(("Booster3", 1), ("hasPurchasedUnlimitedWealth", 1));
        game.manager.StartGame();
        game.manager.ClickBooster3();
        Assert.True(GameManager.booster3activated);
        Assert.Equal(1, PlayerPrefs.GetInt("Booster3"));
    }

    [Fact]
    public void AnInterstitialShowsNowAndThenAfterFiveGamesOnlyWithAdsOn()
    {
        // Seeds Unity's random generator with 3, so the interstitial draws repeat on every run. It
        // then ends 40 games 0.3 seconds apart and reads the Advertisement counter.
        int Interstitials(int adsOn)
        {
            Game game = Play.Run(("AdsOn", adsOn));
            Random.InitState(3);
            for (int run = 0; run < 40; run++)
            {
                game.manager.EndGame();
                Engine.Run(0.3f);
            }
            return Advertisement.interstitialsShown;
        }

        Assert.True(Interstitials(1) > 0);
        Assert.Equal(0, Interstitials(0));
    }

    [Fact]
    public void EachDeathReasonIsExplainedOnce()
    {
        Game game = Play.Run();
        // After a Cold death the reason screen is shown and then closed. A second death with the
        // same reason does not show it again.
        GameManager.currentDeathReason = "Cold";
        game.manager.EndGame();
        Engine.Run(0.3f);
        Assert.True(game.Shown("deathReasonScreen"));
        game.manager.CloseDeathReasonScreen();
        Engine.Run(0.6f);

        game.manager.EndGame();
        Engine.Run(0.3f);
        Assert.False(game.Shown("deathReasonScreen"));
    }
}
