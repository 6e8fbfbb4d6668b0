/*
 * Keeps the player's boosters, currencies, chests, hiscore and burner and steel bar ownership in
 * step between PlayerPrefs and the on-screen UI. Booster counts and ownership strings are written
 * to PlayerPrefs, and the Update methods copy fields or saved values into Text, Image and
 * GameObject state. Ownership for burners, steel bars and map upgrades is a saved string with one
 * character per item, indexed by the item's sibling position under a holder object.
 * WriteSaveString creates, pads and edits those strings, and the list and selection methods index
 * them directly, so a string must already cover every child before those methods run.
 */
using UnityEngine; 
using UnityEngine.UI; 
using System.Collections;
using System.Collections.Generic;

public partial class GameManager : MonoBehaviour 
{
	/// <summary>
	/// A negative amount spends boosters. The add animation and potion sound play only for gains. A
	/// booster number other than 1, 2 or 3 changes nothing but still refreshes the counters.
	/// </summary>
	public void ModifyBooster(int amount,int booster)
	{
		if (booster == 1) {
			booster1amount = booster1amount + amount;
			PlayerPrefs.SetInt("Booster1", booster1amount);
			if (amount > 0) {
				visionBoosterAddAnimator.SetTrigger("Add");
				SoundManager.instance.RandomPotionSound();
			}
		}
		if (booster == 2) {
			booster2amount = booster2amount + amount;
			PlayerPrefs.SetInt("Booster2", booster2amount);
			if (amount > 0) {
				shieldBoosterAddAnimator.SetTrigger("Add");
				SoundManager.instance.RandomPotionSound();
			}
		}
		if (booster == 3) {
			booster3amount = booster3amount + amount;
			PlayerPrefs.SetInt("Booster3", booster3amount);
			if (amount > 0) {
				wealthBoosterAddAnimator.SetTrigger("Add");
				SoundManager.instance.RandomPotionSound();
			}
		}
		UpdateBoosters();
	}
	public void UpdateCurrency()
	{
		currencyAmountText.text = currency+"";
	}

	public void UpdateSpecialCurrency()
	{
		specialCurrencyAmountText.text = specialCurrency+"";
	}

	public void UpdateBoosters()
	{
		// With the unlimited flag set, the number texts are hidden and the infinity objects are
		// shown in their place. The else branch only rewrites the numbers.
		if (unlimitedVisionsActivated == true) {
			foreach (Text booster1text in booster1texts) {
				booster1text.gameObject.SetActive(false);
			}
			foreach (GameObject inf in booster1infinities) {
				inf.SetActive(true);
			}
		} else {
			foreach (Text booster1text in booster1texts) {
				booster1text.text = booster1amount+"";
			}
		}
		if (unlimitedShieldsActivated == true) {
			foreach (Text booster2text in booster2texts) {
				booster2text.gameObject.SetActive(false);
			}
			foreach (GameObject inf in booster2infinities) {
				inf.SetActive(true);
			}
		} else {
			foreach (Text booster2text in booster2texts) {
				booster2text.text = booster2amount+"";
			}
		}
		if (unlimitedWealthsActivated == true) {
			foreach (Text booster3text in booster3texts) {
				booster3text.gameObject.SetActive(false);
			}
			foreach (GameObject inf in booster3infinities) {
				inf.SetActive(true);
			}
		} else {
			foreach (Text booster3text in booster3texts) {
				booster3text.text = booster3amount+"";
			}
		}
	}

	public void UpdateChestTexts(bool delayed)
	{
		if (delayed == false) {
			chestAmountText.text = chestAmount+"";
		} else {
			addChestAnimator.SetTrigger("Add");
			StartCoroutine(UpdateChestTextWithDelay());
		}
	}

	IEnumerator UpdateChestTextWithDelay()
	{
		yield return new WaitForSeconds(0.3f);
		chestAmountText.text = chestAmount+"";
	}

	public void UpdateHiscore()
	{
		// GetInt returns 0 when no hiscore has been saved yet.
		hiscoreAmountText.text = PlayerPrefs.GetInt("Hiscore")+"";
	}

	public void UpdateBurnerUserInterfaceList()
	{
		// Each row's sibling index selects its power, sprite, price and ownership character, so
		// the row order must match the list order. Within a row, child 1/0/0 is the item image,
		// 1/1/0 the power text, 2/0/1 the price panel and 2/0/2 the owned marker.
		foreach (Transform child in burnerUiHolder.transform) {
			child.GetChild(1).GetChild(1).GetChild(0).GetComponent<Text>().text = burnerPowerList[child.GetSiblingIndex()]+"";
			child.GetChild(1).GetChild(0).GetChild(0).GetComponent<Image>().sprite = burnerSpritesList[child.GetSiblingIndex()];
			FixImageSize(child.GetChild(1).GetChild(0).GetChild(0).GetComponent<Image>(),0,0);

			// The character 'b' marks an owned burner. Any other character shows the price and the
			// not-owned tint.
			if (PlayerPrefs.GetString("burnerOwnage")[child.GetSiblingIndex()] == 'b') {
				child.GetChild(2).GetChild(0).GetChild(1).gameObject.SetActive(false);
				child.GetChild(2).GetChild(0).GetChild(2).gameObject.SetActive(true);
				child.GetChild(1).GetChild(0).GetChild(0).GetComponent<Image>().color = ownedItem;
			} else {
				child.GetChild(2).GetChild(0).GetChild(1).gameObject.SetActive(true);
				child.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetComponent<Text>().text = burnerPricesList[child.GetSiblingIndex()]+"";
				child.GetChild(2).GetChild(0).GetChild(2).gameObject.SetActive(false);
				child.GetChild(1).GetChild(0).GetChild(0).GetComponent<Image>().color = notOwnedItem;
			}
		}
	}

	public void UpdateSteelbarUserInterfaceList()
	{
		foreach (Transform child in steelbarUiHolder.transform) {
			child.GetChild(1).GetChild(0).GetChild(0).GetComponent<Image>().sprite = steelbarSprites[child.GetSiblingIndex()];
			FixImageSize(child.GetChild(1).GetChild(0).GetChild(0).GetComponent<Image>(),0,0);

			if (PlayerPrefs.GetString("steelbarOwnage")[child.GetSiblingIndex()] == 'b') {
				child.GetChild(2).GetChild(0).GetChild(1).gameObject.SetActive(false);
				child.GetChild(2).GetChild(0).GetChild(2).gameObject.SetActive(true);
				child.GetChild(1).GetChild(0).GetChild(0).GetComponent<Image>().color = ownedSteelbar;
			} else {
				child.GetChild(2).GetChild(0).GetChild(1).gameObject.SetActive(true);
				// Unowned bars show their hiscore requirement where burners show a price.
				child.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetComponent<Text>().text = steelbarRequirements[child.GetSiblingIndex()]+"";
				child.GetChild(2).GetChild(0).GetChild(2).gameObject.SetActive(false);
				child.GetChild(1).GetChild(0).GetChild(0).GetComponent<Image>().color = notOwnedItem;
			}
		}
	}

	public void FixImageSize(Image entryImage, int maxWidth, int maxHeight)
	{
		// The size comes from the sprite's whole texture in pixels, so the image is shown at
		// native resolution.
		entryImage.rectTransform.sizeDelta = new Vector2(entryImage.sprite.texture.width,entryImage.sprite.texture.height);
	}
		
	public void UpdateBurner()
	{
		// The burner is switched only when IntFromAlphabet maps the selected burner's ownership
		// character to 1. Otherwise the previously shown burner stays active.
		if (DataManager.instance.IntFromAlphabet (PlayerPrefs.GetString ("burnerOwnage") [selectedBurner].ToString ()) == 1) {
			foreach (Transform child in burnerHolder.transform) {
				child.gameObject.SetActive (false);
			}
			burnerHolder.transform.GetChild (selectedBurner).gameObject.SetActive (true);
		}
	}

	public void UpdateSteelbar()
	{
		if (DataManager.instance.IntFromAlphabet (PlayerPrefs.GetString ("steelbarOwnage") [selectedSteelbar].ToString ()) == 1) {
			foreach (Transform child in steelbarFullCollidersHolder.transform) {
				child.gameObject.SetActive (false);
			}
			// The bottom collider, the active full-collider set, the sprite and the three trails
			// all take their size from the same index. For a width of 1.0, the colored and hot
			// trails get 0.9 and the black trail 1.0, so the black trail shows as a border.
			steelbarBottomCollider.size = new Vector2 (bottomColliderWidths [selectedSteelbar], steelbarBottomCollider.size.y);
			steelbarFullCollidersHolder.transform.GetChild (selectedSteelbar).gameObject.SetActive (true);
			hotObjectSprite.sprite = steelbarSprites [selectedSteelbar];
			objectTrailColored.startWidth = bottomColliderWidths [selectedSteelbar]-0.1f;
			objectTrailColored.endWidth = bottomColliderWidths [selectedSteelbar]-0.1f;
			objectTrailBlack.startWidth = bottomColliderWidths [selectedSteelbar];
			objectTrailBlack.endWidth = bottomColliderWidths [selectedSteelbar];
			objectTrailHot.startWidth = bottomColliderWidths [selectedSteelbar]-0.1f;
			objectTrailHot.endWidth = bottomColliderWidths [selectedSteelbar]-0.1f;
		}
	}

	public void SaveSteelbars()
	{
		// Every bar whose requirement the saved hiscore meets is marked. For example, a hiscore of
		// 120 with requirements 0, 100 and 200 marks indexes 0 and 1.
		int hiscore = PlayerPrefs.GetInt ("Hiscore");
		int index = 0;
		foreach (int requirement in steelbarRequirements) {
			if (hiscore >= requirement) {
				// Bars are only ever marked, never unmarked.
				WriteSaveString (false, "b", index, "steelbarOwnage");
			}
			index++;
		}
	}

	public void WriteSaveString(bool addOnlyNewZeros, string newState, int index, string saveType)
	{
		string currentState = null;
		string newStateString = "";
		GameObject holder = null;
		// An unrecognised key leaves holder null, and then nothing is read or saved.
		if (saveType == "burnerOwnage") {
			holder = burnerHolder;
		}
		if (saveType == "steelbarOwnage") {
			holder = steelbarUiHolder;
		}
		if (saveType == "mapUpgradesMines") {
			holder = upgradeMapListHolder;
		}
		if (saveType == "mapUpgradesSpeed") {
			holder = upgradeMapListHolder;
		}
		if (saveType == "mapUpgradesCold") {
			holder = upgradeMapListHolder;
		}
		if (saveType == "mapUpgradesHot") {
			holder = upgradeMapListHolder;
		}
		if (saveType == "mapReaches") {
			holder = upgradeMapListHolder;
		}

		if (holder != null) {
			if (PlayerPrefs.HasKey (saveType) == true) {
				currentState = PlayerPrefs.GetString (saveType);
			} else {
				// When nothing is saved yet, the default has one 'a' per child, except that the
				// first burner or steel bar starts as 'b'.
				foreach (Transform child in holder.transform) {
					if (child.GetSiblingIndex () == 0) {
						if (saveType == "burnerOwnage" || saveType == "steelbarOwnage") {
							newStateString = newStateString + "b";
						} else {
							newStateString = newStateString + "a";
						}
					} else {
						newStateString = newStateString + "a";
					}
				}
			}
			if (currentState != null) {
				newStateString = currentState;
			}
			// Padding with 'a' lets new children be added after a save. For example, a saved "ba"
			// under four children becomes "baaa".
			if (holder.transform.childCount > newStateString.Length) {
				for (int i = (holder.transform.childCount - newStateString.Length), y = 0; y < i; y++) {
					newStateString = newStateString + "a";
				}
			}
			// When addOnlyNewZeros is true, the call only creates or pads the string and stores
			// it. When it is false, index must fall inside the string.
			if (addOnlyNewZeros == false) {
				string currentOwnedThing = newStateString [index].ToString ();

				// For every key except mapUpgradesSpeed, the current character is kept if
				// IntFromAlphabet rates it at least as high as newState, so those values cannot go
				// down. The speed value can be set to any state.
				if (saveType != "mapUpgradesSpeed") {
					if(DataManager.instance.IntFromAlphabet (currentOwnedThing) >= DataManager.instance.IntFromAlphabet (newState)){
						newState = currentOwnedThing;
					}
				}

				System.Text.StringBuilder updatedState = new System.Text.StringBuilder (newStateString);
				// char.Parse needs newState to be exactly one character long.
				updatedState [index] = char.Parse (newState);
				newStateString = updatedState.ToString ();
			}
			PlayerPrefs.SetString (saveType, newStateString);
		}
	}
}
