/*
 * Sets up and resolves one hole that a falling hot object passes. ResetHole rolls what the hole
 * holds from the hole's depth, four saved per-layer upgrade strings, tutorial overrides and
 * GameManager flags. It stores the result in chosenAbility, shows the matching child of
 * holeAbilityHolder, and sizes the sprites and colliders. It also tells the sibling
 * HoleTriggerScript whether leaving the hole without entering it should cost a flame. EnterHole
 * runs when the object drops in and applies the effect of the stored chosenAbility: heat loss, a
 * bomb hit or shield use, currency, a milestone chest or flag, or a speed change. ResetHole must
 * run first so that chosenAbility and the trigger flag match the visible hole.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;

public class HoleScript : MonoBehaviour {

    public GameObject holeAbilityHolder;
    public SpriteRenderer waterSprite;
    public SpriteRenderer blackCircleSprite;
    /// <summary>
    /// Defaults restored by every ResetHole; the diamond pair replaces the hot-water sprite and
    /// particle colours only when ability 14 is rolled.
    /// </summary>
    public Color waterColor;
    public Color hotWaterColor;
    public Color diamondWaterColor;
    public Color hotWaterParticleColor;
    public Color diamondWaterParticleColor;

    public Animator hotWaterAnim;

    public SpriteRenderer hotWaterSpriteRenderer;

    public Animator coldWaterAnim;

    public Animator errorFlashAnimator;

    public Animator speedUpAnimator;
    public Animator slowDownAnimator;

    public Animator superSpeedUpAnimator;
    public Animator superSlowDownAnimator;

    public ParticleSystem hotWaterParticles;

    public ParticleSystem diamondWaterParticles;

    public ParticleSystem coinParticles;
    public ParticleSystem oneCoinParticles;

    public ParticleSystem oneDiamondParticles;

    /// <summary>
    /// Copy of the layer's minesState taken in ResetHole; on a milestone flag EnterHole plays red
    /// particles for 0, green for 1, and none for any other value.
    /// </summary>
    int flagColor;
    public ParticleSystem flagParticlesGreen;
    public ParticleSystem flagParticlesRed;

    public ParticleSystem chestParticles;

    public ParticleSystem coldWaterParticles;

    public ParticleSystem bombParticles1, bombParticles2, bombParticles3;

    public SpriteRenderer bombRenderer;
    public SpriteRenderer flagRenderer;
    public SpriteRenderer milestoneChestRenderer;
    public SpriteRenderer diamondSr1;

    /// <summary>
    /// One renderer per coin tier (1, 5, 10, 20 and 50 coins, abilities 4 to 8); EnterHole hides
    /// the collected one and ResetHole re-enables all of them.
    /// </summary>
    public SpriteRenderer coinSr,coinSr5, coinSr10, coinSr20, coinSr50;

    /// <summary>
    /// Black circle sprites for the Big, Normal and Small hole sizes picked at the end of
    /// ResetHole.
    /// </summary>
    public Sprite circle225x225;
    public Sprite circle200x200;
    public Sprite circle150x150;

    /// <summary>
    /// Code for what the hole holds, also used as the child index in holeAbilityHolder: 0 and 1 hot
    /// water (handled alike), 2 cold, 3 bomb, 4 to 8 coin tiers, 9 milestone, 10 to 13 slow or
    /// speed changes, 14 diamond.
    /// </summary>
    int chosenAbility;

    /// <summary>
    /// Holds the HoleTriggerScript whose flag decides whether the hot object leaving this hole
    /// without entering it costs a flame.
    /// </summary>
    public GameObject enterTriggerHolder;

    /// <summary>
    /// The radius sets the hole's size; triggerBox's height is reset to twice this radius at the
    /// end of ResetHole.
    /// </summary>
    public CircleCollider2D circleCol;
    public BoxCollider2D triggerBox;

    /// <summary>
    /// The ifs are independent, but chosenAbility holds a single value, so only one branch runs per
    /// call.
    /// </summary>
    public void EnterHole()
    {
        if(chosenAbility == 0)
        {
            // Hot water switches the hot-water animator state and stops new particles from being
            // emitted.
            hotWaterAnim.SetInteger("State", 1);
            hotWaterParticles.enableEmission = false;
        }
        if (chosenAbility == 1)
        {
            hotWaterAnim.SetInteger("State", 1);
            hotWaterParticles.enableEmission = false;
        }
        if(chosenAbility == 2)
        {
            // Cold water always costs a flame through LoseFlame. heatFloat itself drops only after
            // the tutorial; during the tutorial TutorialHitCold is called instead.
            SoundManager.instance.FailFunction();
            SoundManager.instance.ColdWaterSplashSound();
            errorFlashAnimator.SetInteger("State", 1);
            GameManager.instance.LoseFlame();
            if (!GameManager.hasCompletedTutorial)
            {
                GameManager.instance.TutorialHitCold();
            }
            else
            {
                GameManager.heatFloat--;
            }
            coldWaterParticles.Play();
            coldWaterAnim.SetInteger("State", 1);
            // Reaching zero heat here records Cold as the death reason and shakes the camera.
            if(GameManager.heatFloat == 0)
            {
                GameManager.currentDeathReason = "Cold";
                GameManager.instance.cameraShake.SetTrigger("Shake");
            }

        }
        if (chosenAbility == 3)
        {
            // Without a shield, a mine after the tutorial sets heat straight to 0 and records Mine
            // as the death reason. During the tutorial TutorialHitMine is called instead, so the
            // shake below depends on the value of heatFloat after that call.
            if(GameManager.bombShieldAmount == 0)
            {
                SoundManager.instance.FailFunction();
                SoundManager.instance.ExplosionSound();
                bombRenderer.enabled = false;
                StartCoroutine(BombParticlesOrder());
                hotWaterParticles.enableEmission = false;
                if (GameManager.hasCompletedTutorial)
                {
                    GameManager.instance.InsertBombHole();
                    GameManager.heatFloat = 0;
                    GameManager.currentDeathReason = "Mine";
                }
                else
                {
                    GameManager.instance.TutorialHitMine();
                }
                if (GameManager.heatFloat == 0)
                {

                    GameManager.instance.cameraShake.SetTrigger("Shake");
                }
            }
            else
            {
                // With a shield, one shield is used up and heat is untouched; the explosion
                // visuals, InsertBombHole and the camera shake still run.
                GameManager.instance.LoseShield();
                SoundManager.instance.ExplosionSound();
                bombRenderer.enabled = false;
                StartCoroutine(BombParticlesOrder());
                hotWaterParticles.enableEmission = false;
                GameManager.instance.InsertBombHole();
                GameManager.bombShieldAmount--;
                GameManager.instance.cameraShake.SetTrigger("Shake");
            }
            
        }
        // Coin tiers add 1, 5, 10, 20 or 50 coins, doubled when doubleCoinsActivated is set; for
        // example, a 20-coin hole (7) with doubling adds 40.
        if (chosenAbility == 4)
        {
            oneCoinParticles.Play();
            coinSr.enabled = false;
            SoundManager.instance.CoinSound();
            if (GameManager.doubleCoinsActivated)
            {
                GameManager.instance.ModifyCurrency(2);
            }
            else
            {
                GameManager.instance.ModifyCurrency(1);
            }
            hotWaterAnim.SetInteger("State", 1);
            hotWaterParticles.enableEmission = false;
            
        }

        if (chosenAbility == 5)
        {
            coinParticles.Play();
            coinSr5.enabled = false;
            SoundManager.instance.CoinSound();
            if (GameManager.doubleCoinsActivated)
            {
                GameManager.instance.ModifyCurrency(10);
            }
            else
            {
                GameManager.instance.ModifyCurrency(5);
            }
            hotWaterAnim.SetInteger("State", 1);
            hotWaterParticles.enableEmission = false;
        }

        if (chosenAbility == 6)
        {
            coinParticles.Play();
            coinSr10.enabled = false;
            SoundManager.instance.CoinSound();
            if (GameManager.doubleCoinsActivated)
            {
                GameManager.instance.ModifyCurrency(20);
            }
            else
            {
                GameManager.instance.ModifyCurrency(10);
            }
            hotWaterAnim.SetInteger("State", 1);
            hotWaterParticles.enableEmission = false;
        }

        if (chosenAbility == 7)
        {
            coinParticles.Play();
            coinSr20.enabled = false;
            if (GameManager.doubleCoinsActivated)
            {
                GameManager.instance.ModifyCurrency(40);
            }
            else
            {
                GameManager.instance.ModifyCurrency(20);
            }
            SoundManager.instance.CoinSound();
            hotWaterAnim.SetInteger("State", 1);
            hotWaterParticles.enableEmission = false;
        }

        if (chosenAbility == 8)
        {
            coinParticles.Play();
            coinSr50.enabled = false;
            if (GameManager.doubleCoinsActivated)
            {
                GameManager.instance.ModifyCurrency(100);
            }
            else
            {
                GameManager.instance.ModifyCurrency(50);
            }
            SoundManager.instance.CoinSound();
            hotWaterAnim.SetInteger("State", 1);
            hotWaterParticles.enableEmission = false;
        }

        // Milestone hole: the chest is smashed if ResetHole activated it; otherwise the flag's
        // particles are chosen by flagColor.
        if(chosenAbility == 9)
        {
            hotWaterAnim.SetInteger("State", 1);
            hotWaterParticles.enableEmission = false;
            if(milestoneChestRenderer.gameObject.activeInHierarchy)
            {
                milestoneChestRenderer.enabled = false;
                chestParticles.Play();
                SoundManager.instance.BoxSmashFunction();
            }
            else
            {
                if (flagColor == 0)
                {
                    flagParticlesRed.Play();
                }
                if (flagColor == 1)
                {
                    flagParticlesGreen.Play();
                }
                flagRenderer.enabled = false;
            }

        }

        // Abilities 10 to 13 set GameManager.slowDownFloat or speedUpFloat (0.25, 0.25, 0.35 and
        // 0.5 in order) and play their own animator; they leave heat and currency alone.
        if(chosenAbility == 10)
        {
            GameManager.instance.cameraShake.SetTrigger("Shake");
            GameManager.slowDownFloat = 0.25f;
            SoundManager.instance.SlowDownFunction();
            slowDownAnimator.SetInteger("State",1);
        }

        if (chosenAbility == 11)
        {
            GameManager.instance.cameraShake.SetTrigger("Shake");
            GameManager.speedUpFloat = 0.25f;
            SoundManager.instance.SpeedUpFunction();
            speedUpAnimator.SetInteger("State", 1);
        }

        if (chosenAbility == 12)
        {
            GameManager.instance.cameraShake.SetTrigger("Shake");
            GameManager.slowDownFloat = 0.35f;
            SoundManager.instance.SlowDownFunction();
            superSlowDownAnimator.SetInteger("State", 1);
        }

        if (chosenAbility == 13)
        {
            SoundManager.instance.ExplosionSound();
            GameManager.instance.cameraShake.SetTrigger("Shake");
            GameManager.speedUpFloat = 0.5f;
            SoundManager.instance.SpeedUpFunction();
            superSpeedUpAnimator.SetInteger("State", 1);
        }

        // The diamond adds one special currency and, unlike coins, is not doubled by
        // doubleCoinsActivated.
        if (chosenAbility == 14)
        {
            oneDiamondParticles.Play();
            diamondSr1.enabled = false;
            SoundManager.instance.CoinSound();
            GameManager.instance.ModifySpecialCurrency(1);
            hotWaterAnim.SetInteger("State", 1);
            hotWaterParticles.enableEmission = false;

        }


        #region HoleSetting
        // Marks the hole as entered so that HoleTriggerScript skips the missed-hole penalty when
        // the hot object exits.
        enterTriggerHolder.GetComponent<HoleTriggerScript>().ChangeBoolean(true);
        #endregion
    }

    /// <summary>
    /// Starts the three bomb particle systems 0.01 seconds apart instead of in the same frame.
    /// </summary>
    IEnumerator BombParticlesOrder()
    {
        bombParticles1.Play();
        yield return new WaitForSeconds(0.01f);
        bombParticles2.Play();
        yield return new WaitForSeconds(0.01f);
        bombParticles3.Play();
    }

    /// <summary>
    /// Rerolls and redraws the hole for reuse. A milestone above 0 forces a milestone hole.
    /// overrideTutorial values Hot, Cold, Mine and Coins pin the roll; any other string leaves it
    /// random. firstHoleOfLayer then replaces the result, milestone included, whenever the layer's
    /// speedState is 0 to 5.
    /// </summary>
    public void ResetHole(int milestone, bool firstHoleOfLayer, string overrideTutorial)
    {

        
        // Clears what the previous use left behind: the error flash, the tag on child 0, every
        // ability child, colours, renderers and emission all return to plain-water defaults before
        // the roll.
        errorFlashAnimator.SetInteger("State", 0);
        string holeSize = "Normal";
        transform.GetChild(0).gameObject.tag = "Water";
        foreach (Transform child in holeAbilityHolder.transform)
        {
            child.gameObject.SetActive(false);
        }
        // This roll is always replaced, because every branch below assigns chosenAbility.
        int rand1 = UnityEngine.Random.Range(0, 7);
        chosenAbility = rand1;
        hotWaterSpriteRenderer.color = hotWaterColor;
        hotWaterParticles.startColor = hotWaterParticleColor;
        
        
        waterSprite.color = waterColor;
        coinSr.enabled = true;
        coinSr5.enabled = true;
        coinSr10.enabled = true;
        coinSr20.enabled = true;
        coinSr50.enabled = true;
        diamondSr1.enabled = true;
        flagRenderer.enabled = true;
        bombRenderer.enabled = true;
        milestoneChestRenderer.gameObject.SetActive(false);
        milestoneChestRenderer.enabled = false;
        blackCircleSprite.enabled = true;
        waterSprite.enabled = true;
        // Child 0 carries the hot-water visuals and stays on with emission for most outcomes;
        // cold, bomb and speed holes switch it off again.
        holeAbilityHolder.transform.GetChild(0).gameObject.SetActive(true);
        hotWaterParticles.enableEmission = true;
        #region Chances
        // Depth layer from the y position: the float is cast to int before the integer division
        // and then made positive. For example, y = -1234.5 gives -1234 / 100 = -12, so yValue is
        // 12 and rand1 is drawn from 0 to 108.
        int yValue = Mathf.Abs((int)transform.position.y/100);
        rand1 = UnityEngine.Random.Range(0, 85 + yValue * 2);
        int minesState = 0;
        int speedState = 0;
        int coldProtection = 0;
        int hotResistance = 0;
        // Each upgrade state is one character per layer in a saved string, read at index yValue +
        // 1, so each string needs at least yValue + 2 characters. From layer 49 on, all four stay
        // 0: bombs can appear, the first hole is hot water, and sizes stay Normal.
        if (yValue < 49)
        {
            minesState = DataManager.instance.IntFromAlphabet(PlayerPrefs.GetString("mapUpgradesMines")[yValue+1].ToString());
            speedState = DataManager.instance.IntFromAlphabet(PlayerPrefs.GetString("mapUpgradesSpeed")[yValue + 1].ToString());
            coldProtection = DataManager.instance.IntFromAlphabet(PlayerPrefs.GetString("mapUpgradesCold")[yValue + 1].ToString());
            hotResistance = DataManager.instance.IntFromAlphabet(PlayerPrefs.GetString("mapUpgradesHot")[yValue + 1].ToString());
        }
        flagColor = minesState;
        // The tutorial overrides place rand1 inside one range below: 0 gives hot water, 50 cold,
        // 65 coins, and 75 a bomb when minesState is 0. The milestone, the bonus layer and
        // firstHoleOfLayer still take precedence.
        if(overrideTutorial == "Hot")
        {
            rand1 = 0;
        }
        if (overrideTutorial == "Cold")
        {
            rand1 = 50;
        }
        if (overrideTutorial == "Mine")
        {
            rand1 = 75;
        }
        if (overrideTutorial == "Coins")
        {
            rand1 = 65;
        }
        #endregion
        if(milestone > 0)
        {
            chosenAbility = 9;
            if (minesState == 0)
            {
                flagRenderer.sprite = GameManager.instance.redFlag;
            }
            else if(minesState == 1)
            {
                flagRenderer.sprite = GameManager.instance.greenFlag;
            }

            // A chest replaces the flag on every fifth layer not yet reached by the Hiscore. For
            // example, yValue 10 with a Hiscore of 900 shows the chest, while a Hiscore of 1000 or
            // more shows the flag.
            if (yValue % 5 == 0 && PlayerPrefs.GetInt("Hiscore") < yValue*100)
            {
                flagRenderer.enabled = false;
                milestoneChestRenderer.gameObject.SetActive(true);
                milestoneChestRenderer.enabled = true;
            }
            if (hotResistance == 1)
            {
                holeSize = "Big";
            }
            else
            {
                holeSize = "Normal";
            }
        }
        else if (yValue != GameManager.bonusLayer)
        {
            #region Chances
            // rand1 splits as 0–40 hot water, 41–60 cold, 61–73 coins, and 74 up the mine range.
            // The upper bound grows by 2 per layer, so deeper layers land in the mine range more
            // often.
            if (rand1 >= 0 && rand1 <= 40)
            {
                chosenAbility = 1;
                transform.GetChild(0).gameObject.tag = "HotWater";
                if (hotResistance == 1)
                {
                    holeSize = "Big";
                }
                else
                {
                    holeSize = "Normal";
                }
            }
            else if (rand1 >= 41 && rand1 <= 60)
            {
                // Cold holes hide the hot-water child and its particles; a coldProtection of 1
                // shrinks them to Small.
                chosenAbility = 2;
                transform.GetChild(0).gameObject.tag = "RockWater";
                holeAbilityHolder.transform.GetChild(0).gameObject.SetActive(false);
                hotWaterParticles.enableEmission = false;

                if (coldProtection == 1)
                {
                    holeSize = "Small";
                }
                else
                {
                    holeSize = "Normal";
                }
            }
            else if (rand1 >= 61 && rand1 <= 73)
            {
                // Coin tier roll: 0 to 100 plus the layer number, so deeper holes favour bigger
                // tiers. Cut-offs 55, 85, 90, 94 and 97 give tiers 4 to 8, and anything above 97
                // gives a diamond (14); at yValue 20, any raw roll of 78 or more is a diamond.
                // Before the tutorial is done the roll is fixed at 60, the 5-coin tier.
                int rand2 = UnityEngine.Random.Range(0, 101);
                rand2 += Mathf.Abs(yValue);
                if (!GameManager.hasCompletedTutorial)
                {
                    rand2 = 60;
                }
                if (rand2 <= 55)
                {
                    chosenAbility = 4;
                }
                else if (rand2 <= 85)
                {
                    chosenAbility = 5;
                }
                else if (rand2 <= 90)
                {
                    chosenAbility = 6;
                }
                else if (rand2 <= 94)
                {
                    chosenAbility = 7;
                }
                else if (rand2 <= 97)
                {
                    chosenAbility = 8;
                }
                else
                {
                    chosenAbility = 14;
                }
                if (hotResistance == 1)
                {
                    holeSize = "Big";
                }
                else
                {
                    holeSize = "Normal";
                }
            }
            else if (rand1 >= 74)
            {
                // minesState 0 places a bomb with a smaller 0.8 radius and no water visuals. Any
                // other state rerolls rand1 over 0 to 74, split into hot (0–40), cold (41–50) and
                // coins (51–74), so a nonzero minesState keeps bombs off the layer.
                if(minesState == 0)
                {
                    circleCol.radius = 0.8f;
                    chosenAbility = 3;
                    blackCircleSprite.enabled = false;
                    waterSprite.enabled = false;
                    hotWaterParticles.enableEmission = false;
                    holeAbilityHolder.transform.GetChild(0).gameObject.SetActive(false);
                    transform.GetChild(0).gameObject.tag = "BombWater";
                    holeSize = "Normal";
                }
                else
                {
                    rand1 = UnityEngine.Random.Range(0, 75);
                    if (rand1 >= 0 && rand1 <= 40)
                    {
                        chosenAbility = 1;
                        transform.GetChild(0).gameObject.tag = "HotWater";
                        if (hotResistance == 1)
                        {
                            holeSize = "Big";
                        }
                        else
                        {
                            holeSize = "Normal";
                        }
                    }
                    else if (rand1 >= 41 && rand1 <= 50)
                    {
                        chosenAbility = 2;
                        transform.GetChild(0).gameObject.tag = "RockWater";
                        holeAbilityHolder.transform.GetChild(0).gameObject.SetActive(false);
                        hotWaterParticles.enableEmission = false;

                        if (coldProtection == 1)
                        {
                            holeSize = "Small";
                        }
                        else
                        {
                            holeSize = "Normal";
                        }
                    }
                    else if (rand1 >= 51)
                    {
                        int rand2 = UnityEngine.Random.Range(0, 101);
                        rand2 += Mathf.Abs(yValue);
                        if (rand2 <= 55)
                        {
                            chosenAbility = 4;
                        }
                        else if (rand2 <= 85)
                        {
                            chosenAbility = 5;
                        }
                        else if (rand2 <= 90)
                        {
                            chosenAbility = 6;
                        }
                        else if (rand2 <= 94)
                        {
                            chosenAbility = 7;
                        }
                        else if (rand2 <= 97)
                        {
                            chosenAbility = 8;
                        }
                        else
                        {
                            chosenAbility = 14;
                        }
                        if (hotResistance == 1)
                        {
                            holeSize = "Big";
                        }
                        else
                        {
                            holeSize = "Normal";
                        }
                    }
                }
                
            }
            #endregion
        }
        else
        {
            // On the bonus layer every non-milestone hole is a coin or diamond hole, rolled as
            // above but without the tutorial's fixed value.
            int rand2 = UnityEngine.Random.Range(0, 101);
            rand2 += Mathf.Abs(yValue);
            if (rand2 <= 55)
            {
                chosenAbility = 4;
            }
            else if (rand2 <= 85)
            {
                chosenAbility = 5;
            }
            else if (rand2 <= 90)
            {
                chosenAbility = 6;
            }
            else if (rand2 <= 94)
            {
                chosenAbility = 7;
            }
            else if (rand2 <= 97)
            {
                chosenAbility = 8;
            }
            else
            {
                chosenAbility = 14;
            }
            if (hotResistance == 1)
            {
                holeSize = "Big";
            }
            else
            {
                holeSize = "Normal";
            }
        }
        // Speed state 0 or 1 forces hot water and restores the visuals and radius that a cold or
        // bomb roll may have switched off. States 2 to 5 give abilities 10 to 13 with the hole
        // visuals hidden.
        if (firstHoleOfLayer)
        {
            if(speedState <= 1)
            {
                chosenAbility = 1;
                waterSprite.enabled = true;
                hotWaterParticles.enableEmission = true;
                blackCircleSprite.enabled = true;
                holeAbilityHolder.transform.GetChild(0).gameObject.SetActive(true);
                circleCol.radius = 1f;
                transform.GetChild(0).gameObject.tag = "HotWater";
                if (hotResistance == 1)
                {
                    holeSize = "Big";
                }
                else
                {
                    holeSize = "Normal";
                }
            }
            if(speedState == 2)
            {
                chosenAbility = 10;
                blackCircleSprite.enabled = false;
                waterSprite.enabled = false;
                hotWaterParticles.enableEmission = false;
                holeAbilityHolder.transform.GetChild(0).gameObject.SetActive(false);
                holeSize = "Normal";
            }
            if (speedState == 3)
            {
                chosenAbility = 11;
                blackCircleSprite.enabled = false;
                waterSprite.enabled = false;
                hotWaterParticles.enableEmission = false;
                holeAbilityHolder.transform.GetChild(0).gameObject.SetActive(false);
                holeSize = "Normal";
            }
            if (speedState == 4)
            {
                chosenAbility = 12;
                blackCircleSprite.enabled = false;
                waterSprite.enabled = false;
                hotWaterParticles.enableEmission = false;
                holeAbilityHolder.transform.GetChild(0).gameObject.SetActive(false);
                holeSize = "Normal";
            }
            if (speedState == 5)
            {
                chosenAbility = 13;
                blackCircleSprite.enabled = false;
                waterSprite.enabled = false;
                hotWaterParticles.enableEmission = false;
                holeAbilityHolder.transform.GetChild(0).gameObject.SetActive(false);
                holeSize = "Normal";
            }
        }
        // Normal uses the 200 sprite and radius 1 (0.8 for a bomb), Small the 150 sprite and 0.88,
        // and Big the 225 sprite and 1.13, each with a matching scale on the water and both water
        // animators.
        if(holeSize == "Normal")
        {
            blackCircleSprite.sprite = circle200x200;
            waterSprite.gameObject.transform.localScale = new Vector2(0.9546497f, 0.9546497f);
            coldWaterAnim.gameObject.transform.localScale = new Vector2(0.9546497f, 0.9546497f);
            hotWaterAnim.gameObject.transform.localScale = new Vector2(0.9546497f, 0.9546497f);
            circleCol.radius = 1f;
            if(chosenAbility == 3)
            {
                circleCol.radius = 0.8f;
            }
        }
        if (holeSize == "Small")
        {
            blackCircleSprite.sprite = circle150x150;
            waterSprite.gameObject.transform.localScale = new Vector2(0.8324131f, 0.8324131f);
            coldWaterAnim.gameObject.transform.localScale = new Vector2(0.8324131f, 0.8324131f);
            hotWaterAnim.gameObject.transform.localScale = new Vector2(0.8324131f, 0.8324131f);
            circleCol.radius = 0.88f;
        }
        if (holeSize == "Big")
        {
            blackCircleSprite.sprite = circle225x225;
            waterSprite.gameObject.transform.localScale = new Vector2(1.082929f, 1.082929f);
            coldWaterAnim.gameObject.transform.localScale = new Vector2(1.082929f, 1.082929f);
            hotWaterAnim.gameObject.transform.localScale = new Vector2(1.082929f, 1.082929f);
            circleCol.radius = 1.13f;
        }
        // Diamond holes tint the hot water and its particles; the next ResetHole restores the
        // default colours.
        if(chosenAbility == 14)
        {
            hotWaterSpriteRenderer.color = diamondWaterColor;
            hotWaterParticles.startColor = diamondWaterParticleColor;
        }

        // Booster 3 lifts coin holes one tier (4 to 5 up to 7 to 8); the 50-coin tier and diamonds
        // stay as they are.
        if (GameManager.booster3activated)
        {
            if(chosenAbility == 4)
            {
                chosenAbility = 5;
            }
            else if (chosenAbility == 5)
            {
                chosenAbility = 6;
            }
            else if (chosenAbility == 6)
            {
                chosenAbility = 7;
            }
            else if (chosenAbility == 7)
            {
                chosenAbility = 8;
            }
        }
        // Keeps the trigger box as tall as the circle's diameter; for example, Big radius 1.13
        // gives 2.26.
        triggerBox.size = new Vector2(triggerBox.size.x, circleCol.radius * 2);
        // chosenAbility doubles as the child index, so holeAbilityHolder needs a child for every
        // value up to 14.
        holeAbilityHolder.transform.GetChild(chosenAbility).gameObject.SetActive(true);

        // Cold, bomb, speed and diamond holes count as already entered, so passing them costs
        // nothing. Hot water, coin and milestone holes start not entered and must be fallen into
        // to avoid the penalty on exit.
        if(chosenAbility == 2 || chosenAbility == 3 || chosenAbility == 10 || chosenAbility == 11 || chosenAbility == 12 || chosenAbility == 13 || chosenAbility == 14)
        {
            enterTriggerHolder.GetComponent<HoleTriggerScript>().ChangeBoolean(true);
        }
        else
        {
            enterTriggerHolder.GetComponent<HoleTriggerScript>().ChangeBoolean(false);
        }

    }
}
