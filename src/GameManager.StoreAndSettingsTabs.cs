/*
 * Runs the settings and store tab panels of the shared GameManager and sends store, booster,
 * burner and map-upgrade clicks to the purchase screen or the speed-state screen. The tabs are
 * chosen by the string fields selectedSettingsTab and selectedStoreTab, holding "Tab1" to "Tab5".
 * A handler sets the field first and then calls the matching Update method, which shows one
 * content panel and colours and enlarges its button. Store tabs also read PlayerPrefs purchase
 * flags to show a price or a checkmark. Map upgrades read one character per row from PlayerPrefs
 * strings, are gated by the saved Hiscore, and write new speed states back through WriteSaveString
 * before redrawing the map.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Advertisements;

public partial class GameManager : MonoBehaviour {

	/// <summary>
	/// Reads selectedSettingsTab and runs at most one branch; a value other than "Tab1" to "Tab5"
	/// leaves every panel and button as it was. The selected button gets the selectedTab colour and
	/// a height of 122.5 instead of 110, with width fixed at 102, so it stands out above the
	/// others.
	/// </summary>
	public void UpdateSettingsTabs () {

		if (selectedSettingsTab == "Tab1"){

			settingsTab1content.SetActive (true);
			settingsTab2content.SetActive (false);
			settingsTab3content.SetActive (false);
			settingsTab4content.SetActive (false);
			settingsTab5content.SetActive (false);

			settingsButton1.color = selectedTab;
			settingsButton2.color = unSelectedTab;
			settingsButton3.color = unSelectedTab;
			settingsButton4.color = unSelectedTab;
			settingsButton5.color = unSelectedTab;

			settingsButton1.rectTransform.sizeDelta = new Vector2 (102f, 122.5f);
			settingsButton2.rectTransform.sizeDelta = new Vector2 (102f, 110f);
			settingsButton3.rectTransform.sizeDelta = new Vector2 (102f, 110f);
			settingsButton4.rectTransform.sizeDelta = new Vector2 (102f, 110f);
			settingsButton5.rectTransform.sizeDelta = new Vector2 (102f, 110f);

		}
			
		if (selectedSettingsTab == "Tab2"){

			// Tab2 is the only settings tab that refreshes anything before it is shown; the
			// sliders are updated with true before its panel turns on.
			UpdateSettingsSliders (true);

			settingsTab1content.SetActive (false);
			settingsTab2content.SetActive (true);
			settingsTab3content.SetActive (false);
			settingsTab4content.SetActive (false);
			settingsTab5content.SetActive (false);

			settingsButton1.color = unSelectedTab;
			settingsButton2.color = selectedTab;
			settingsButton3.color = unSelectedTab;
			settingsButton4.color = unSelectedTab;
			settingsButton5.color = unSelectedTab;

			settingsButton1.rectTransform.sizeDelta = new Vector2 (102f, 110f);
			settingsButton2.rectTransform.sizeDelta = new Vector2 (102f, 122.5f);
			settingsButton3.rectTransform.sizeDelta = new Vector2 (102f, 110f);
			settingsButton4.rectTransform.sizeDelta = new Vector2 (102f, 110f);
			settingsButton5.rectTransform.sizeDelta = new Vector2 (102f, 110f);

		}

		if (selectedSettingsTab == "Tab3"){

			settingsTab1content.SetActive (false);
			settingsTab2content.SetActive (false);
			settingsTab3content.SetActive (true);
			settingsTab4content.SetActive (false);
			settingsTab5content.SetActive (false);

			settingsButton1.color = unSelectedTab;
			settingsButton2.color = unSelectedTab;
			settingsButton3.color = selectedTab;
			settingsButton4.color = unSelectedTab;
			settingsButton5.color = unSelectedTab;

			settingsButton1.rectTransform.sizeDelta = new Vector2 (102f, 110f);
			settingsButton2.rectTransform.sizeDelta = new Vector2 (102f, 110f);
			settingsButton3.rectTransform.sizeDelta = new Vector2 (102f, 122.5f);
			settingsButton4.rectTransform.sizeDelta = new Vector2 (102f, 110f);
			settingsButton5.rectTransform.sizeDelta = new Vector2 (102f, 110f);

		}

		if (selectedSettingsTab == "Tab4"){

			settingsTab1content.SetActive (false);
			settingsTab2content.SetActive (false);
			settingsTab3content.SetActive (false);
			settingsTab4content.SetActive (true);
			settingsTab5content.SetActive (false);

			settingsButton1.color = unSelectedTab;
			settingsButton2.color = unSelectedTab;
			settingsButton3.color = unSelectedTab;
			settingsButton4.color = selectedTab;
			settingsButton5.color = unSelectedTab;

			settingsButton1.rectTransform.sizeDelta = new Vector2 (102f, 110f);
			settingsButton2.rectTransform.sizeDelta = new Vector2 (102f, 110f);
			settingsButton3.rectTransform.sizeDelta = new Vector2 (102f, 110f);
			settingsButton4.rectTransform.sizeDelta = new Vector2 (102f, 122.5f);
			settingsButton5.rectTransform.sizeDelta = new Vector2 (102f, 110f);

		}

		if (selectedSettingsTab == "Tab5"){

			settingsTab1content.SetActive (false);
			settingsTab2content.SetActive (false);
			settingsTab3content.SetActive (false);
			settingsTab4content.SetActive (false);
			settingsTab5content.SetActive (true);

			settingsButton1.color = unSelectedTab;
			settingsButton2.color = unSelectedTab;
			settingsButton3.color = unSelectedTab;
			settingsButton4.color = unSelectedTab;
			settingsButton5.color = selectedTab;

			settingsButton1.rectTransform.sizeDelta = new Vector2 (102f, 110f);
			settingsButton2.rectTransform.sizeDelta = new Vector2 (102f, 110f);
			settingsButton3.rectTransform.sizeDelta = new Vector2 (102f, 110f);
			settingsButton4.rectTransform.sizeDelta = new Vector2 (102f, 110f);
			settingsButton5.rectTransform.sizeDelta = new Vector2 (102f, 122.5f);

		}



	}

	/// <summary>
	/// Toggles on storeScreen.activeInHierarchy, so a store screen under an inactive parent counts
	/// as closed and the open branch runs. Opening also closes the settings screen and resets its
	/// cog and X buttons, so the two screens are never open together from here.
	/// </summary>
	public void OpenCloseStoreScreen(){
		
		if (!storeScreen.activeInHierarchy){

			settingsScreen.SetActive (false);
			settingsButtonX.SetActive (false);
			settingsButtonCogwheel.SetActive (true);

			storeScreen.SetActive (true);
			storeButtonCart.SetActive (false);
			storeButtonX.SetActive (true);

			// The three booster holder animators get State 0 while the store is open and State 1
			// when it closes.
			visionBoosterHolderAnimator.SetInteger ("State", 0);
			shieldBoosterHolderAnimator.SetInteger ("State", 0);
			wealthBoosterHolderAnimator.SetInteger ("State", 0);
	
			UpdateButtonAnimators ("store");
			// Rebuilds whichever store tab was last selected, so reopening the store returns to
			// the previous tab rather than to Tab1.
			UpdateStoreTabs ();


		}else {

			storeButtonCart.SetActive (true);
			storeButtonX.SetActive (false);
			storeScreen.SetActive (false);
		
			visionBoosterHolderAnimator.SetInteger ("State", 1);
			shieldBoosterHolderAnimator.SetInteger ("State", 1);
			wealthBoosterHolderAnimator.SetInteger ("State", 1);

			// On close, the button animators are restored for whichever UI holder is active. If
			// both holders are active, the steelbar call runs last. If neither is active, no
			// animator update happens.
			if (burnerUiMasterHolder.activeInHierarchy){
				UpdateButtonAnimators ("burner");
			}

			if (steelbarUiMasterHolder.activeInHierarchy){
				UpdateButtonAnimators ("steelbar");
			}

		}
	}

	/// <summary>
	/// Each tab handler stores its tab name before rebuilding, because UpdateStoreTabs reads only
	/// the field.
	/// </summary>
	public void StoreTab1(){
		selectedStoreTab = "Tab1";
		UpdateStoreTabs ();
	}
	public void StoreTab2(){
		selectedStoreTab = "Tab2";
		UpdateStoreTabs ();
	}
	public void StoreTab3(){
		selectedStoreTab = "Tab3";
		UpdateStoreTabs ();
	}
	public void StoreTab4(){
		selectedStoreTab = "Tab4";
		// Only Tab4 refreshes the map news before the rebuild.
		UpdateMapNews ();
		UpdateStoreTabs ();
	}
	public void StoreTab5(){
		selectedStoreTab = "Tab5";
		UpdateStoreTabs ();
	}

	/// <summary>
	/// Same layout rules as the settings tabs: one panel on, the selected button coloured and 122.5
	/// high, the rest 110. A purchase flag read with PlayerPrefs.GetInt counts as bought only when
	/// it equals 1; a missing key reads as 0 and shows the price. Prices are written as the bare
	/// float joined to an empty string, so 0.99f appears as its default float text with no currency
	/// sign.
	/// </summary>
	public void UpdateStoreTabs () {

		if (selectedStoreTab == "Tab1"){

			// The store map slider animator is at State 1 only on Tab4; every other tab sets it
			// back to 0.
			sliderAnimatorStoreMap.SetInteger ("State", 0);

			storeTab1content.SetActive (true);
			storeTab2content.SetActive (false);
			storeTab3content.SetActive (false);
			storeTab4content.SetActive (false);
			storeTab5content.SetActive (false);

			storeButton1.color = selectedTab;
			storeButton2.color = unSelectedTab;
			storeButton3.color = unSelectedTab;
			storeButton4.color = unSelectedTab;
			storeButton5.color = unSelectedTab;

			storeButton1.rectTransform.sizeDelta = new Vector2 (102f, 122.5f);
			storeButton2.rectTransform.sizeDelta = new Vector2 (102f, 110f);
			storeButton3.rectTransform.sizeDelta = new Vector2 (102f, 110f);
			storeButton4.rectTransform.sizeDelta = new Vector2 (102f, 110f);
			storeButton5.rectTransform.sizeDelta = new Vector2 (102f, 110f);

			if (PlayerPrefs.GetInt("hasPurchasedUnlimitedVisions") == 1){
				visionTabIapPriceHolder.SetActive (false);
				visionTabIapCheckmark.SetActive (true);
			}else{
				visionTabIapPriceText.text = unlimitedVisionsPriceFloat + "";
				visionTabIapPriceHolder.SetActive (true);
				visionTabIapCheckmark.SetActive (false);
			}


		}

		if (selectedStoreTab == "Tab2"){

			sliderAnimatorStoreMap.SetInteger ("State", 0);

			storeTab1content.SetActive (false);
			storeTab2content.SetActive (true);
			storeTab3content.SetActive (false);
			storeTab4content.SetActive (false);
			storeTab5content.SetActive (false);

			storeButton1.color = unSelectedTab;
			storeButton2.color = selectedTab;
			storeButton3.color = unSelectedTab;
			storeButton4.color = unSelectedTab;
			storeButton5.color = unSelectedTab;

			storeButton1.rectTransform.sizeDelta = new Vector2 (102f, 110f);
			storeButton2.rectTransform.sizeDelta = new Vector2 (102f, 122.5f);
			storeButton3.rectTransform.sizeDelta = new Vector2 (102f, 110f);
			storeButton4.rectTransform.sizeDelta = new Vector2 (102f, 110f);
			storeButton5.rectTransform.sizeDelta = new Vector2 (102f, 110f);

			if (PlayerPrefs.GetInt("hasPurchasedUnlimitedShields") == 1){
				shieldTabIapPriceHolder.SetActive (false);
				shieldTabIapCheckmark.SetActive (true);
			}else{
				shieldTabIapPriceText.text = unlimitedShieldsPriceFloat + "";
				shieldTabIapPriceHolder.SetActive (true);
				shieldTabIapCheckmark.SetActive (false);
			}

		}

		if (selectedStoreTab == "Tab3"){

			sliderAnimatorStoreMap.SetInteger ("State", 0);

			storeTab1content.SetActive (false);
			storeTab2content.SetActive (false);
			storeTab3content.SetActive (true);
			storeTab4content.SetActive (false);
			storeTab5content.SetActive (false);

			storeButton1.color = unSelectedTab;
			storeButton2.color = unSelectedTab;
			storeButton3.color = selectedTab;
			storeButton4.color = unSelectedTab;
			storeButton5.color = unSelectedTab;

			storeButton1.rectTransform.sizeDelta = new Vector2 (102f, 110f);
			storeButton2.rectTransform.sizeDelta = new Vector2 (102f, 110f);
			storeButton3.rectTransform.sizeDelta = new Vector2 (102f, 122.5f);
			storeButton4.rectTransform.sizeDelta = new Vector2 (102f, 110f);
			storeButton5.rectTransform.sizeDelta = new Vector2 (102f, 110f);

			if (PlayerPrefs.GetInt("hasPurchasedUnlimitedWealth") == 1){
				wealthTabIapPriceHolder.SetActive (false);
				wealthTabIapCheckmark.SetActive (true);
			}else{
				wealthTabIapPriceText.text = unlimitedWealthPriceFloat + "";
				wealthTabIapPriceHolder.SetActive (true);
				wealthTabIapCheckmark.SetActive (false);
			}
		}


		// Tab4 shows no prices; it redraws the map with UpdateMap(false, false) once its panel is
		// active.
		if (selectedStoreTab == "Tab4"){

			sliderAnimatorStoreMap.SetInteger ("State", 1);

			storeTab1content.SetActive (false);
			storeTab2content.SetActive (false);
			storeTab3content.SetActive (false);
			storeTab4content.SetActive (true);
			storeTab5content.SetActive (false);

			storeButton1.color = unSelectedTab;
			storeButton2.color = unSelectedTab;
			storeButton3.color = unSelectedTab;
			storeButton4.color = selectedTab;
			storeButton5.color = unSelectedTab;

			storeButton1.rectTransform.sizeDelta = new Vector2 (102f, 110f);
			storeButton2.rectTransform.sizeDelta = new Vector2 (102f, 110f);
			storeButton3.rectTransform.sizeDelta = new Vector2 (102f, 110f);
			storeButton4.rectTransform.sizeDelta = new Vector2 (102f, 122.5f);
			storeButton5.rectTransform.sizeDelta = new Vector2 (102f, 110f);

			UpdateMap (false, false);
		}

		if (selectedStoreTab == "Tab5"){

			sliderAnimatorStoreMap.SetInteger ("State", 0);

			storeTab1content.SetActive (false);
			storeTab2content.SetActive (false);
			storeTab3content.SetActive (false);
			storeTab4content.SetActive (false);
			storeTab5content.SetActive (true);

			storeButton1.color = unSelectedTab;
			storeButton2.color = unSelectedTab;
			storeButton3.color = unSelectedTab;
			storeButton4.color = unSelectedTab;
			storeButton5.color = selectedTab;

			storeButton1.rectTransform.sizeDelta = new Vector2 (102f, 110f);
			storeButton2.rectTransform.sizeDelta = new Vector2 (102f, 110f);
			storeButton3.rectTransform.sizeDelta = new Vector2 (102f, 110f);
			storeButton4.rectTransform.sizeDelta = new Vector2 (102f, 110f);
			storeButton5.rectTransform.sizeDelta = new Vector2 (102f, 122.5f);

			// Tab5 checks the same PlayerPrefs keys as Tabs 1 to 3 plus the double-coins flag. A
			// bought item therefore shows a checkmark both on its own tab and here.
			if (PlayerPrefs.GetInt("hasPurchasedUnlimitedShields") == 1){
				iapTabShieldIapPriceHolder.SetActive (false);
				iapTabShieldIapCheckmark.SetActive (true);
			}else{
				iapTabShieldIapPriceText.text = unlimitedShieldsPriceFloat + "";
				iapTabShieldIapPriceHolder.SetActive (true);
				iapTabShieldIapCheckmark.SetActive (false);
			}
						
			if (PlayerPrefs.GetInt("hasPurchasedUnlimitedVisions") == 1){
				iapTabVisionIapPriceHolder.SetActive (false);
				iapTabVisionIapCheckmark.SetActive (true);
			}else{
				iapTabVisionIapPriceText.text = unlimitedVisionsPriceFloat + "";
				iapTabVisionIapPriceHolder.SetActive (true);
				iapTabVisionIapCheckmark.SetActive (false);
			}
						
			if (PlayerPrefs.GetInt("hasPurchasedUnlimitedWealth") == 1){
				iapTabWealthIapPriceHolder.SetActive (false);
				iapTabWealthIapCheckmark.SetActive (true);
			}else{
				iapTabWealthIapPriceText.text = unlimitedWealthPriceFloat + "";
				iapTabWealthIapPriceHolder.SetActive (true);
				iapTabWealthIapCheckmark.SetActive (false);
			}

			if (PlayerPrefs.GetInt("hasPurchasedDoubleCoins") == 1){
				iapTabDoubleCoinsPriceHolder.SetActive (false);
				iapTabDoubleCoinsCheckmark.SetActive (true);
			}else{
				iaptabDoubleCoinsPriceText.text = doubleCoinsPriceFloat + "";
				iapTabDoubleCoinsPriceHolder.SetActive (true);
				iapTabDoubleCoinsCheckmark.SetActive (false);
			}

		}



	}

	/// <summary>
	/// Each fixed product passes its purchase-screen name with index 0; only boosters, burners and
	/// map upgrades pass a real index.
	/// </summary>
	public void ClickPurchaseUnlimitedVisions () {
		OpenPurchaseScreen ("VisionIap", 0);
	}

	public void ClickPurchaseUnlimitedShield () {
		OpenPurchaseScreen ("ShieldIap", 0);
	}

	public void ClickPurchaseUnlimitedWealth () {
		OpenPurchaseScreen ("WealthIap", 0);
	}

	public void ClickPurchaseDoubleCoins () {
		OpenPurchaseScreen ("DoubleCoins", 0);
	}

	public void ClickPurchaseBooster (int number) {
		OpenPurchaseScreen ("Booster", number);
	}

	public void ClickBurnerButton (int number) {
		// Reads the character at position number of the saved burnerOwnage string. Only 'a' opens
		// the purchase screen; any other character ignores the click. The string must be longer
		// than number or the indexer throws.
		if (PlayerPrefs.GetString ("burnerOwnage") [number] == 'a') {
			OpenPurchaseScreen ("Burner", number);
		}

	}

	/// <summary>
	/// type chooses the upgrade kind: 0 mines, 1 speed, 2 cold, 3 hot; other values do nothing. The
	/// row is found by climbing three parents from the UI object the EventSystem has selected, so
	/// the clicked button must sit exactly three levels below its row.
	/// </summary>
	public void PurchaseMapUpgrade (int type) {
		
		if (type == 0) {
			GameObject row = EventSystem.current.currentSelectedGameObject.transform.parent.parent.parent.gameObject;
			// Mines upgrades have no Hiscore gate and clear their new flag before the saved string
			// is read.
			removeMinesIsNew = false;
			UpdateMapNews ();
			int index = row.transform.GetSiblingIndex ();
			// Integer division takes one off for every full block of 11 siblings: sibling 5 stays
			// 5, sibling 11 becomes 10 and sibling 23 becomes 21. The result is the character
			// position in the saved upgrade string.
			index -= index / 11; 
			if (PlayerPrefs.GetString ("mapUpgradesMines") [index] == 'a') {
				OpenPurchaseScreen ("RemoveMines", index);
			}
		}

		if (type == 1) {
			// Types 1 to 3 need the saved Hiscore to reach their own requirement. A missing
			// Hiscore reads as 0. A failed check only shows the translated unlock message followed
			// by the threshold.
			if (PlayerPrefs.GetInt ("Hiscore") >= requirementToUpgrade2) {
				speedIsNew = false;
				UpdateMapNews ();
				GameObject row = EventSystem.current.currentSelectedGameObject.transform.parent.parent.parent.gameObject;
				int index = row.transform.GetSiblingIndex ();
				index -= index / 11; 

				// The speed character is turned into a number. 0 means not bought and opens the
				// purchase screen. Any other value saves the row in selectedIndexToChangeState,
				// which every ChangeUpgradeStateTo method writes to, and then opens the change
				// screen.
				int activeSpeedIndex = DataManager.instance.IntFromAlphabet (PlayerPrefs.GetString ("mapUpgradesSpeed") [index].ToString());

				if (activeSpeedIndex == 0) {
					OpenPurchaseScreen ("SpeedUpgrade", index);
				} else {
					selectedIndexToChangeState = index;
					OpenChangeUpgradeScreen (index);
				
				}

			} else {
				ShowNotification (Translator.instance.UnlockedAt () + " " + requirementToUpgrade2.ToString (), true);
			}
		}

		if (type == 2) {
			if (PlayerPrefs.GetInt ("Hiscore") >= requirementToUpgrade3) {
				coldUpgradeIsNew = false;
				UpdateMapNews ();
				GameObject row = EventSystem.current.currentSelectedGameObject.transform.parent.parent.parent.gameObject;
				int index = row.transform.GetSiblingIndex ();
				index -= index / 11; 
				if (PlayerPrefs.GetString ("mapUpgradesCold") [index] == 'a') {
					OpenPurchaseScreen ("ColdUpgrade", index);
				}
			} else {
				ShowNotification (Translator.instance.UnlockedAt () + " " + requirementToUpgrade3.ToString (), true);
			}
		}

		if (type == 3) {
			if (PlayerPrefs.GetInt ("Hiscore") >= requirementToUpgrade4) {
				hotUpgradeIsNew = false;
				UpdateMapNews ();
				GameObject row = EventSystem.current.currentSelectedGameObject.transform.parent.parent.parent.gameObject;
				int index = row.transform.GetSiblingIndex ();
				index -= index / 11; 
				if (PlayerPrefs.GetString ("mapUpgradesHot") [index] == 'a') {
					OpenPurchaseScreen ("HotUpgrade", index);
				}
			} else {
				ShowNotification (Translator.instance.UnlockedAt () + " " + requirementToUpgrade4.ToString (), true);
			}
		}
	}

	/// <summary>
	/// The guide hand appears only the first time: the hint flag is saved as 1 when it is shown, so
	/// every later opening hides it.
	/// </summary>
	public void OpenChangeUpgradeScreen(int index){
	

		if (PlayerPrefs.GetInt ("UpgradeScreenHint") != 1) {
			changeUpgradeStateGuideHand.SetActive (true);
			PlayerPrefs.SetInt ("UpgradeScreenHint", 1);
		} else {
			changeUpgradeStateGuideHand.SetActive (false);
		}
			
		changeUpgradeStateScreen.SetActive (true);
		UpdateChangeUpgradeScreen (index);
		SoundManager.instance.CurtainFunction ();

	}

	public void UpdateChangeUpgradeScreen(int index){
		// The label covers the hundred below index times 100. Index 3 gives "200-300", and index 0
		// gives "-100-0".
		changeUpgradeStateAreaText.text = (index * 100 - 100).ToString () + "-" + (index * 100).ToString ();

		// Hiscore is read once and compared with three thresholds; each pair of locked and
		// unlocked objects has exactly one side active.
		int hiscoreFromPrefs = PlayerPrefs.GetInt ("Hiscore");

		if (hiscoreFromPrefs >= requirementToUpgradeToSpeed){
			speedLockedObject.SetActive (false);
			speedUnlockedObject.SetActive (true);
		}else {
			speedLockedObject.SetActive (true);
			speedUnlockedObject.SetActive (false);
		}

		if (hiscoreFromPrefs >= requirementToUpgradeToSuperSlow){
			superSlowLockedObject.SetActive (false);
			superSlowUnlockedObject.SetActive (true);
		}else {
			superSlowLockedObject.SetActive (true);
			superSlowUnlockedObject.SetActive (false);
		}

		if (hiscoreFromPrefs >= requirementToUpgradeToSuperSpeed){
			superSpeedLockedObject.SetActive (false);
			superSpeedUnlockedObject.SetActive (true);
		}else {
			superSpeedLockedObject.SetActive (true);
			superSpeedUnlockedObject.SetActive (false);
		}

	}

	/// <summary>
	/// The curtain animator plays its closing state first; the coroutine turns the screen off half
	/// a second later so the animation has time to run. The screen therefore stays active during
	/// that half second.
	/// </summary>
	public void CloseChangeUpgradeScreen () {

		SoundManager.instance.CurtainFunction ();
		changeUpgradeStateCurtainAnimator.SetInteger ("State", 1);
		StartCoroutine (CloseChangeUpgradeScreenOrder ());
	}

	IEnumerator CloseChangeUpgradeScreenOrder () {
		yield return new WaitForSeconds (0.5f);
		changeUpgradeStateScreen.SetActive (false);
	}

	/// <summary>
	/// State b has no Hiscore gate. The letter is written at selectedIndexToChangeState in
	/// mapUpgradesSpeed. The map is then redrawn, with the first UpdateMap argument true only while
	/// the game-over screen is active, and the screen closes.
	/// </summary>
	public void ChangeUpgradeStateToB () {
		WriteSaveString (false, "b", selectedIndexToChangeState, "mapUpgradesSpeed");
		if (gameOverScreen.activeInHierarchy) {
			UpdateMap (true, true);
		} else {
			UpdateMap (false, true);
		}
		CloseChangeUpgradeScreen ();
	}

	/// <summary>
	/// States c to f each check their own Hiscore requirement. On failure only a notification is
	/// shown; nothing is written and the change screen stays open.
	/// </summary>
	public void ChangeUpgradeStateToC () {
		if (PlayerPrefs.GetInt ("Hiscore") >= requirementToUpgradeToSlow) {
			WriteSaveString (false, "c", selectedIndexToChangeState, "mapUpgradesSpeed");
			if (gameOverScreen.activeInHierarchy) {
				UpdateMap (true, true);
			} else {
				UpdateMap (false, true);
			}
			CloseChangeUpgradeScreen ();
		} else {
			ShowNotification (Translator.instance.UnlockedAt () + " " + requirementToUpgradeToSlow.ToString (), true);
		}
	}

	public void ChangeUpgradeStateToD () {
		if (PlayerPrefs.GetInt ("Hiscore") >= requirementToUpgradeToSpeed) {
			WriteSaveString (false, "d", selectedIndexToChangeState, "mapUpgradesSpeed");
			if (gameOverScreen.activeInHierarchy) {
				UpdateMap (true, true);
			} else {
				UpdateMap (false, true);
			}
			CloseChangeUpgradeScreen ();
		} else {
			ShowNotification (Translator.instance.UnlockedAt () + " " + requirementToUpgradeToSpeed.ToString (), true);
		}
	}

	public void ChangeUpgradeStateToE () {
		if (PlayerPrefs.GetInt ("Hiscore") >= requirementToUpgradeToSuperSlow) {
			WriteSaveString (false, "e", selectedIndexToChangeState, "mapUpgradesSpeed");
			if (gameOverScreen.activeInHierarchy) {
				UpdateMap (true, true);
			} else {
				UpdateMap (false, true);
			}
			CloseChangeUpgradeScreen ();
		} else {
			ShowNotification (Translator.instance.UnlockedAt () + " " + requirementToUpgradeToSuperSlow.ToString (), true);
		}
	}

	public void ChangeUpgradeStateToF () {
		if (PlayerPrefs.GetInt ("Hiscore") >= requirementToUpgradeToSuperSpeed) {
			WriteSaveString (false, "f", selectedIndexToChangeState, "mapUpgradesSpeed");
			if (gameOverScreen.activeInHierarchy) {
				UpdateMap (true, true);
			} else {
				UpdateMap (false, true);
			}
			CloseChangeUpgradeScreen ();
		} else {
			ShowNotification (Translator.instance.UnlockedAt () + " " + requirementToUpgradeToSuperSpeed.ToString (), true);
		}
	}

	/// <summary>
	/// Only character 1 of the mines string sets the flag: 'a' gives the red sprite and 'b' the
	/// green one. Any other character leaves the current sprite in place.
	/// </summary>
	public void UpdateGroundFlag () {

		if (PlayerPrefs.GetString ("mapUpgradesMines") [1].ToString () == "a") {
			groundFlag.sprite = redFlag;
		}

		if (PlayerPrefs.GetString ("mapUpgradesMines") [1].ToString () == "b") {
			groundFlag.sprite = greenFlag;
		}
	}
}
