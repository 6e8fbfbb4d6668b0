/*
 * Builds the level map list, the booster buttons and the rewarded-video offers for the game
 * manager. UpdateMap walks the rows of the chosen map list and derives each row's level number
 * from its sibling index. It colours, reveals, sizes and fills each row from the saved high score,
 * the last score and per-level save strings, then scrolls the list toward the row of the last game
 * or the current level. UpdateMapNews sets the "new" badges on the same rows, and two small
 * methods copy positions between the map scroll views and their sliders. The booster handlers
 * either use a booster during play or open the store on the matching tab. The reward amounts and
 * the ad grant both grow with the high score, and one shared flag lets only one rewarded video run
 * at a time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public partial class GameManager : MonoBehaviour
{
    /// <summary>
    /// Rebuilds every visible row of the map from saved progress. When updateOnlyUpgrades is true,
    /// only the final scroll is skipped; all row styling still runs.
    /// </summary>
    public void UpdateMap(bool gameEnded, bool updateOnlyUpgrades)
    {
        // Every 100 points of high score opens one level, counting from level 1. For example, a
        // high score of 250 gives 250 / 100 = 2, plus 1 = current level 3.
        int highScore = PlayerPrefs.GetInt("Hiscore");
        int currentLevel = highScore / 100;
        currentLevel++;

        // The level of the last game uses the same scale: a last score of 180 gives level 2.
        int lastLevel = lastScore / 100;
        lastLevel++;

        bool finishedGame = false;

        // The game-over screen forces gameEnded to true. The store screen is checked last, so when
        // it is open the upgrade map list wins over the main list.
        GameObject holder = mapListHolder;

        if (gameOverScreen.activeInHierarchy)
        {
            holder = mapListHolder;
            gameEnded = true;
        }
        if (gameEnded)
        {
            holder = mapListHolder;
        }
        if (storeScreen.activeInHierarchy)
        {
            holder = upgradeMapListHolder;
        }

        // This is the sum of the final heights of every row activated below, row 0 included. It is
        // the denominator of the scroll ratio.
        float totalHeight = 0;

        // This is the sibling index of the row to scroll to. If no row sets it, it stays 0 and the
        // list scrolls to the top.
        int finishedGameLevel = 0;

        // This counts down once per non-header row. A hidden header gives one step back. When the
        // count reaches 0 it restarts at 10, and on a future level that row shows the event marker.
        int specialEventAdder = 6;

        foreach (Transform level in holder.transform)
        {
            // Row 0 is activated and counted in the height, but it gets none of the level styling
            // or upgrade handling below.
            int levelIndex = level.GetSiblingIndex();
            // Only rows up to six past the current level are switched on. With current level 3,
            // that is rows 0 through 9.
            if (levelIndex <= currentLevel + 6)
            {
                level.gameObject.SetActive(true);

                if (levelIndex > 0)
                {
                    specialEventAdder--;

                    int backgroundIndex = levelIndex - 1;
                    if (backgroundIndex < 0)
                    {
                        backgroundIndex = 0;
                    }

                    // The event marker is switched off first on every row, so only the cases below
                    // can turn it back on.
                    level.GetChild(0).GetChild(10).gameObject.SetActive(false);

                    // Every 11th row is a layer header. It is renumbered as row minus row / 11, so
                    // row 11 becomes 10 and row 22 becomes 20. A header therefore shares its
                    // number with the level row just above it.
                    if (levelIndex % 11 == 0)
                    {
                        levelIndex = levelIndex - (levelIndex / 11);

                        level.GetComponent<RectTransform>().sizeDelta = new Vector2(540, 200);

                        level.GetChild(0).GetChild(2).gameObject.SetActive(true);

                        level.GetChild(0).GetComponent<Image>().color = mapWaterColor;
                        level.GetChild(0).GetChild(0).GetComponent<Image>().color = backgroundColors[levelIndex];
                        // The layer name index is the header number over 10, so header row 22
                        // (number 20) asks for layer 2.
                        level.GetChild(0).GetChild(9).GetComponent<Text>().text = Translator.instance.GetLayerName(levelIndex / 10);

                        level.GetChild(0).GetChild(4).GetChild(0).gameObject.SetActive(false);

                        // A header is revealed once the current level has reached its number.
                        // Otherwise it is greyed out and its name becomes "???".
                        if (((PlayerPrefs.GetInt("Hiscore") / 100) + 1) >= levelIndex)
                        {
                            level.GetChild(0).GetChild(8).gameObject.SetActive(true);
                        }
                        else
                        {
                            level.GetChild(0).GetChild(8).gameObject.SetActive(false);
                            level.GetChild(0).GetComponent<Image>().color = hiddenBackgroundColor;
                            level.GetChild(0).GetChild(0).GetComponent<Image>().color = hiddenBackgroundColor;
                            level.GetChild(0).GetChild(9).GetComponent<Text>().text = "???";
                            level.GetChild(0).GetChild(2).gameObject.SetActive(false);

                            // This cancels the decrement made earlier for this row, so a hidden
                            // header does not advance the event countdown.
                            specialEventAdder++;

                            // Header numbers are always multiples of 10, so this holds for every
                            // hidden header. The marker sits lower here, at y 45, than on level
                            // rows.
                            if (levelIndex % 5 == 0)
                            {
                                level.GetChild(0).GetChild(10).gameObject.SetActive(true);
                                level.GetChild(0).GetChild(10).GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 45);
                            }
                        }
                    }
                    else
                    {
                        level.GetChild(0).GetChild(7).gameObject.SetActive(false);

                        // Level rows drop one number for each header above them. Row 12 becomes
                        // level 11 with background index 10, and row 5 becomes level 5 with
                        // background index 4. The outer panel therefore takes the previous level's
                        // colour and the inner panel takes its own.
                        backgroundIndex = backgroundIndex - (levelIndex / 11);

                        levelIndex = levelIndex - (levelIndex / 11);

                        level.GetChild(0).GetChild(9).gameObject.SetActive(false);

                        // This is the same reveal test as for headers: the row's level must not
                        // exceed the current level.
                        if (((PlayerPrefs.GetInt("Hiscore") / 100) + 1) >= levelIndex)
                        {
                            level.GetChild(0).GetComponent<Image>().color = backgroundColors[backgroundIndex];
                            level.GetChild(0).GetChild(0).GetComponent<Image>().color = backgroundColors[levelIndex];
                            // Every tenth level shows the water colour on its inner panel,
                            // matching the header that follows it.
                            if (levelIndex % 10 == 0)
                            {
                                level.GetChild(0).GetChild(0).GetComponent<Image>().color = mapWaterColor;
                            }

                            level.GetChild(0).GetChild(5).gameObject.SetActive(true);
                            level.GetChild(0).GetChild(6).gameObject.SetActive(true);

                            // The save string "mapReaches" holds one character per level and must
                            // be longer than levelIndex. An 'a' shows the reach marker once after
                            // a game, then is rewritten to 'b' so later updates leave the marker
                            // off.
                            if (levelIndex <= (PlayerPrefs.GetInt("Hiscore") / 100) + 1 && gameEnded)
                            {
                                if (PlayerPrefs.GetString("mapReaches")[levelIndex] == 'a')
                                {
                                    level.GetChild(0).GetChild(7).gameObject.SetActive(true);
                                    WriteSaveString(false, "b", levelIndex, "mapReaches");
                                }
                                else
                                {
                                    level.GetChild(0).GetChild(7).gameObject.SetActive(false);
                                }
                            }
                        }
                        else
                        {
                            level.GetChild(0).GetComponent<Image>().color = hiddenBackgroundColor;
                            level.GetChild(0).GetChild(0).GetComponent<Image>().color = hiddenBackgroundColor;
                        }

                        // This test is one level stricter than the reveal test, so the current
                        // level keeps a hidden inner colour. With a high score of 250, level 3
                        // shows outer colour backgroundColors[2] but a hidden inner panel.
                        if (PlayerPrefs.GetInt("Hiscore") / 100 >= levelIndex)
                        {

                        }
                        else
                        {
                            level.GetChild(0).GetChild(0).GetComponent<Image>().color = hiddenBackgroundColor;
                        }

                        // This is the row of the level where the last game ended. It becomes the
                        // scroll target and shows the result panel with the last score.
                        if (levelIndex == lastLevel && gameEnded)
                        {
                            finishedGameLevel = level.GetSiblingIndex();
                            finishedGame = true;

                            level.GetChild(0).GetChild(4).gameObject.SetActive(true);
                            level.GetChild(0).GetChild(2).gameObject.SetActive(false);

                            level.GetChild(0).GetChild(4).GetChild(4).gameObject.SetActive(true);
                            level.GetChild(0).GetChild(4).GetChild(8).GetComponent<Text>().text = lastScore + "";
                            level.GetChild(0).GetChild(4).GetChild(6).gameObject.SetActive(true);
                        }
                        else
                        {
                            level.GetChild(0).GetChild(4).gameObject.SetActive(false);
                        }

                        // The current-level row gets the tall 650 layout with the high score. That
                        // happens unless it is also the last game's level, that game did not reach
                        // the high score, and the store is closed. In that case it uses the
                        // compact 570 layout instead.
                        if (levelIndex == currentLevel)
                        {
                            if (levelIndex != lastLevel || lastScore >= highScore || storeScreen.activeInHierarchy)
                            {
                                //Normaalisti ollaan tässä. Eli ei olla statsissa, ja pitää päivittää map normaaliin tapaan.
                                level.GetChild(0).GetChild(4).gameObject.SetActive(false);

                                level.GetChild(0).GetChild(1).gameObject.SetActive(true);
                                level.GetChild(0).GetChild(1).GetChild(4).GetComponent<Text>().text = highScore + "";
                                level.GetChild(0).GetChild(2).gameObject.SetActive(false);

                                level.GetChild(0).GetChild(5).GetComponent<RectTransform>().localPosition = new Vector2(0, 200);
                                level.GetChild(0).GetChild(6).GetComponent<RectTransform>().localPosition = new Vector2(0, -190);

                                level.GetComponent<RectTransform>().sizeDelta = new Vector2(540, 650);

                                // A last-game row found earlier in the loop keeps priority as the
                                // scroll target over the current-level row.
                                if (!finishedGame)
                                {
                                    finishedGameLevel = level.GetSiblingIndex();
                                }
                            }
                            else
                            {
                                level.GetChild(0).GetChild(4).GetChild(0).gameObject.SetActive(true);
                                level.GetChild(0).GetChild(2).gameObject.SetActive(false);

                                level.GetChild(0).GetChild(4).GetChild(6).gameObject.SetActive(false);

                                level.GetChild(0).GetChild(1).gameObject.SetActive(false);

                                level.GetChild(0).GetChild(5).GetComponent<RectTransform>().localPosition = new Vector2(0, 160);
                                level.GetChild(0).GetChild(6).GetComponent<RectTransform>().localPosition = new Vector2(0, -145);

                                level.GetComponent<RectTransform>().sizeDelta = new Vector2(540, 570);
                            }
                        }
                        else
                        {
                            // Other rows get fixed heights: 460 for passed levels and 300 for
                            // levels not yet reached.
                            level.GetChild(0).GetChild(1).gameObject.SetActive(false);
                            if (levelIndex < currentLevel)
                            {
                                level.GetComponent<RectTransform>().sizeDelta = new Vector2(540, 460);
                            }
                            else
                            {
                                level.GetComponent<RectTransform>().sizeDelta = new Vector2(540, 300);
                            }
                            level.GetChild(0).GetChild(5).GetComponent<RectTransform>().localPosition = new Vector2(0, 110);
                            level.GetChild(0).GetChild(6).GetComponent<RectTransform>().localPosition = new Vector2(0, -90);
                        }

                        // This runs after the size branch above so that it can override it. The
                        // last game's row, when it is not the current level, is enlarged to the
                        // 570 layout.
                        if (levelIndex == lastLevel && gameEnded && finishedGame && levelIndex != currentLevel)
                        {
                            level.GetChild(0).GetChild(5).GetComponent<RectTransform>().localPosition = new Vector2(0, 160);
                            level.GetChild(0).GetChild(6).GetComponent<RectTransform>().localPosition = new Vector2(0, -145);
                            level.GetComponent<RectTransform>().sizeDelta = new Vector2(540, 570);
                        }

                        if (levelIndex > currentLevel)
                        {
                            level.GetChild(0).GetChild(3).gameObject.SetActive(true);
                            level.GetChild(0).GetChild(2).gameObject.SetActive(false);

                            // The countdown starts at 6, so row 6 is the first to reach 0. After
                            // the reset to 10, rows 7 to 16 bring it to 0 again at row 16 (level
                            // 15). If header row 11 is hidden, that header does not count, and the
                            // marker moves to row 17 (level 16). The marker only appears when that
                            // row is beyond the current level.
                            if (specialEventAdder == 0)
                            {
                                specialEventAdder = 10;

                                level.GetChild(0).GetChild(10).gameObject.SetActive(true);
                                level.GetChild(0).GetChild(10).GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 190);
                            }
                        }
                        else
                        {
                            level.GetChild(0).GetChild(3).gameObject.SetActive(false);
                            if (levelIndex != currentLevel)
                            {
                                level.GetChild(0).GetChild(2).gameObject.SetActive(true);
                            }
                        }
                    }

                    // A count that reaches 0 on a passed, current or header row restarts there
                    // without a marker.
                    if (specialEventAdder == 0)
                    {
                        specialEventAdder = 10;
                    }
                }

                // This uses the renumbered level, so a header row reads the same save position as
                // the level row above it.
                if (levelIndex > 0)
                {
                    // Each save string holds one character per level, turned into a state number
                    // by IntFromAlphabet. Each string must be longer than levelIndex.
                    int minesState = DataManager.instance.IntFromAlphabet(PlayerPrefs.GetString("mapUpgradesMines")[levelIndex].ToString());
                    int speedState = DataManager.instance.IntFromAlphabet(PlayerPrefs.GetString("mapUpgradesSpeed")[levelIndex].ToString());
                    int hotState = DataManager.instance.IntFromAlphabet(PlayerPrefs.GetString("mapUpgradesHot")[levelIndex].ToString());
                    int coldState = DataManager.instance.IntFromAlphabet(PlayerPrefs.GetString("mapUpgradesCold")[levelIndex].ToString());
                    // This is 0 for levels 1 through 10, which get black price text; later levels
                    // get white price text.
                    int backgroundColorIndex = levelIndex / 11;

                    //Cold upgrade (upgrade 3)
                    if (highScore >= requirementToUpgrade3)
                    {
                        level.GetChild(0).GetChild(6).GetChild(5).GetChild(0).gameObject.SetActive(true);
                        level.GetChild(0).GetChild(6).GetChild(5).GetChild(1).gameObject.SetActive(false);

                        if (coldState == 0)
                        {
                            level.GetChild(0).GetChild(6).GetChild(7).gameObject.SetActive(false);
                            level.GetChild(0).GetChild(6).GetChild(6).gameObject.SetActive(true);
                            level.GetChild(0).GetChild(6).GetChild(6).GetChild(0).GetComponent<Text>().text = (levelIndex * 50) + "";
                            if (backgroundColorIndex == 0)
                            {
                                level.GetChild(0).GetChild(6).GetChild(6).GetChild(0).GetComponent<Text>().color = Color.black;
                            }
                            else
                            {
                                level.GetChild(0).GetChild(6).GetChild(6).GetChild(0).GetComponent<Text>().color = Color.white;
                            }
                        }
                        else if (coldState == 1) //Bought cold upgrade
                        {
                            level.GetChild(0).GetChild(6).GetChild(7).gameObject.SetActive(true);
                            level.GetChild(0).GetChild(6).GetChild(6).gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        level.GetChild(0).GetChild(6).GetChild(5).GetChild(0).gameObject.SetActive(false);
                        level.GetChild(0).GetChild(6).GetChild(5).GetChild(1).gameObject.SetActive(true);
                        level.GetChild(0).GetChild(6).GetChild(6).gameObject.SetActive(false);
                    }

                    //Hot upgrade (upgrade 4)
                    if (highScore >= requirementToUpgrade4)
                    {
                        level.GetChild(0).GetChild(6).GetChild(2).GetChild(0).gameObject.SetActive(true);
                        level.GetChild(0).GetChild(6).GetChild(2).GetChild(1).gameObject.SetActive(false);

                        if (hotState == 0)
                        {
                            level.GetChild(0).GetChild(6).GetChild(4).gameObject.SetActive(false);
                            level.GetChild(0).GetChild(6).GetChild(3).gameObject.SetActive(true);
                            level.GetChild(0).GetChild(6).GetChild(3).GetChild(0).GetComponent<Text>().text = (levelIndex * 2) + "";
                            if (backgroundColorIndex == 0)
                            {
                                level.GetChild(0).GetChild(6).GetChild(3).GetChild(0).GetComponent<Text>().color = Color.black;
                            }
                            else
                            {
                                level.GetChild(0).GetChild(6).GetChild(3).GetChild(0).GetComponent<Text>().color = Color.white;
                            }
                        }
                        else if (hotState == 1) //Bought hot upgrade
                        {
                            level.GetChild(0).GetChild(6).GetChild(4).gameObject.SetActive(true);
                            level.GetChild(0).GetChild(6).GetChild(3).gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        level.GetChild(0).GetChild(6).GetChild(2).GetChild(0).gameObject.SetActive(false);
                        level.GetChild(0).GetChild(6).GetChild(2).GetChild(1).gameObject.SetActive(true);
                        level.GetChild(0).GetChild(6).GetChild(3).gameObject.SetActive(false);
                    }

                    //No mines upgrade (upgrade 1)
                    if (minesState == 0)
                    {
                        level.GetChild(0).GetChild(5).GetChild(7).gameObject.SetActive(false);
                        level.GetChild(0).GetChild(5).GetChild(6).gameObject.SetActive(true);
                        level.GetChild(0).GetChild(5).GetChild(6).GetChild(0).GetComponent<Text>().text = (levelIndex * 10) + "";
                        if (backgroundColorIndex == 0)
                        {
                            level.GetChild(0).GetChild(5).GetChild(6).GetChild(0).GetComponent<Text>().color = Color.black;
                        }
                        else
                        {
                            level.GetChild(0).GetChild(5).GetChild(6).GetChild(0).GetComponent<Text>().color = Color.white;
                        }
                    }
                    else if (minesState == 1) //Bought no mines upgrade
                    {
                        level.GetChild(0).GetChild(5).GetChild(7).gameObject.SetActive(true);
                        level.GetChild(0).GetChild(5).GetChild(6).gameObject.SetActive(false);
                    }

                    //Speed upgrade (upgrade 2)
                    if (highScore >= requirementToUpgrade2)
                    {
                        level.GetChild(0).GetChild(5).GetChild(2).GetChild(5).gameObject.SetActive(false);

                        if (speedState == 0)
                        {
                            level.GetChild(0).GetChild(5).GetChild(3).gameObject.SetActive(true);
                            level.GetChild(0).GetChild(5).GetChild(4).gameObject.SetActive(false);
                            level.GetChild(0).GetChild(5).GetChild(5).gameObject.SetActive(true);
                            level.GetChild(0).GetChild(5).GetChild(3).GetChild(0).GetComponent<Text>().text = levelIndex + "";
                            if (backgroundColorIndex == 0)
                            {
                                level.GetChild(0).GetChild(5).GetChild(3).GetChild(0).GetComponent<Text>().color = Color.black;
                            }
                            else
                            {
                                level.GetChild(0).GetChild(5).GetChild(3).GetChild(0).GetComponent<Text>().color = Color.white;
                            }
                        }
                        else if (speedState > 0) //Bought speed upgrade
                        {
                            level.GetChild(0).GetChild(5).GetChild(4).gameObject.SetActive(true);
                            level.GetChild(0).GetChild(5).GetChild(3).gameObject.SetActive(false);
                        }
                        // The state picks which child of the speed indicator shows. States 1 to 5
                        // each show only child state − 1, so state 3 shows child 2 alone. State 0
                        // shows child 1 and leaves children 3 and 4 as they were.
                        if (speedState == 0)
                        {
                            level.GetChild(0).GetChild(5).GetChild(2).GetChild(0).gameObject.SetActive(false);
                            level.GetChild(0).GetChild(5).GetChild(2).GetChild(1).gameObject.SetActive(true);
                            level.GetChild(0).GetChild(5).GetChild(2).GetChild(2).gameObject.SetActive(false);
                        }
                        if (speedState == 1)
                        {
                            level.GetChild(0).GetChild(5).GetChild(2).GetChild(0).gameObject.SetActive(true);
                            level.GetChild(0).GetChild(5).GetChild(2).GetChild(1).gameObject.SetActive(false);
                            level.GetChild(0).GetChild(5).GetChild(2).GetChild(2).gameObject.SetActive(false);
                            level.GetChild(0).GetChild(5).GetChild(2).GetChild(3).gameObject.SetActive(false);
                            level.GetChild(0).GetChild(5).GetChild(2).GetChild(4).gameObject.SetActive(false);
                        }
                        if (speedState == 2)
                        {
                            level.GetChild(0).GetChild(5).GetChild(2).GetChild(0).gameObject.SetActive(false);
                            level.GetChild(0).GetChild(5).GetChild(2).GetChild(1).gameObject.SetActive(true);
                            level.GetChild(0).GetChild(5).GetChild(2).GetChild(2).gameObject.SetActive(false);
                            level.GetChild(0).GetChild(5).GetChild(2).GetChild(3).gameObject.SetActive(false);
                            level.GetChild(0).GetChild(5).GetChild(2).GetChild(4).gameObject.SetActive(false);
                        }
                        if (speedState == 3)
                        {
                            level.GetChild(0).GetChild(5).GetChild(2).GetChild(0).gameObject.SetActive(false);
                            level.GetChild(0).GetChild(5).GetChild(2).GetChild(1).gameObject.SetActive(false);
                            level.GetChild(0).GetChild(5).GetChild(2).GetChild(2).gameObject.SetActive(true);
                            level.GetChild(0).GetChild(5).GetChild(2).GetChild(3).gameObject.SetActive(false);
                            level.GetChild(0).GetChild(5).GetChild(2).GetChild(4).gameObject.SetActive(false);
                        }
                        if (speedState == 4)
                        {
                            level.GetChild(0).GetChild(5).GetChild(2).GetChild(0).gameObject.SetActive(false);
                            level.GetChild(0).GetChild(5).GetChild(2).GetChild(1).gameObject.SetActive(false);
                            level.GetChild(0).GetChild(5).GetChild(2).GetChild(2).gameObject.SetActive(false);
                            level.GetChild(0).GetChild(5).GetChild(2).GetChild(3).gameObject.SetActive(true);
                            level.GetChild(0).GetChild(5).GetChild(2).GetChild(4).gameObject.SetActive(false);
                        }
                        if (speedState == 5)
                        {
                            level.GetChild(0).GetChild(5).GetChild(2).GetChild(0).gameObject.SetActive(false);
                            level.GetChild(0).GetChild(5).GetChild(2).GetChild(1).gameObject.SetActive(false);
                            level.GetChild(0).GetChild(5).GetChild(2).GetChild(2).gameObject.SetActive(false);
                            level.GetChild(0).GetChild(5).GetChild(2).GetChild(3).gameObject.SetActive(false);
                            level.GetChild(0).GetChild(5).GetChild(2).GetChild(4).gameObject.SetActive(true);
                        }
                    }
                    else
                    {
                        // While speed is locked, all five indicator children and the price are
                        // hidden, and child 5 of the indicator is shown.
                        level.GetChild(0).GetChild(5).GetChild(3).gameObject.SetActive(false);
                        level.GetChild(0).GetChild(5).GetChild(2).GetChild(0).gameObject.SetActive(false);
                        level.GetChild(0).GetChild(5).GetChild(2).GetChild(1).gameObject.SetActive(false);
                        level.GetChild(0).GetChild(5).GetChild(2).GetChild(2).gameObject.SetActive(false);
                        level.GetChild(0).GetChild(5).GetChild(2).GetChild(3).gameObject.SetActive(false);
                        level.GetChild(0).GetChild(5).GetChild(2).GetChild(4).gameObject.SetActive(false);
                        level.GetChild(0).GetChild(5).GetChild(2).GetChild(5).gameObject.SetActive(true);
                    }
                }
                // The height is read after every size change above, so the scroll ratio uses the
                // final layout.
                totalHeight += level.GetComponent<RectTransform>().sizeDelta.y;
            }
        }

        // A second pass is needed because the ratio needs the finished total height from the first
        // loop.
        float smallerValue = 0;
        foreach (Transform level in holder.transform)
        {
            if (level.gameObject.activeSelf)
            {
                // This adds up the heights of the active rows above the target row, which is the
                // distance from the list top to that row.
                if (level.GetSiblingIndex() < finishedGameLevel)
                {
                    smallerValue += level.GetComponent<RectTransform>().sizeDelta.y;
                }
            }
        }

        if (!updateOnlyUpgrades)
        {
            // The ratio is set at once, then the coroutine replaces it with 1 minus the ratio
            // after the delay. With a total of 5000 and 1000 above the target, the list goes to
            // 0.2 and then to 0.8.
            mapScrollRect.verticalNormalizedPosition = smallerValue / totalHeight;
            float scrollPosition = 1 - (smallerValue / totalHeight);
            StartCoroutine(ScrollMapAfterDelay(scrollPosition));
        }
    }

    /// <summary>
    /// Sets the four "new" badges on every map row from the shared flags. It picks its list the
    /// same way UpdateMap does, so the store list is used while the store is open.
    /// </summary>
    public void UpdateMapNews()
    {
        GameObject holder = mapListHolder;

        if (gameOverScreen.activeInHierarchy)
        {
            holder = mapListHolder;
        }
        if (storeScreen.activeInHierarchy)
        {
            holder = upgradeMapListHolder;
        }

        foreach (Transform level in holder.transform)
        {
            // Row 0 is skipped. Rows that are currently inactive are still updated.
            if (level.GetSiblingIndex() > 0)
            {
                //No mines is new
                if (removeMinesIsNew)
                {
                    level.GetChild(0).GetChild(5).GetChild(5).GetChild(2).gameObject.SetActive(true);
                }
                else
                {
                    level.GetChild(0).GetChild(5).GetChild(5).GetChild(2).gameObject.SetActive(false);
                }

                //Speed is new
                if (speedIsNew)
                {
                    level.GetChild(0).GetChild(5).GetChild(2).GetChild(6).gameObject.SetActive(true);
                }
                else
                {
                    level.GetChild(0).GetChild(5).GetChild(2).GetChild(6).gameObject.SetActive(false);
                }

                //Cold upgrade is new
                if (coldUpgradeIsNew)
                {
                    level.GetChild(0).GetChild(6).GetChild(5).GetChild(2).gameObject.SetActive(true);
                }
                else
                {
                    level.GetChild(0).GetChild(6).GetChild(5).GetChild(2).gameObject.SetActive(false);
                }

                //Hot upgrade is new
                if (hotUpgradeIsNew)
                {
                    level.GetChild(0).GetChild(6).GetChild(2).GetChild(2).gameObject.SetActive(true);
                }
                else
                {
                    level.GetChild(0).GetChild(6).GetChild(2).GetChild(2).gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// WaitForSeconds counts scaled time, so the final scroll waits 0.33 seconds of game time.
    /// </summary>
    IEnumerator ScrollMapAfterDelay(float scrollPosition)
    {
        yield return new WaitForSeconds(0.33f);
        mapScrollRect.verticalNormalizedPosition = scrollPosition;
    }

    public void UpdateSliders()
    {
        // The slider values are copied from the scroll views; UpdateScrollrect does the reverse.
        // Both methods update the main map pair and the store map pair together.
        mapSlider.normalizedValue = mapScrollRect.verticalNormalizedPosition;
        storeMapSlider.normalizedValue = storeMapScrollRect.verticalNormalizedPosition;
    }

    public void UpdateScrollrect()
    {
        mapScrollRect.verticalNormalizedPosition = mapSlider.normalizedValue;
        storeMapScrollRect.verticalNormalizedPosition = storeMapSlider.normalizedValue;
    }


    /// <summary>
    /// Does nothing while the reward screen is open. During play, a vision is used when one is
    /// owned or unlimited visions are on. Outside play, the store opens on Tab1.
    /// </summary>
    public void ClickBooster1()
    {
        if (!rewardScreen.activeInHierarchy)
        {
            if (booster1amount > 0 || unlimitedVisionsActivated)
            {
                if (gameOnSecond)
                {
                    UseVision();
                    return;
                }
            }

            // This branch is reached outside play. During play with no visions, the click does
            // nothing.
            if (!gameOnSecond)
            {
                selectedStoreTab = "Tab1";
                OpenCloseStoreScreen();
            }
        }
    }

    public void ClickBooster2()
    {
        if (!rewardScreen.activeInHierarchy)
        {
            if (booster2amount > 0 || unlimitedShieldsActivated)
            {
                if (gameOnSecond)
                {
                    // Records that the shield was used once and hides its hint before the shield
                    // is spent.
                    PlayerPrefs.SetInt("HasUsedBooster2", 1);
                    booster2HintHolder.SetActive(false);
                    UseShield();
                    return;
                }
            }

            if (!gameOnSecond)
            {
                selectedStoreTab = "Tab2";
                OpenCloseStoreScreen();
            }
        }
    }

    /// <summary>
    /// Works like the other booster buttons, using wealth and opening the store on Tab3.
    /// </summary>
    public void ClickBooster3()
    {
        if (!rewardScreen.activeInHierarchy)
        {
            if (booster3amount > 0 || unlimitedWealthsActivated)
            {
                if (gameOnSecond)
                {
                    UseWealth();
                    return;
                }
            }

            if (!gameOnSecond)
            {
                selectedStoreTab = "Tab3";
                OpenCloseStoreScreen();
            }
        }
    }

    public void InsertBombHole()
    {
        // Shows the bomb hole at the world position of the hot object holder.
        bombHole.SetActive(true);
        bombHole.transform.position = hotObjectHolder.transform.position;
    }

    public void UpdateAdRewardTexts()
    {
        // Rewards grow by one step per 1000 points of high score: 20 diamonds and 1 chest per
        // step. A high score of 2500 gives 60 diamonds and 3 chests.
        int highScore = PlayerPrefs.GetInt("Hiscore");
        int level = highScore / 1000;

        foreach (Text text in diamondRewardAmountTexts)
        {
            text.text = (20 * (level + 1)) + "";
        }

        foreach (Text text in chestRewardAmountTexts)
        {
            text.text = (level + 1) + "";
        }
    }

    /// <summary>
    /// The flag blocks a second rewarded video until a result handler clears it. This avoids double
    /// requests and double grants.
    /// </summary>
    public void ShowRewardedVideoForDiamonds()
    {
        if (!adCheatPreventerActive)
        {
            adCheatPreventerActive = true;

            ShowOptions options = new ShowOptions();
            options.resultCallback = HandleShowResultForDiamonds;
            Advertisement.Show("rewardedVideo", options);
        }
    }

    void HandleShowResultForDiamonds(ShowResult result)
    {
        // Only a finished video pays out. Skipped and failed results just close the offer.
        if (result == ShowResult.Finished)
        {
            Debug.Log("Video completed - Offer a reward to the player");

            int highScore = PlayerPrefs.GetInt("Hiscore");
            int level = highScore / 1000;

            // The grant is recomputed from the saved high score when the video ends, so it matches
            // the amount shown by UpdateAdRewardTexts.
            ModifySpecialCurrency(20 * (level + 1));

            // The flag is cleared in every branch. Otherwise every later call to the show methods
            // would be ignored.
            adCheatPreventerActive = false;
            CloseOfferDiamonds();
        }
        else if (result == ShowResult.Skipped)
        {
            Debug.LogWarning("Video was skipped - Do NOT reward the player");

            adCheatPreventerActive = false;
            CloseOfferDiamonds();
        }
        else if (result == ShowResult.Failed)
        {
            Debug.LogError("Video failed to show");

            adCheatPreventerActive = false;
            CloseOfferDiamonds();
        }
    }

    /// <summary>
    /// Uses the same guard flag and placement as the diamond offer, so only one rewarded video can
    /// run at a time. Its result goes to HandleShowResultForChest.
    /// </summary>
    public void ShowRewardedVideoForChest()
    {
        if (!adCheatPreventerActive)
        {
            adCheatPreventerActive = true;

            ShowOptions options = new ShowOptions();
            options.resultCallback = HandleShowResultForChest;
            Advertisement.Show("rewardedVideo", options);
        }
    }
}
