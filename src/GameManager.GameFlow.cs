/*
 * Runs one round of the game from the menu to the game-over screen. StartGame reads the selected
 * burner and steel bar from their holders' active children, and only proceeds when the saved
 * ownage string marks that burner with 'b'. StartGameWithDelay then enables play in timed steps
 * and, for a player who has not finished the tutorial, opens a five-phase tutorial whose pause
 * screens share one set of illustration objects and are closed through CloseTutorialTip. EndGame
 * turns a beaten hiscore into rewards queued in three parallel lists and saves the score.
 * EndGameAfterWait shows the game-over, death-reason and occasional ad screens, and ResetGame
 * returns the scene to the menu state.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using UnityEngine.Advertisements;

public partial class GameManager : MonoBehaviour
{
	#region General
	#region Starting Game
	/// <summary>
	/// Picks English on the welcome screen by swapping the two language animators. The choice is
	/// saved to PlayerPrefs before the translator refreshes its static texts, and the play button
	/// only appears after a language has been chosen.
	/// </summary>
	public void SetLanguageToEnglishWelcomeScreen ()
	{
		welcomeScreenFinnish.SetInteger ("State", 0);
		welcomeScreenEnglish.SetInteger ("State", 1);
		languageNumber = 1;
		// Stored so the choice outlives the session. Anything that reads "LanguageNumber" later
		// gets 1.
		PlayerPrefs.SetInt ("LanguageNumber", languageNumber);
		Translator.instance.UpdateStaticTexts ();
		welcomeScreenPlayButton.SetActive (true);
	}

	/// <summary>
	/// Scrolls both selection lists so the selected entry is in view, scaling each index linearly.
	/// For example, burner 2 gives 0.44 and steel bar 3 gives about 0.3986.
	/// </summary>
	public void UpdateBurnerAndSteelbarScrollRects ()
	{
		burnerScrollRect.horizontalNormalizedPosition = selectedBurner * 0.22f;
		steelbarScrollRect.horizontalNormalizedPosition = selectedSteelbar * 0.13285714f;
	}

	/// <summary>
	/// Begins a round. The booster-holder or welcome-screen changes at the top run even when the
	/// ownership check below then stops the start.
	/// </summary>
	public void StartGame ()
	{
		if (hasCompletedTutorial) {
			visionBoosterHolderAnimator.SetInteger ("State", 1);
			shieldBoosterHolderAnimator.SetInteger ("State", 1);
			wealthBoosterHolderAnimator.SetInteger ("State", 1);
			// The hint stays visible on every start until "HasUsedBooster2" is saved as 1.
			if (PlayerPrefs.GetInt ("HasUsedBooster2") != 1) {
				booster2HintHolder.SetActive (true);
			}
		} else {
			welcomeScreenAudioSwitch.SetActive (false);
			welcomeScreen.SetActive (false);
			welcomeScreenCameraAnimator.SetInteger ("State", 0);
			topBarAnimator.SetInteger ("State", 0);
		}
		gamePaused = false;
		pauseSmoothener = 1f;

		#region Choosing selected burner and SteelBar
		GameObject burnerToSelect = null;
		// The last active child wins, so its sibling index becomes the selection. At least one
		// child under each holder must be active, or GetSiblingIndex below is called on null.
		foreach (Transform child in burnerHolder.transform) {
			if (child.gameObject.activeInHierarchy) {
				burnerToSelect = child.gameObject;
			}
		}
		GameObject steelBarToSelect = null;
		foreach (Transform child in steelbarFullCollidersHolder.transform) {
			if (child.gameObject.activeInHierarchy) {
				steelBarToSelect = child.gameObject;
			}
		}
		selectedBurner = burnerToSelect.transform.GetSiblingIndex ();
		selectedSteelbar = steelBarToSelect.transform.GetSiblingIndex ();
		#endregion
		// The selected burner's index is used as a character position in the saved string, so the
		// string must be at least selectedBurner + 1 characters long. For any character other than
		// 'b', nothing below runs and the round does not start.
		if (PlayerPrefs.GetString ("burnerOwnage") [selectedBurner] == 'b') {
			bombShieldAmount = steelbarBombShieldAmounts [selectedSteelbar];
			gameOnSecond = true;
			chestHolderAnimator.SetInteger ("State", 0);
			hiscoreCrownImage.sprite = currentCrown;
			hiscoreAmountText.text = "0";
			// Captured before play so the old hiscore is still available once the new score has
			// been written.
			oldHiscore = PlayerPrefs.GetInt ("Hiscore");
			freeFall = false;
			freeFallSpeedBonus = 0f;
			bonusLayer = -1;
			int bonusIndex = Random.Range (0, 101);
			bonusIndex = 1;
			if (bonusIndex == 1) {
				// Random.Range with ints excludes the upper bound, so the bonus layer is 2 to 100.
				// It stays -1 otherwise.
				bonusLayer = Random.Range (2, 101);
			}
			bombHole.SetActive (false);
			checkedY10thisgame = false;
			crossedHiscoreThisGame = false;
			// Heat starts full at the selected burner's power, and the flames are redrawn to match
			// before the delayed start.
			currentMaxHeat = burnerPowerList [selectedBurner];
			heatFloat = burnerPowerList [selectedBurner];
			UpdateTemperatureFlames ();
			StartCoroutine (StartGameWithDelay ());

			burnerHolder.transform.GetChild (selectedBurner).GetComponent<Animator> ().SetInteger ("State", 1);
			SoundManager.instance.BurnerStartingOrders (selectedBurner);
			menuScreen.SetActive (false);
			if (hasCompletedTutorial) {
				playButtonHintHolder.SetActive (false);
				thermoMeterHolder.SetActive (true);
				// Tutorial rounds get trails four times longer, 20 seconds against 5.
				objectTrailBlack.time = 5f;
				objectTrailColored.time = 5f;
			} else {
				thermoMeterHolder.SetActive (false);
				objectTrailBlack.time = 20f;
				objectTrailColored.time = 20f;
			}
			startSlowFloat = 0f;
			// The speed is 5 during the intro and is raised to 6 one second later by
			// StartGameWithDelay. Control stays off until that coroutine finishes.
			universalSpeed = 5f;
			SpawnBackgrounds (true);
			ableToControl = false;
		}
	}

	/// <summary>
	/// Staggers the start. After 1 s the game is live and collectibles spawn. After 1.65 s the
	/// coloured trail appears, after 1.75 s the black and hot trails appear, and at 1.9 s control
	/// is enabled. Tutorial players get phase 1 at 2.55 s.
	/// </summary>
	IEnumerator StartGameWithDelay ()
	{
		#region Renders
		// Trails are kept off while the bar settles, so they start drawing only after the staged
		// waits below.
		objectTrailColored.enabled = false;
		objectTrailHot.enabled = false;
		objectTrailBlack.enabled = false;
		#endregion

		#region Tutorial Stuff
		if (!hasCompletedTutorial) {
			tutorialLines.SetActive (true);
			tutorialLine1.SetActive (true);
		}
		#endregion

		yield return new WaitForSeconds (1f);
		startSlowFloat = 0f;
		universalSpeed = 6f;
		holesInteractedWithThisGame = 0;

		gameOn = true;
		meltingParticles.enableEmission = true;
		if (hasCompletedTutorial) {
			SpawnCollectibles (true);
		} else {
			SpawnTutorialCollectibles ();
		}
		// The record line is placed at the negative of the hiscore, because the score is measured
		// as downward distance on y (see EndGame). A hiscore of 0 or 1 draws no line.
		if (PlayerPrefs.HasKey ("Hiscore")) {
			if (PlayerPrefs.GetInt ("Hiscore") > 1) {
				recordLine.SetActive (true);
				recordLine.transform.position = new Vector2 (0f,
					-PlayerPrefs.GetInt ("Hiscore"));
			}
		}
		UpdateTemperatureFlames ();
		yield return new WaitForSeconds (0.65f);

		objectTrailColored.enabled = true;
		yield return new WaitForSeconds (0.1f);
		objectTrailBlack.enabled = true;
		objectTrailHot.enabled = true;
		yield return new WaitForSeconds (0.15f);
		ableToControl = true;

		if (!hasCompletedTutorial) {
			yield return new WaitForSeconds (0.65f);
			StartTutorial ();
		}
	}
	#endregion
	#region Using Boosters
	/// <summary>
	/// Advances the phase counter once, so phase 1 is shown only when the counter starts at 0.
	/// </summary>
	public void StartTutorial ()
	{
		NextTutorialPhase ();
	}

	/// <summary>
	/// Increments the phase and then shows the matching tip. Phases 1–5 pause the game and switch
	/// the same eleven illustration objects so that exactly one is visible. Any phase above 5
	/// changes nothing.
	/// </summary>
	public void NextTutorialPhase ()
	{
		tutorialPhaseInteger++;
		if (tutorialPhaseInteger == 1) {
			SoundManager.instance.CurtainFunction ();
			gamePaused = true;
			tutorialScreen.SetActive (true);
			tutorialScreenText.text = Translator.instance.PressTheScreenToMove ();
			tutorialScreenButtonText.text = Translator.instance.GotIt ();
			tutorialScreenMovementObject.SetActive (true);
			tutorialScreenLivesObject.SetActive (false);
			tutorialScreenHotObject.SetActive (false);
			tutorialScreenColdObject.SetActive (false);
			tutorialScreenMineObject.SetActive (false);
			tutorialScreenMissedHotObject.SetActive (false);
			tutorialScreenHitColdObject.SetActive (false);
			tutorialScreenHitMineObject.SetActive (false);
			tutorialScreenTutorialCompletedObject.SetActive (false);
			tutorialScreenCoinObject.SetActive (false);
			tutorialScreenBurnerObject.SetActive (false);
		}
		if (tutorialPhaseInteger == 2) {
			SoundManager.instance.CurtainFunction ();
			gamePaused = true;
			tutorialScreen.SetActive (true);
			tutorialScreenText.text = Translator.instance.CollectHotWater ();
			tutorialScreenButtonText.text = Translator.instance.GotIt ();
			tutorialScreenMovementObject.SetActive (false);
			tutorialScreenLivesObject.SetActive (false);
			tutorialScreenHotObject.SetActive (true);
			tutorialScreenColdObject.SetActive (false);
			tutorialScreenMineObject.SetActive (false);
			tutorialScreenMissedHotObject.SetActive (false);
			tutorialScreenHitColdObject.SetActive (false);
			tutorialScreenHitMineObject.SetActive (false);
			tutorialScreenTutorialCompletedObject.SetActive (false);
			tutorialScreenCoinObject.SetActive (false);
			tutorialScreenBurnerObject.SetActive (false);
		}
		if (tutorialPhaseInteger == 3) {
			SoundManager.instance.CurtainFunction ();
			gamePaused = true;
			tutorialScreen.SetActive (true);
			tutorialScreenText.text = Translator.instance.AvoidColdWater ();
			tutorialScreenButtonText.text = Translator.instance.GotIt ();
			tutorialScreenMovementObject.SetActive (false);
			tutorialScreenLivesObject.SetActive (false);
			tutorialScreenHotObject.SetActive (false);
			tutorialScreenColdObject.SetActive (true);
			tutorialScreenMineObject.SetActive (false);
			tutorialScreenMissedHotObject.SetActive (false);
			tutorialScreenHitColdObject.SetActive (false);
			tutorialScreenHitMineObject.SetActive (false);
			tutorialScreenTutorialCompletedObject.SetActive (false);
			tutorialScreenCoinObject.SetActive (false);
			tutorialScreenBurnerObject.SetActive (false);
		}
		if (tutorialPhaseInteger == 4) {
			SoundManager.instance.CurtainFunction ();
			gamePaused = true;
			tutorialScreen.SetActive (true);
			tutorialScreenText.text = Translator.instance.WatchOutMines ();
			tutorialScreenButtonText.text = Translator.instance.GotIt ();
			tutorialScreenMovementObject.SetActive (false);
			tutorialScreenHotObject.SetActive (false);
			tutorialScreenLivesObject.SetActive (false);
			tutorialScreenColdObject.SetActive (false);
			tutorialScreenMineObject.SetActive (true);
			tutorialScreenMissedHotObject.SetActive (false);
			tutorialScreenHitColdObject.SetActive (false);
			tutorialScreenHitMineObject.SetActive (false);
			tutorialScreenTutorialCompletedObject.SetActive (false);
			tutorialScreenCoinObject.SetActive (false);
			tutorialScreenBurnerObject.SetActive (false);
		}
		if (tutorialPhaseInteger == 5) {
			SoundManager.instance.CurtainFunction ();
			gamePaused = true;
			tutorialScreen.SetActive (true);
			tutorialScreenText.text = Translator.instance.TutorialCompleted ();
			// The last phase labels its button as going to the menu, because closing it in
			// CloseTutorialTip ends the tutorial round.
			tutorialScreenButtonText.text = Translator.instance.Menu ();
			tutorialScreenMovementObject.SetActive (false);
			tutorialScreenLivesObject.SetActive (false);
			tutorialScreenHotObject.SetActive (false);
			tutorialScreenColdObject.SetActive (false);
			tutorialScreenMineObject.SetActive (false);
			tutorialScreenMissedHotObject.SetActive (false);
			tutorialScreenHitColdObject.SetActive (false);
			tutorialScreenHitMineObject.SetActive (false);
			tutorialScreenTutorialCompletedObject.SetActive (true);
			tutorialScreenCoinObject.SetActive (false);
			tutorialScreenBurnerObject.SetActive (false);
		}
	}

	/// <summary>
	/// Pauses the game with the burner illustration and the upgrade hint. Its only caller here is
	/// the death-reason close, once per device through the "LifeGuideShown" key.
	/// </summary>
	public void LifeGuide ()
	{
		SoundManager.instance.CurtainFunction ();
		gamePaused = true;
		tutorialScreen.SetActive (true);
		tutorialScreenText.text = Translator.instance.GetMoreLivesByUpgrading ();
		tutorialScreenButtonText.text = Translator.instance.GotIt ();
		tutorialScreenMovementObject.SetActive (false);
		tutorialScreenHotObject.SetActive (false);
		tutorialScreenColdObject.SetActive (false);
		tutorialScreenMineObject.SetActive (false);
		tutorialScreenMissedHotObject.SetActive (false);
		tutorialScreenHitColdObject.SetActive (false);
		tutorialScreenHitMineObject.SetActive (false);
		tutorialScreenTutorialCompletedObject.SetActive (false);
		tutorialScreenCoinObject.SetActive (false);
		tutorialScreenBurnerObject.SetActive (true);
	}

	/// <summary>
	/// Shown at most once while shownTutorialMissedHot stays true. Later calls do nothing.
	/// </summary>
	public void TutorialMissedHot ()
	{
		if (!shownTutorialMissedHot) {
			shownTutorialMissedHot = true;
			SoundManager.instance.CurtainFunction ();
			gamePaused = true;
			tutorialScreen.SetActive (true);
			tutorialScreenText.text = Translator.instance.TryNotToMissHot ();
			tutorialScreenButtonText.text = Translator.instance.GotIt ();
			tutorialScreenMovementObject.SetActive (false);
			tutorialScreenHotObject.SetActive (false);
			tutorialScreenColdObject.SetActive (false);
			tutorialScreenMineObject.SetActive (false);
			tutorialScreenMissedHotObject.SetActive (true);
			tutorialScreenHitColdObject.SetActive (false);
			tutorialScreenHitMineObject.SetActive (false);
			tutorialScreenTutorialCompletedObject.SetActive (false);
			tutorialScreenCoinObject.SetActive (false);
			tutorialScreenBurnerObject.SetActive (false);
		}
	}

	/// <summary>
	/// Same once-only pattern as TutorialMissedHot, guarded by shownTutorialHitCold.
	/// </summary>
	public void TutorialHitCold ()
	{
		if (!shownTutorialHitCold) {
			shownTutorialHitCold = true;
			SoundManager.instance.CurtainFunction ();
			gamePaused = true;
			tutorialScreen.SetActive (true);
			tutorialScreenText.text = Translator.instance.TryNotToHitCold ();
			tutorialScreenButtonText.text = Translator.instance.GotIt ();
			tutorialScreenMovementObject.SetActive (false);
			tutorialScreenHotObject.SetActive (false);
			tutorialScreenColdObject.SetActive (false);
			tutorialScreenMineObject.SetActive (false);
			tutorialScreenMissedHotObject.SetActive (false);
			tutorialScreenHitColdObject.SetActive (true);
			tutorialScreenHitMineObject.SetActive (false);
			tutorialScreenTutorialCompletedObject.SetActive (false);
			tutorialScreenCoinObject.SetActive (false);
			tutorialScreenBurnerObject.SetActive (false);
		}
	}

	/// <summary>
	/// Same once-only pattern, guarded by shownTutorialHitMine.
	/// </summary>
	public void TutorialHitMine ()
	{
		if (!shownTutorialHitMine) {
			shownTutorialHitMine = true;
			SoundManager.instance.CurtainFunction ();
			gamePaused = true;
			tutorialScreen.SetActive (true);
			tutorialScreenText.text = Translator.instance.TryNotToHitMines ();
			tutorialScreenButtonText.text = Translator.instance.GotIt ();
			tutorialScreenMovementObject.SetActive (false);
			tutorialScreenHotObject.SetActive (false);
			tutorialScreenColdObject.SetActive (false);
			tutorialScreenMineObject.SetActive (false);
			tutorialScreenMissedHotObject.SetActive (false);
			tutorialScreenHitColdObject.SetActive (false);
			tutorialScreenHitMineObject.SetActive (true);
			tutorialScreenTutorialCompletedObject.SetActive (false);
			tutorialScreenCoinObject.SetActive (false);
			tutorialScreenBurnerObject.SetActive (false);
		}
	}

	/// <summary>
	/// Plays the curtain and hides the tip screen 0.5 s later. During the tutorial it also unpauses
	/// play with pauseSmoothener reset to 0, and it applies phase-specific follow-ups based on the
	/// phase just closed.
	/// </summary>
	public void CloseTutorialTip ()
	{
		SoundManager.instance.CurtainFunction ();
		tutorialCurtainAnimator.SetInteger ("State", 1);
		StartCoroutine (CloseTutorialTipOrder ());
		if (!hasCompletedTutorial) {
			pauseSmoothener = 0f;
			gamePaused = false;
			if (tutorialPhaseInteger == 1) {
				tutorialMoveTipArrows.SetActive (true);
			}
			if (tutorialPhaseInteger == 2) {
				tutorialMoveTipArrows.SetActive (false);
				// The thermometer is hidden at tutorial start by StartGame and only appears once
				// the hot-water phase is closed.
				thermoMeterHolder.SetActive (true);
			}
			if (tutorialPhaseInteger == 5) {
				// Closing phase 5 marks the tutorial done in memory and in PlayerPrefs, clears all
				// three round flags and calls ResetGame to return to the menu without going
				// through EndGame.
				hasCompletedTutorial = true;
				PlayerPrefs.SetInt ("TutorialCompleted", 1);
				gameOn = false;
				gameOnSecond = false;
				freeFall = false;
				ResetGame ();
				hiscoreAmountText.text = "0";
				SoundManager.instance.NewHiscore ();
				GooglePlayCrap.googlePlayInstance.ShowLoginScreen (true);
			}
		}
	}

	IEnumerator CloseTutorialTipOrder ()
	{
		yield return new WaitForSeconds (0.5f);
		tutorialScreen.SetActive (false);
	}

	/// <summary>
	/// Adds one unit to both current heat and its cap, so the shield raises the ceiling rather than
	/// only refilling. The stock is spent only when unlimited shields are off, using booster slot
	/// 2.
	/// </summary>
	public void UseShield ()
	{
		SoundManager.instance.RandomPotionSound ();
		if (!unlimitedShieldsActivated) {
			ModifyBooster (-1, 2);
		}
		heatFloat += 1f;
		currentMaxHeat += 1f;
		UpdateTemperatureFlames ();
		// State 0 reverses the state 1 that StartGame and ResetGame set, so the potion cannot be
		// used again this round.
		shieldBoosterHolderAnimator.SetInteger ("State", 0);
	}

	/// <summary>
	/// Spends a potion from booster slot 1 unless unlimited is active, then sets the flag and
	/// camera state that the vision effect runs on.
	/// </summary>
	public void UseVision ()
	{
		SoundManager.instance.RandomPotionSound ();
		if (!unlimitedVisionsActivated) {
			ModifyBooster (-1, 1);
		}
		booster1activated = true;
		cameraVisionBoosterAnimator.SetInteger ("State", 1);
		visionBoosterHolderAnimator.SetInteger ("State", 0);
	}

	/// <summary>
	/// Spends a potion from booster slot 3 unless unlimited is active, then flags the round and
	/// shows the star on the steel bar, which ResetGame hides again.
	/// </summary>
	public void UseWealth ()
	{
		SoundManager.instance.RandomPotionSound ();
		if (!unlimitedWealthsActivated) {
			ModifyBooster (-1, 3);
		}
		booster3activated = true;
		steelBarStar.SetActive (true);
		wealthBoosterHolderAnimator.SetInteger ("State", 0);
	}
	#endregion
	#region Endgame

	/// <summary>
	/// Ends the round. The score is the negated y of the hot object, truncated to an int. Rewards
	/// are queued only when a stored hiscore exists and is beaten, and a first game just stores its
	/// score.
	/// </summary>
	public void EndGame ()
	{
		gameOn = false;
		freeFall = false;
		if (PlayerPrefs.HasKey ("Hiscore")) {
			if ((int)(-hotObjectHolder.transform.position.y) > PlayerPrefs.GetInt ("Hiscore")) {
				int oldHiscore = PlayerPrefs.GetInt ("Hiscore");
				int hiscore = (int)(-hotObjectHolder.transform.position.y);
				// One chest per 500-unit mark crossed between the old and new hiscore, checking
				// marks up to 9500. For example, going from 900 to 1600 crosses 1000 and 1500 and
				// queues two chests.
				for (int i = 0; i < 20; i++) {
					if (oldHiscore < (i * 500) && hiscore >= (i * 500)) {
						// The identifier, amount and extra-info lists are parallel and read by
						// index, so every reward must add one entry to all three.
						rewardIdentifierList.Add ("Chest");
						rewardAmountsList.Add (1);
						rewardExtraInfoList.Add (-1);
					}
				}
				// Each steel bar unlock requirement crossed queues that bar. Its position in
				// steelbarRequirements is the extra info.
				int steelbarIndex = 0;
				foreach (int value in steelbarRequirements) {
					if (oldHiscore < value && hiscore >= value) {
						rewardIdentifierList.Add ("Steelbar");
						rewardAmountsList.Add (0);
						rewardExtraInfoList.Add (steelbarIndex);
					}
					steelbarIndex++;
				}
				// Each unlock is granted only on the game that first crosses its requirement. An
				// old hiscore already at or past the requirement grants nothing.
				if (oldHiscore < requirementToUpgrade3 && hiscore >= requirementToUpgrade3) {
					rewardIdentifierList.Add ("ColdUpgrade");
					rewardAmountsList.Add (0);
					rewardExtraInfoList.Add (-1);
					coldUpgradeIsNew = true;
				}
				if (oldHiscore < requirementToUpgrade4 && hiscore >= requirementToUpgrade4) {
					rewardIdentifierList.Add ("HotUpgrade");
					rewardAmountsList.Add (0);
					rewardExtraInfoList.Add (-1);
					hotUpgradeIsNew = true;
				}
				if (oldHiscore < requirementToUpgradeToSpeed && hiscore >= requirementToUpgradeToSpeed) {
					rewardIdentifierList.Add ("SpeedBoost");
					rewardAmountsList.Add (0);
					rewardExtraInfoList.Add (-1);
					speedIsNew = true;
				}
				if (oldHiscore < requirementToUpgradeToSuperSlow && hiscore >= requirementToUpgradeToSuperSlow) {
					rewardIdentifierList.Add ("SuperSlowBoost");
					rewardAmountsList.Add (0);
					rewardExtraInfoList.Add (-1);
					speedIsNew = true;
				}
				if (oldHiscore < requirementToUpgradeToSuperSpeed && hiscore >= requirementToUpgradeToSuperSpeed) {
					rewardIdentifierList.Add ("SuperSpeedBoost");
					rewardAmountsList.Add (0);
					rewardExtraInfoList.Add (-1);
					speedIsNew = true;
				}
				// Saved only after all thresholds have been compared against the old value read
				// above.
				PlayerPrefs.SetInt ("Hiscore", (int)(-hotObjectHolder.transform.position.y));
				UpdateAdRewardTexts ();
				StartCoroutine (NewHiscoreSound ());
			}
		} else {
			PlayerPrefs.SetInt ("Hiscore", (int)(-hotObjectHolder.transform.position.y));
			StartCoroutine (NewHiscoreSound ());
		}
		// The leaderboard receives the stored hiscore, not this round's score, so a lower round
		// resubmits the old best.
		GooglePlayCrap.googlePlayInstance.AddHiscoreToLeaderboard (PlayerPrefs.GetInt ("Hiscore"), GPGSIds.leaderboard_hiscores);
		GooglePlayCrap.googlePlayInstance.HandleHiscoreAchievements ();
		SaveSteelbars ();
		// Recorded for every round, whether or not it beat the hiscore.
		lastScore = (int)(-hotObjectHolder.transform.position.y);
		UpdateMap (true, false);
		// The offer is chosen now, before the 0.25 s delay in EndGameAfterWait shows the game-over
		// screen.
		DetermineEndscreenMonetiseAd ();
		StartCoroutine (EndGameAfterWait ());
	}

	IEnumerator NewHiscoreSound ()
	{
		yield return new WaitForSeconds (1.25f);
		SoundManager.instance.NewHiscore ();
	}

	/// <summary>
	/// Runs 0.25 s after EndGame. It shows the game-over screen with the saved hiscore, opens the
	/// reward screen when rewards are queued, then handles death reasons and ads.
	/// </summary>
	IEnumerator EndGameAfterWait ()
	{
		yield return new WaitForSeconds (0.25f);
		gameOnSecond = false;
		gameOverScreen.SetActive (true);
		UpdateMapNews ();
		hiscoreAmountText.text = PlayerPrefs.GetInt ("Hiscore") + "";
		hiscoreCrownImage.sprite = hiscoreCrown;
		chestHolderAnimator.SetInteger ("State", 1);
		if (rewardIdentifierList.Count > 0) {
			ShowRewardScreen ();
		}

		#region Deadreason
		// Each death-reason explanation is shown once per device. Its PlayerPrefs key is set as it
		// opens, so it never repeats.
		if (currentDeathReason == "Hot") {
			if (PlayerPrefs.GetInt ("DeathReasonHot") != 1) {
				SoundManager.instance.CurtainFunction ();
				PlayerPrefs.SetInt ("DeathReasonHot", 1);
				deathReasonScreen.SetActive (true);
				deathReasonText.text = Translator.instance.YouMissedHotWater ();
				deathReasonImage.sprite = deathReasonHot;
			}
		}
		if (currentDeathReason == "Cold") {
			if (PlayerPrefs.GetInt ("DeathReasonCold") != 1) {
				SoundManager.instance.CurtainFunction ();
				PlayerPrefs.SetInt ("DeathReasonCold", 1);
				deathReasonScreen.SetActive (true);
				deathReasonText.text = Translator.instance.YouHitColdWater ();
				deathReasonImage.sprite = deathReasonCold;
			}
		}
		if (currentDeathReason == "Mine") {
			if (PlayerPrefs.GetInt ("DeathReasonMine") != 1) {
				SoundManager.instance.CurtainFunction ();
				PlayerPrefs.SetInt ("DeathReasonMine", 1);
				deathReasonScreen.SetActive (true);
				deathReasonText.text = Translator.instance.YouHitAMine ();
				deathReasonImage.sprite = deathReasonMine;
			}
		}
		#endregion
		// From the sixth game since the last reset, each game has a 1 in 11 chance, since
		// Random.Range(0, 11) gives 0–10. A hit resets the counter even when "AdsOn" is not 1 and
		// no ad shows.
		gamesSinceAd++;
		if (gamesSinceAd > 5) {
			int rng = Random.Range (0, 11);
			if (rng == 1) {
				gamesSinceAd = 0;
				Debug.Log (PlayerPrefs.GetInt ("AdsOn"));
				if (PlayerPrefs.GetInt ("AdsOn") == 1) {
					Advertisement.Show ();
				}
			}
		}
	}

	#region Endgame Monetise Ad
	/// <summary>
	/// Picks one of six offers with Random.Range(0, 6). Values 0–3 are the four purchases, and an
	/// already bought one passes rng to the next check. So a roll of 0 with everything bought ends
	/// on the diamond offer, while rolls of 4 and 5 always give diamonds and chests.
	/// </summary>
	public void DetermineEndscreenMonetiseAd ()
	{
		// "Empty" matches no branch in ClickGameOverMonetiseAd, so clicking with no offer selected
		// does nothing.
		gameOverMonetiseSelectedAdIdentifier = "Empty";
		int rng = Random.Range (0, 6);
		gameOverMonetiseIapAd.SetActive (false);
		gameOverMonetiseChestAd.SetActive (false);
		gameOverMonetiseDiamondAd.SetActive (false);
		if (rng == 0) {
			if (PlayerPrefs.GetInt ("hasPurchasedDoubleCoins") != 1) {
				gameOverMonetiseIapAd.SetActive (true);
				gameOverMonetiseIapAdImage.sprite = doubleCoinsSprite;
				gameOverMonetiseIapAdText.text = "DOUBLE COINS";
				FixImageSize (gameOverMonetiseIapAdImage, 1000, 1000);
				gameOverMonetiseSelectedAdIdentifier = "DoubleCoins";


			} else {
				rng = 1;
			}
		}
		if (rng == 1) {
			if (PlayerPrefs.GetInt ("hasPurchasedUnlimitedShields") != 1) {
				gameOverMonetiseIapAd.SetActive (true);
				gameOverMonetiseIapAdImage.sprite = unlimitedShieldsSprite;
				gameOverMonetiseIapAdText.text = "UNLIMITED RED POTIONS";
				FixImageSize (gameOverMonetiseIapAdImage, 1000, 1000);
				gameOverMonetiseSelectedAdIdentifier = "UnlimitedRed";
			} else {
				rng = 2;
			}
		}
		if (rng == 2) {
			if (PlayerPrefs.GetInt ("hasPurchasedUnlimitedVisions") != 1) {
				gameOverMonetiseIapAd.SetActive (true);
				gameOverMonetiseIapAdImage.sprite = unlimitedVisionsSprite;
				gameOverMonetiseIapAdText.text = "UNLIMITED PURPLE POTIONS";
				FixImageSize (gameOverMonetiseIapAdImage, 1000, 1000);
				gameOverMonetiseSelectedAdIdentifier = "UnlimitedPurple";
			} else {
				rng = 3;
			}
		}
		if (rng == 3) {
			if (PlayerPrefs.GetInt ("hasPurchasedUnlimitedWealth") != 1) {
				gameOverMonetiseIapAd.SetActive (true);
				gameOverMonetiseIapAdImage.sprite = unlimitedWealthSprite;
				gameOverMonetiseIapAdText.text = "UNLIMITED YELLOW POTIONS";
				FixImageSize (gameOverMonetiseIapAdImage, 1000, 1000);
				gameOverMonetiseSelectedAdIdentifier = "UnlimitedYellow";
			} else {
				rng = 4;
			}
		}
		if (rng == 4) {
			gameOverMonetiseDiamondAd.SetActive (true);
			gameOverMonetiseSelectedAdIdentifier = "Diamond";
			// int division by 1000 sets the tier. A hiscore of 2500 gives tier 2, which offers
			// 60 diamonds here.
			int scoreNormalised = PlayerPrefs.GetInt ("Hiscore") / 1000;
			gameOverMonetiseDiamondAmountText.text = "+" + 20 * (scoreNormalised + 1);
		}
		if (rng == 5) {
			gameOverMonetiseChestAd.SetActive (true);
			gameOverMonetiseIapAdText.text = "+";
			gameOverMonetiseSelectedAdIdentifier = "Chest";
			// The same thousand-tier as the diamond offer, giving tier + 1 chests. A hiscore of
			// 2500 offers 3.
			int scoreNormalised = PlayerPrefs.GetInt ("Hiscore") / 1000;
			gameOverMonetiseChestAmounText.text = "+" + (scoreNormalised + 1);
		}
	}

	/// <summary>
	/// Routes the offer chosen by DetermineEndscreenMonetiseAd to its purchase key or offer method.
	/// Each identifier matches at most one branch.
	/// </summary>
	public void ClickGameOverMonetiseAd ()
	{
		if (gameOverMonetiseSelectedAdIdentifier == "DoubleCoins") {
			OpenPurchaseScreen ("DoubleCoins", 0);
		}
		if (gameOverMonetiseSelectedAdIdentifier == "UnlimitedPurple") {
			OpenPurchaseScreen ("VisionIap", 0);
		}
		if (gameOverMonetiseSelectedAdIdentifier == "UnlimitedRed") {
			OpenPurchaseScreen ("ShieldIap", 0);
		}
		if (gameOverMonetiseSelectedAdIdentifier == "UnlimitedYellow") {
			OpenPurchaseScreen ("WealthIap", 0);
		}
		if (gameOverMonetiseSelectedAdIdentifier == "Diamond") {
			OfferDiamonds ();
		}
		if (gameOverMonetiseSelectedAdIdentifier == "Chest") {
			OfferChest ();
		}
	}
	#endregion
	/// <summary>
	/// Initiates the closing mechanism for death reason screen.
	/// </summary>
	public void CloseDeathReasonScreen ()
	{
		SoundManager.instance.CurtainFunction ();
		deathReasonCurtainAnimator.SetInteger ("State", 1);
		StartCoroutine (CloseDeathReasonScreenOrder ());
	}

	/// <summary>
	/// Hides the screen after the 0.5 s curtain. On the first close ever on this device, it then
	/// opens the life guide.
	/// </summary>
	IEnumerator CloseDeathReasonScreenOrder ()
	{
		yield return new WaitForSeconds (0.5f);
		deathReasonScreen.SetActive (false);
		if (!PlayerPrefs.HasKey ("LifeGuideShown")) {
			PlayerPrefs.SetInt ("LifeGuideShown", 1);
			LifeGuide ();
		}
	}

	#region Reset

	/// <summary>
	/// Returns from a finished round to the menu. It hides and clears the trails, resets flame and
	/// shield elements, deactivates all collectibles, recolours the bar cold and moves the hot
	/// object back to the origin.
	/// </summary>
	public void ResetGame ()
	{
		tutorialLines.SetActive (false);
		// A trail time of 0, plus the Clear calls below, stops the next round drawing a trail from
		// the old depth back to the origin.
		objectTrailColored.time = 0f;
		objectTrailBlack.time = 0f;
		objectTrailColored.enabled = false;
		objectTrailHot.enabled = false;
		objectTrailBlack.enabled = false;
		steelBarStar.SetActive (false);
		foreach (GameObject obj in temperatureFlames) {
			obj.GetComponent<FlameBombElement> ().Reset ();
		}
		foreach (GameObject obj in bombShields) {
			obj.GetComponent<FlameBombElement> ().Reset ();
		}
		foreach (Transform child in collectiblesHolder.transform) {
			child.gameObject.SetActive (false);
		}

		cameraVisionBoosterAnimator.SetInteger ("State", 0);
		visualHeatFloat = 0f;
		// With visualHeatFloat at 0, all three channels are 105/255, about 0.41, so the bar is
		// drawn grey and the melting emission is 0.
		steelBarR = (105f + 150f * (visualHeatFloat / maxHeatInGame)) / 255f;
		steelBarG = (105f + -20f * (visualHeatFloat / maxHeatInGame)) / 255f;
		steelBarB = (105f + -20f * (visualHeatFloat / maxHeatInGame)) / 255f;
		hotObjectSprite.color = new Color (steelBarR, steelBarG, steelBarB, 1f);
		meltingParticles.emissionRate = 15f * (visualHeatFloat / maxHeatInGame);
		SpawnBackgrounds (true);
		hotObjectHolder.transform.position = new Vector2 (0f, 0f);
		menuScreen.SetActive (true);
		gameOverScreen.SetActive (false);
		bombHole.SetActive (false);
		thermoMeterHolder.SetActive (false);
		objectTrailHot.Clear ();
		objectTrailBlack.Clear ();
		objectTrailColored.Clear ();
		// Replays the highlight animation on the selected entries in both menu lists. The steel
		// bar list is rebuilt only while it is shown.
		burnerUiHolder.transform.GetChild (selectedBurner).GetComponent<ListElement> ().playAnim = true;
		steelbarUiHolder.transform.GetChild (selectedSteelbar).GetComponent<ListElement> ().playAnim = true;
		if (steelbarUiHolder.activeSelf) {
			UpdateSteelbarUserInterfaceList ();
		}
		UpdateBurnerAndSteelbarScrollRects ();
		UpdateBurner ();

		visionBoosterHolderAnimator.SetInteger ("State", 1);
		wealthBoosterHolderAnimator.SetInteger ("State", 1);
		shieldBoosterHolderAnimator.SetInteger ("State", 1);
		// The rating prompt is requested after every reset once the saved hiscore reaches 300.
		if (PlayerPrefs.GetInt ("Hiscore") >= 300) {
			ShowAskForRate ();
		}
	}
	#endregion
	#endregion
	#endregion
}
