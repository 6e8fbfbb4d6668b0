/*
 * Drives one shared purchase panel, the offer screens and the settings screen. OpenPurchaseScreen
 * resets the panel, then sets it up for one identifier. For in-game items it stores the choice in
 * itemSelectedForPurchase and itemSelectedForPurchaseNum; for the in-app items it stores
 * currentIapItemIdentifierSelectedForPurchase instead. ConfirmPurchase later reads the stored pair
 * back, works out the price again with the same formula that was displayed, and either spends
 * currency and grants the item or opens the chest or diamond offer. Each screen closes in two
 * steps: its curtain animator is set to state 1, then a coroutine waits 0.5 seconds before
 * deactivating the screen object.
 */
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityEngine;
using System.IO;
using System;
using System.Collections.Generic;
using System.Collections;

public partial class GameManager : MonoBehaviour
{
    /// <summary>
    /// Each identifier is tested with its own if rather than else-if, so an unknown identifier just
    /// leaves the panel in its reset state. What num means depends on the branch: the upgrade
    /// branches use it as a band, Burner uses it as a list index, and Booster uses it as a pack
    /// number from 1 to 9. The in-app branches do not touch itemSelectedForPurchase, so that field
    /// keeps whatever the previous open wrote.
    /// </summary>
    public void OpenPurchaseScreen(string identifier, int num)
    {
        // Booster holders are set to state 0 while the panel is up. ClosePurchaseScreenOrder sets
        // them back to 1 only when the store and game-over screens are both inactive.
        visionBoosterHolderAnimator.SetInteger("State", 0);
        wealthBoosterHolderAnimator.SetInteger("State", 0);
        shieldBoosterHolderAnimator.SetInteger("State", 0);
        SoundManager.instance.CurtainFunction();
        // This reset block has to run before the branches. Each branch only switches on what it
        // needs, so without the reset, buttons, price holders or amount labels from the previously
        // shown item would stay visible.
        purchaseScreenPurchaseButtonCoin.SetActive(false);
        purchaseScreenPurchaseButtonDiamond.SetActive(false);
        purchaseScreenCoinAmount.text = string.Empty;
        purchaseScreenIapPriceText.text = string.Empty;
        purchaseScreen.SetActive(true);
        purchaseScreenCoinPriceHolder.SetActive(false);
        purchaseScreenAdPriceHolder.SetActive(false);
        purchaseScreenIapPurchaseButton.SetActive(false);
        purchaseScreenPurchaseButton.SetActive(true);
        purchaseScreenDisablesAdsTextObject.SetActive(false);
        // ownedItem is the default tint. Only the Burner branch overrides it, with notOwnedItem.
        purchaseScreenItemImage.color = ownedItem;
        purchaseScreenInfiniteAmount.SetActive(false);
        purchaseScreenAmountHolder.SetActive(false);


        // The four in-app branches share one layout: the info holder sits at the origin, the layer
        // text is empty, and the in-app button replaces the normal purchase button. The price is
        // shown by joining a float with an empty string, which formats it with the float's default
        // ToString.
        if (identifier == "DoubleCoins")
        {
            purchaseScreenInfoHolder.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 0f);
            purchaseScreenLayerText.text = string.Empty;
            currentIapItemIdentifierSelectedForPurchase = "doubleCoins";
            purchaseScreenIapPurchaseButton.SetActive(true);
            purchaseScreenPurchaseButton.SetActive(false);
            purchaseScreenItemImage.sprite = doubleCoinsSprite;
            // The image is sized to the pixel width and height of the sprite's texture, so the
            // panel shows each item at that texture's size.
            purchaseScreenItemImage.GetComponent<RectTransform>().sizeDelta = new Vector2(
                purchaseScreenItemImage.sprite.texture.width, purchaseScreenItemImage.sprite.texture.height);
            purchaseScreenHeaderText.text = Translator.instance.DoubleCoins();
            purchaseScreenInfoText.text = Translator.instance.DoubleCoinsDesc();
            purchaseScreenIapPriceText.text = doubleCoinsPriceFloat + string.Empty;

            // Only the presence of the "PurchasedSomething" key is checked, never its value. The
            // ads-disable note shows only while that key is absent.
            if (!PlayerPrefs.HasKey("PurchasedSomething"))
            {
                purchaseScreenDisablesAdsTextObject.SetActive(true);
            }
        }

        if (identifier == "ShieldIap")
        {
            purchaseScreenInfoHolder.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 0f);
            purchaseScreenLayerText.text = string.Empty;
            currentIapItemIdentifierSelectedForPurchase = "unlimitedShields";
            purchaseScreenIapPurchaseButton.SetActive(true);
            purchaseScreenPurchaseButton.SetActive(false);
            purchaseScreenItemImage.sprite = unlimitedShieldsSprite;
            purchaseScreenItemImage.GetComponent<RectTransform>().sizeDelta = new Vector2(
                purchaseScreenItemImage.sprite.texture.width, purchaseScreenItemImage.sprite.texture.height);
            purchaseScreenHeaderText.text = Translator.instance.UnlimitedReds();
            purchaseScreenInfoText.text = Translator.instance.UnlimitedRedPotion();
            // The amount label is cleared and the separate infinite-amount object is shown instead
            // of a number.
            purchaseScreenAmountText.text = string.Empty;
            purchaseScreenInfiniteAmount.SetActive(true);
            purchaseScreenAmountHolder.SetActive(true);
            purchaseScreenIapPriceText.text = unlimitedShieldsPriceFloat + string.Empty;

            if (!PlayerPrefs.HasKey("PurchasedSomething"))
            {
                purchaseScreenDisablesAdsTextObject.SetActive(true);
            }
        }

        if (identifier == "VisionIap")
        {
            purchaseScreenInfoHolder.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 0f);
            purchaseScreenLayerText.text = string.Empty;
            currentIapItemIdentifierSelectedForPurchase = "unlimitedVisions";
            purchaseScreenIapPurchaseButton.SetActive(true);
            purchaseScreenPurchaseButton.SetActive(false);
            purchaseScreenItemImage.sprite = unlimitedVisionsSprite;
            purchaseScreenItemImage.GetComponent<RectTransform>().sizeDelta = new Vector2(
                purchaseScreenItemImage.sprite.texture.width, purchaseScreenItemImage.sprite.texture.height);
            purchaseScreenHeaderText.text = Translator.instance.UnlimitedPurples();
            purchaseScreenInfoText.text = Translator.instance.UnlimitedPurplePotion();
            purchaseScreenAmountText.text = string.Empty;
            purchaseScreenInfiniteAmount.SetActive(true);
            purchaseScreenAmountHolder.SetActive(true);
            purchaseScreenIapPriceText.text = unlimitedVisionsPriceFloat + string.Empty;

            if (!PlayerPrefs.HasKey("PurchasedSomething"))
            {
                purchaseScreenDisablesAdsTextObject.SetActive(true);
            }
        }

        if (identifier == "WealthIap")
        {
            purchaseScreenInfoHolder.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 0f);
            purchaseScreenLayerText.text = string.Empty;
            currentIapItemIdentifierSelectedForPurchase = "unlimitedWealth";
            purchaseScreenIapPurchaseButton.SetActive(true);
            purchaseScreenPurchaseButton.SetActive(false);
            purchaseScreenItemImage.sprite = unlimitedWealthSprite;
            purchaseScreenItemImage.GetComponent<RectTransform>().sizeDelta = new Vector2(
                purchaseScreenItemImage.sprite.texture.width, purchaseScreenItemImage.sprite.texture.height);
            purchaseScreenHeaderText.text = Translator.instance.UnlimitedYellows();
            purchaseScreenInfoText.text = Translator.instance.UnlimitedYellowPotion();
            purchaseScreenAmountText.text = string.Empty;
            purchaseScreenInfiniteAmount.SetActive(true);
            purchaseScreenAmountHolder.SetActive(true);
            purchaseScreenIapPriceText.text = unlimitedWealthPriceFloat + string.Empty;

            if (!PlayerPrefs.HasKey("PurchasedSomething"))
            {
                purchaseScreenDisablesAdsTextObject.SetActive(true);
            }
        }

        // All four banded upgrades move the info holder down by 24 to make room for the layer
        // text. That text is built from num; for example, num 3 gives "200-300". Cold costs 50 per
        // band, so num 3 shows 150, and uses the coin button.
        if (identifier == "ColdUpgrade")
        {
            purchaseScreenInfoHolder.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, -24f);
            purchaseScreenLayerText.text = (num - 1) * 100 + "-" + num * 100 + string.Empty;
            // Coin and diamond items both use purchaseScreenCoinPriceHolder for the price. Only
            // the active purchase button shows which currency applies.
            purchaseScreenPurchaseButtonCoin.SetActive(true);
            purchaseScreenCoinPriceHolder.SetActive(true);
            itemSelectedForPurchase = "ColdUpgrade";
            itemSelectedForPurchaseNum = num;
            purchaseScreenPriceText.text = 50 * num + string.Empty;
            purchaseScreenItemImage.sprite = coldUpgradeSpriteBig;
            purchaseScreenItemImage.GetComponent<RectTransform>().sizeDelta = new Vector2(
                purchaseScreenItemImage.sprite.texture.width, purchaseScreenItemImage.sprite.texture.height);
            purchaseScreenHeaderText.text = Translator.instance.ColdUpgrade();
            purchaseScreenInfoText.text = Translator.instance.ColdUpgradeDesc();
        }

        // Hot costs 2 per band and uses the diamond button; for example, num 3 shows 6.
        // ConfirmPurchase checks specialCurrency against the same 2 * num.
        if (identifier == "HotUpgrade")
        {
            purchaseScreenInfoHolder.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, -24f);
            purchaseScreenLayerText.text = (num - 1) * 100 + "-" + num * 100 + string.Empty;
            purchaseScreenPurchaseButtonDiamond.SetActive(true);
            purchaseScreenCoinPriceHolder.SetActive(true);
            itemSelectedForPurchase = "HotUpgrade";
            itemSelectedForPurchaseNum = num;
            purchaseScreenPriceText.text = 2 * num + string.Empty;
            purchaseScreenItemImage.sprite = hotUpgradeSpriteBig;
            purchaseScreenItemImage.GetComponent<RectTransform>().sizeDelta = new Vector2(
                purchaseScreenItemImage.sprite.texture.width, purchaseScreenItemImage.sprite.texture.height);
            purchaseScreenHeaderText.text = Translator.instance.HotUpgrade();
            purchaseScreenInfoText.text = Translator.instance.HotUpgradeDesc();
        }

        // Remove Mines costs 10 coins per band; for example, num 2 shows 20. The charge in
        // ConfirmPurchase uses the same formula.
        if (identifier == "RemoveMines")
        {
            purchaseScreenInfoHolder.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, -24f);
            purchaseScreenLayerText.text = (num - 1) * 100 + "-" + num * 100 + string.Empty;
            purchaseScreenPurchaseButtonCoin.SetActive(true);
            purchaseScreenCoinPriceHolder.SetActive(true);
            itemSelectedForPurchase = "RemoveMines";
            itemSelectedForPurchaseNum = num;
            purchaseScreenPriceText.text = 10 * num + string.Empty;
            purchaseScreenItemImage.sprite = removeMinesSprite;
            purchaseScreenItemImage.GetComponent<RectTransform>().sizeDelta = new Vector2(
                purchaseScreenItemImage.sprite.texture.width, purchaseScreenItemImage.sprite.texture.height);
            purchaseScreenHeaderText.text = Translator.instance.RemoveMines();
            purchaseScreenInfoText.text = Translator.instance.RemoveMinesDesc();
        }

        // Speed costs exactly num diamonds, so band 4 costs 4. This is the only banded upgrade
        // that opens a follow-up screen after purchase.
        if (identifier == "SpeedUpgrade")
        {
            purchaseScreenInfoHolder.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, -24f);
            purchaseScreenLayerText.text = (num - 1) * 100 + "-" + num * 100 + string.Empty;
            purchaseScreenPurchaseButtonDiamond.SetActive(true);
            purchaseScreenCoinPriceHolder.SetActive(true);
            itemSelectedForPurchase = "SpeedUpgrade";
            itemSelectedForPurchaseNum = num;
            purchaseScreenPriceText.text = num + string.Empty;
            purchaseScreenItemImage.sprite = slowSpriteMedium;
            purchaseScreenItemImage.GetComponent<RectTransform>().sizeDelta = new Vector2(purchaseScreenItemImage.sprite.texture.width, purchaseScreenItemImage.sprite.texture.height);
            purchaseScreenHeaderText.text = Translator.instance.Boost();
            purchaseScreenInfoText.text = Translator.instance.BoostDesc();
        }

        // num indexes burnerPricesList, burnerPowerList and burnerSpritesList together, so it must
        // be a valid index in all three, or the lookup throws. This is the only branch that tints
        // the image with notOwnedItem.
        if (identifier == "Burner")
        {
            purchaseScreenInfoHolder.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 0f);
            purchaseScreenLayerText.text = string.Empty;
            purchaseScreenItemImage.color = notOwnedItem;
            purchaseScreenPurchaseButtonCoin.SetActive(true);
            purchaseScreenCoinPriceHolder.SetActive(true);
            purchaseScreenBurnerPowerHolder.SetActive(true);
            itemSelectedForPurchase = "Burner";
            itemSelectedForPurchaseNum = num;
            purchaseScreenPriceText.text = burnerPricesList[num] + string.Empty;
            purchaseScreenBurnerPowerText.text = burnerPowerList[num] + string.Empty;
            purchaseScreenItemImage.sprite = burnerSpritesList[num];
            purchaseScreenItemImage.GetComponent<RectTransform>().sizeDelta = new Vector2(
                purchaseScreenItemImage.sprite.texture.width, purchaseScreenItemImage.sprite.texture.height);
            purchaseScreenHeaderText.text = Translator.instance.Burner();
            // The reset block does not hide the burner power holder. This else hides it for every
            // identifier other than Burner.
            purchaseScreenInfoText.text = Translator.instance.BurnerDesc();}else{purchaseScreenBurnerPowerHolder.SetActive(false);
        }

        // Packs 1–3 show PurplePotion, 4–6 RedPotion and 7–9 YellowPotion, each in amounts 1, 5
        // and 10. Packs 1–6 are priced in coins and 7–9 in diamonds. A num outside 1–9 shows no
        // purchase button, and the price text and sprite stay as the previous open left them.
        if (identifier == "Booster")
        {
            purchaseScreenInfoHolder.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 0f);
            purchaseScreenLayerText.text = string.Empty;
            purchaseScreenAmountHolder.SetActive(true);
            purchaseScreenCoinPriceHolder.SetActive(true);
            itemSelectedForPurchase = "Booster";
            itemSelectedForPurchaseNum = num;

            // The amount label is set here as a literal. It must match the first argument
            // ModifyBooster receives for the same pack in ConfirmPurchase.
            if (num == 1)
            {
                purchaseScreenPriceText.text = booster1price + string.Empty;
                purchaseScreenItemImage.sprite = booster1sprite;
                purchaseScreenItemImage.GetComponent<RectTransform>().sizeDelta = new Vector2(
                    purchaseScreenItemImage.sprite.texture.width, purchaseScreenItemImage.sprite.texture.height);
                purchaseScreenHeaderText.text = Translator.instance.PurplePotion();
                purchaseScreenAmountText.text = "1";
                purchaseScreenInfoText.text = Translator.instance.PurplePotionDesc();
                purchaseScreenPurchaseButtonCoin.SetActive(true);
            }

            if (num == 2)
            {
                purchaseScreenPriceText.text = booster2price + string.Empty;
                purchaseScreenItemImage.sprite = booster2sprite;
                purchaseScreenItemImage.GetComponent<RectTransform>().sizeDelta = new Vector2(
                    purchaseScreenItemImage.sprite.texture.width, purchaseScreenItemImage.sprite.texture.height);
                purchaseScreenHeaderText.text = Translator.instance.PurplePotion();
                purchaseScreenAmountText.text = "5";
                purchaseScreenInfoText.text = Translator.instance.PurplePotionDesc();
                purchaseScreenPurchaseButtonCoin.SetActive(true);
            }

            if (num == 3)
            {
                purchaseScreenPriceText.text = booster3price + string.Empty;
                purchaseScreenItemImage.sprite = booster3sprite;
                purchaseScreenItemImage.GetComponent<RectTransform>().sizeDelta = new Vector2(
                    purchaseScreenItemImage.sprite.texture.width, purchaseScreenItemImage.sprite.texture.height);
                purchaseScreenHeaderText.text = Translator.instance.PurplePotion();
                purchaseScreenAmountText.text = "10";
                purchaseScreenInfoText.text = Translator.instance.PurplePotionDesc();
                purchaseScreenPurchaseButtonCoin.SetActive(true);
            }

            if (num == 4)
            {
                purchaseScreenPriceText.text = booster4price + string.Empty;
                purchaseScreenItemImage.sprite = booster4sprite;
                purchaseScreenItemImage.GetComponent<RectTransform>().sizeDelta = new Vector2(
                    purchaseScreenItemImage.sprite.texture.width, purchaseScreenItemImage.sprite.texture.height);
                purchaseScreenHeaderText.text = Translator.instance.RedPotion();
                purchaseScreenAmountText.text = "1";
                purchaseScreenInfoText.text = Translator.instance.RedPotionDesc();
                purchaseScreenPurchaseButtonCoin.SetActive(true);
            }

            if (num == 5)
            {
                purchaseScreenPriceText.text = booster5price + string.Empty;
                purchaseScreenItemImage.sprite = booster5sprite;
                purchaseScreenItemImage.GetComponent<RectTransform>().sizeDelta = new Vector2(
                    purchaseScreenItemImage.sprite.texture.width, purchaseScreenItemImage.sprite.texture.height);
                purchaseScreenHeaderText.text = Translator.instance.RedPotion();
                purchaseScreenAmountText.text = "5";
                purchaseScreenInfoText.text = Translator.instance.RedPotionDesc();
                purchaseScreenPurchaseButtonCoin.SetActive(true);
            }

            if (num == 6)
            {
                purchaseScreenPriceText.text = booster6price + string.Empty;
                purchaseScreenItemImage.sprite = booster6sprite;
                purchaseScreenItemImage.GetComponent<RectTransform>().sizeDelta = new Vector2(
                    purchaseScreenItemImage.sprite.texture.width, purchaseScreenItemImage.sprite.texture.height);
                purchaseScreenHeaderText.text = Translator.instance.RedPotion();
                purchaseScreenAmountText.text = "10";
                purchaseScreenInfoText.text = Translator.instance.RedPotionDesc();
                purchaseScreenPurchaseButtonCoin.SetActive(true);
            }

            if (num == 7)
            {
                purchaseScreenPriceText.text = booster7price + string.Empty;
                purchaseScreenItemImage.sprite = booster7sprite;
                purchaseScreenItemImage.GetComponent<RectTransform>().sizeDelta = new Vector2(
                    purchaseScreenItemImage.sprite.texture.width, purchaseScreenItemImage.sprite.texture.height);
                purchaseScreenHeaderText.text = Translator.instance.YellowPotion();
                purchaseScreenAmountText.text = "1";
                purchaseScreenInfoText.text = Translator.instance.YellowPotionDesc();
                // From pack 7 onward the diamond button is used. This matches ConfirmPurchase,
                // which checks specialCurrency for packs 7–9.
                purchaseScreenPurchaseButtonDiamond.SetActive(true);
            }

            if (num == 8)
            {
                purchaseScreenPriceText.text = booster8price + string.Empty;
                purchaseScreenItemImage.sprite = booster8sprite;
                purchaseScreenItemImage.GetComponent<RectTransform>().sizeDelta = new Vector2(
                    purchaseScreenItemImage.sprite.texture.width, purchaseScreenItemImage.sprite.texture.height);
                purchaseScreenHeaderText.text = Translator.instance.YellowPotion();
                purchaseScreenAmountText.text = "5";
                purchaseScreenInfoText.text = Translator.instance.YellowPotionDesc();
                purchaseScreenPurchaseButtonDiamond.SetActive(true);
            }

            if (num == 9)
            {
                purchaseScreenPriceText.text = booster9price + string.Empty;
                purchaseScreenItemImage.sprite = booster9sprite;
                purchaseScreenItemImage.GetComponent<RectTransform>().sizeDelta = new Vector2(
                    purchaseScreenItemImage.sprite.texture.width, purchaseScreenItemImage.sprite.texture.height);
                purchaseScreenHeaderText.text = Translator.instance.YellowPotion();
                purchaseScreenAmountText.text = "10";
                purchaseScreenInfoText.text = Translator.instance.YellowPotionDesc();
                purchaseScreenPurchaseButtonDiamond.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Setting the curtain state starts the closing animation. The coroutine then deactivates the
    /// panel half a second later, so callers see it still active for that time.
    /// </summary>
    public void ClosePurchaseScreen()
    {
        confirmPurchaseCurtainAnimator.SetInteger("State", 1);
        StartCoroutine(ClosePurchaseScreenOrder());
    }

    private IEnumerator ClosePurchaseScreenOrder()
    {
        SoundManager.instance.CurtainFunction();
        yield return new WaitForSeconds(0.5f);
        purchaseScreen.SetActive(false);

        // Booster holders come back only when neither the store nor the game-over screen is
        // showing. Otherwise they stay in the state 0 that OpenPurchaseScreen set.
        if (!storeScreen.activeInHierarchy && !gameOverScreen.activeInHierarchy)
        {
            visionBoosterHolderAnimator.SetInteger("State", 1);
            wealthBoosterHolderAnimator.SetInteger("State", 1);
            shieldBoosterHolderAnimator.SetInteger("State", 1);
        }
    }

    /// <summary>
    /// All branches compare the same string, so at most one runs. The balance check uses &gt;=, so
    /// an exact balance is enough. If funds fall short, coin items open the chest offer and diamond
    /// items open the diamond offer, and the purchase panel stays open. Each price here is
    /// recomputed and must match what OpenPurchaseScreen displayed.
    /// </summary>
    public void ConfirmPurchase()
    {
        if (itemSelectedForPurchase == "RemoveMines")
        {
            // For example, band 2 costs 2 * 10 = 20, so a currency of exactly 20 passes and leaves
            // 0.
            if (currency >= itemSelectedForPurchaseNum * 10)
            {
                ModifyCurrency(-itemSelectedForPurchaseNum * 10);
                // The mines, cold, hot and burner purchases pass "b" to WriteSaveString; only
                // speed passes "c". The bought num is written under the key named last.
                WriteSaveString(false, "b", itemSelectedForPurchaseNum, "mapUpgradesMines");
                // The map and ground-flag refreshes run only after the save write for this
                // purchase.
                UpdateMap(false, true);
                UpdateGroundFlag();
                ClosePurchaseScreen();
                SoundManager.instance.PurchaseSound();
            }
            else
            {
                OfferChest();
            }
        }

        if (itemSelectedForPurchase == "SpeedUpgrade")
        {
            // Speed costs num diamonds; for example, band 4 needs a specialCurrency of at least 4.
            if (specialCurrency >= itemSelectedForPurchaseNum)
            {
                ModifySpecialCurrency(-itemSelectedForPurchaseNum);
                WriteSaveString(false, "c", itemSelectedForPurchaseNum, "mapUpgradesSpeed");
                UpdateMap(false, true);
                UpdateGroundFlag();
                ClosePurchaseScreen();
                SoundManager.instance.PurchaseSound();
                // Only the speed upgrade opens a follow-up screen after purchase. It is passed the
                // band that was just bought, which the ChangeUpgradeStateTo handlers then write to.
                selectedIndexToChangeState = itemSelectedForPurchaseNum;
                OpenChangeUpgradeScreen(itemSelectedForPurchaseNum);
            }
            else
            {
                OfferDiamonds();
            }
        }

        if (itemSelectedForPurchase == "ColdUpgrade")
        {
            // Cold costs 50 per band; for example, band 3 needs at least 150 coins.
            if (currency >= itemSelectedForPurchaseNum * 50)
            {
                ModifyCurrency(-itemSelectedForPurchaseNum * 50);
                WriteSaveString(false, "b", itemSelectedForPurchaseNum, "mapUpgradesCold");
                UpdateMap(false, true);
                UpdateGroundFlag();
                ClosePurchaseScreen();
                SoundManager.instance.PurchaseSound();
            }
            else
            {
                OfferChest();
            }
        }

        if (itemSelectedForPurchase == "HotUpgrade")
        {
            // Hot costs 2 per band; for example, band 3 needs at least 6 diamonds.
            if (specialCurrency >= itemSelectedForPurchaseNum * 2)
            {
                ModifySpecialCurrency(-itemSelectedForPurchaseNum * 2);
                WriteSaveString(false, "b", itemSelectedForPurchaseNum, "mapUpgradesHot");
                UpdateMap(false, true);
                UpdateGroundFlag();
                ClosePurchaseScreen();
                SoundManager.instance.PurchaseSound();
            }
            else
            {
                OfferDiamonds();
            }
        }

        if (itemSelectedForPurchase == "Burner")
        {
            // The same index into burnerPricesList is used for both the check and the charge, so
            // it must still be in range when confirming.
            if (currency >= burnerPricesList[itemSelectedForPurchaseNum])
            {
                ModifyCurrency(-burnerPricesList[itemSelectedForPurchaseNum]);
                WriteSaveString(false, "b", itemSelectedForPurchaseNum, "burnerOwnage");
                // The burner list UI is refreshed before the panel starts closing, and
                // UpdateBurner runs after the close has been started.
                UpdateBurnerUserInterfaceList();
                ClosePurchaseScreen();
                UpdateBurner();
                SoundManager.instance.PurchaseSound();
            }
            else
            {
                OfferChest();
            }
        }

        // ModifyBooster receives the pack amount (1, 5 or 10) first and the potion kind second.
        // Kind 1 goes with the purple packs, 2 with red and 3 with yellow. For example, pack 5
        // grants 5 of kind 2 for booster5price coins.
        if (itemSelectedForPurchase == "Booster")
        {
            if (itemSelectedForPurchaseNum == 1)
            {
                if (currency >= booster1price)
                {
                    ModifyCurrency(-booster1price);
                    ModifyBooster(1, 1);
                    ClosePurchaseScreen();
                    SoundManager.instance.PurchaseSound();
                }
                else
                {
                    OfferChest();
                }
            }

            if (itemSelectedForPurchaseNum == 2)
            {
                if (currency >= booster2price)
                {
                    ModifyCurrency(-booster2price);
                    ModifyBooster(5, 1);
                    ClosePurchaseScreen();
                    SoundManager.instance.PurchaseSound();
                }
                else
                {
                    OfferChest();
                }
            }

            if (itemSelectedForPurchaseNum == 3)
            {
                if (currency >= booster3price)
                {
                    ModifyCurrency(-booster3price);
                    ModifyBooster(10, 1);
                    ClosePurchaseScreen();
                    SoundManager.instance.PurchaseSound();
                }
                else
                {
                    OfferChest();
                }
            }

            if (itemSelectedForPurchaseNum == 4)
            {
                if (currency >= booster4price)
                {
                    ModifyCurrency(-booster4price);
                    ModifyBooster(1, 2);
                    ClosePurchaseScreen();
                    SoundManager.instance.PurchaseSound();
                }
                else
                {
                    OfferChest();
                }
            }

            if (itemSelectedForPurchaseNum == 5)
            {
                if (currency >= booster5price)
                {
                    ModifyCurrency(-booster5price);
                    ModifyBooster(5, 2);
                    ClosePurchaseScreen();
                    SoundManager.instance.PurchaseSound();
                }
                else
                {
                    OfferChest();
                }
            }

            if (itemSelectedForPurchaseNum == 6)
            {
                if (currency >= booster6price)
                {
                    ModifyCurrency(-booster6price);
                    ModifyBooster(10, 2);
                    ClosePurchaseScreen();
                    SoundManager.instance.PurchaseSound();
                }
                else
                {
                    OfferChest();
                }
            }

            // Packs 7–9 charge specialCurrency and fall back to the diamond offer, unlike packs
            // 1–6, which use coins and the chest offer.
            if (itemSelectedForPurchaseNum == 7)
            {
                if (specialCurrency >= booster7price)
                {
                    ModifySpecialCurrency(-booster7price);
                    ModifyBooster(1, 3);
                    ClosePurchaseScreen();
                    SoundManager.instance.PurchaseSound();
                }
                else
                {
                    OfferDiamonds();
                }
            }

            if (itemSelectedForPurchaseNum == 8)
            {
                if (specialCurrency >= booster8price)
                {
                    ModifySpecialCurrency(-booster8price);
                    ModifyBooster(5, 3);
                    ClosePurchaseScreen();
                    SoundManager.instance.PurchaseSound();
                }
                else
                {
                    OfferDiamonds();
                }
            }

            if (itemSelectedForPurchaseNum == 9)
            {
                if (specialCurrency >= booster9price)
                {
                    ModifySpecialCurrency(-booster9price);
                    ModifyBooster(10, 3);
                    ClosePurchaseScreen();
                    SoundManager.instance.PurchaseSound();
                }
                else
                {
                    OfferDiamonds();
                }
            }
        }
    }

    /// <summary>
    /// Top-bar entry point. It does nothing while gameOnSecond is true.
    /// </summary>
    public void OfferDiamondsFromTop()
    {
        if (!gameOnSecond)
        {
            OfferDiamonds();
        }
    }

    /// <summary>
    /// Same gate as OfferDiamondsFromTop, but it opens the chest offer.
    /// </summary>
    public void OfferChestsFromTop()
    {
        if (!gameOnSecond)
        {
            OfferChest();
        }
    }

    /// <summary>
    /// Opening activates the screen at once, with no curtain animator state set here. Only closing
    /// drives the curtain.
    /// </summary>
    public void OfferDiamonds()
    {
        SoundManager.instance.CurtainFunction();
        offerDiamondsScreen.SetActive(true);
    }

    /// <summary>
    /// Closing follows the same pattern as the purchase panel: curtain state 1, then a 0.5 second
    /// wait before deactivation.
    /// </summary>
    public void CloseOfferDiamonds()
    {
        offerDiamondsCurtainAnimator.SetInteger("State", 1);
        StartCoroutine(CloseOfferDiamondsOrder());
    }

    private IEnumerator CloseOfferDiamondsOrder()
    {
        SoundManager.instance.CurtainFunction();
        yield return new WaitForSeconds(0.5f);
        offerDiamondsScreen.SetActive(false);
    }

    /// <summary>
    /// Called directly by ConfirmPurchase whenever coins are short, and by the top bar through
    /// OfferChestsFromTop.
    /// </summary>
    public void OfferChest()
    {
        offerChestScreen.SetActive(true);
        SoundManager.instance.CurtainFunction();
    }

    /// <summary>
    /// The chest offer closes with the same curtain-then-delay sequence.
    /// </summary>
    public void CloseOfferChest()
    {
        offerChestCurtainAnimator.SetInteger("State", 1);
        StartCoroutine(CloseOfferChestOrder());
    }

    private IEnumerator CloseOfferChestOrder()
    {
        SoundManager.instance.CurtainFunction();
        yield return new WaitForSeconds(0.5f);
        offerChestScreen.SetActive(false);
    }

    /// <summary>
    /// Exactly one of the four button animators is set to state 1 and the other three to 0, so the
    /// matching button is highlighted. A string that matches none of the four leaves all animators
    /// unchanged.
    /// </summary>
    public void UpdateButtonAnimators(string screenToOpen)
    {
        if (screenToOpen == "store")
        {
            burnerButtonAnimator.SetInteger("State", 0);
            steelBarButtonAnimator.SetInteger("State", 0);
            storeButtonAnimator.SetInteger("State", 1);
            settingsButtonAnimator.SetInteger("State", 0);
        }

        if (screenToOpen == "burner")
        {
            burnerButtonAnimator.SetInteger("State", 1);
            steelBarButtonAnimator.SetInteger("State", 0);
            storeButtonAnimator.SetInteger("State", 0);
            settingsButtonAnimator.SetInteger("State", 0);
        }

        if (screenToOpen == "steelbar")
        {
            burnerButtonAnimator.SetInteger("State", 0);
            steelBarButtonAnimator.SetInteger("State", 1);
            storeButtonAnimator.SetInteger("State", 0);
            settingsButtonAnimator.SetInteger("State", 0);
        }

        if (screenToOpen == "settings")
        {
            burnerButtonAnimator.SetInteger("State", 0);
            steelBarButtonAnimator.SetInteger("State", 0);
            storeButtonAnimator.SetInteger("State", 0);
            settingsButtonAnimator.SetInteger("State", 1);
        }
    }

    /// <summary>
    /// Toggles based on whether the settings screen is active. Opening also closes the store and
    /// swaps its X icon back to the cart, so the two screens are never open together.
    /// UpdateSettingsTabs runs in both directions.
    /// </summary>
    public void OpenCloseSettingsScreen()
    {
        if (!settingsScreen.activeInHierarchy)
        {
            settingsScreen.SetActive(true);
            settingsButtonCogwheel.SetActive(false);
            settingsButtonX.SetActive(true);
            storeScreen.SetActive(false);
            storeButtonX.SetActive(false);
            storeButtonCart.SetActive(true);
            visionBoosterHolderAnimator.SetInteger("State", 0);
            shieldBoosterHolderAnimator.SetInteger("State", 0);
            wealthBoosterHolderAnimator.SetInteger("State", 0);
            UpdateButtonAnimators("settings");
        }
        else
        {
            // Unlike ClosePurchaseScreenOrder, closing here restores the booster holders without
            // checking any other screen.
            settingsButtonCogwheel.SetActive(true);
            settingsButtonX.SetActive(false);
            settingsScreen.SetActive(false);
            visionBoosterHolderAnimator.SetInteger("State", 1);
            shieldBoosterHolderAnimator.SetInteger("State", 1);
            wealthBoosterHolderAnimator.SetInteger("State", 1);

            // The bottom-bar highlight goes back to whichever UI holder is active. If both are
            // active, steelbar wins because it is checked last. If neither is active, the settings
            // highlight remains.
            if (burnerUiMasterHolder.activeInHierarchy)
            {
                UpdateButtonAnimators("burner");
            }

            if (steelbarUiMasterHolder.activeInHierarchy)
            {
                UpdateButtonAnimators("steelbar");
            }
        }

        UpdateSettingsTabs();
    }

    /// <summary>
    /// Each tab method stores its tab name in selectedSettingsTab, then calls UpdateSettingsTabs,
    /// which reads the new value.
    /// </summary>
    public void SettingsTab1()
    {
        selectedSettingsTab = "Tab1";
        UpdateSettingsTabs();
    }

    /// <summary>
    /// Tab2 also refreshes the sliders, passing true, and updates the log-in text through
    /// googlePlayInstance. Both calls run after the tab switch.
    /// </summary>
    public void SettingsTab2()
    {
        selectedSettingsTab = "Tab2";
        UpdateSettingsTabs();
        UpdateSettingsSliders(true);
        GooglePlayCrap.googlePlayInstance.UpdateSettingsLogInText();
    }

    public void SettingsTab3()
    {
        selectedSettingsTab = "Tab3";
        UpdateSettingsTabs();
    }

    public void SettingsTab4()
    {
        selectedSettingsTab = "Tab4";
        UpdateSettingsTabs();
    }

    public void SettingsTab5()
    {
        selectedSettingsTab = "Tab5";
        UpdateSettingsTabs();
    }
}
