/*
 * Registers four non-consumable products with Unity IAP when the component starts. Once
 * initialization succeeds, it keeps the store controller and copies each product's localized price
 * into GameManager's static price fields. BuyIapItem buys whichever identifier GameManager
 * currently holds, so it relies on OnInitialized having run first. ProcessPurchase saves the
 * bought product to PlayerPrefs, sets GameManager's flag for it, turns ads off, refreshes boosters
 * and store tabs, and closes the purchase screen.
 */
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// The store's in-app purchases through Unity IAP: the four products' prices for the store, and
/// the purchase screen's IAP button. A paid product is saved for good and switches ads off.
/// </summary>
public class Purchaser : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Static, so every Purchaser shares the controller that OnInitialized stores; it stays null
    /// until initialization succeeds.
    /// </summary>
    static IStoreController storeController;

    void Start()
    {
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        foreach (string product in new[] { "doubleCoins", "unlimitedShields", "unlimitedVisions", "unlimitedWealth" })
        {
            builder.AddProduct(product, ProductType.NonConsumable);
        }
        UnityPurchasing.Initialize(this, builder);
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        storeController = controller;
        GameManager.doubleCoinsPriceFloat = Price("doubleCoins");
        GameManager.unlimitedShieldsPriceFloat = Price("unlimitedShields");
        GameManager.unlimitedVisionsPriceFloat = Price("unlimitedVisions");
        GameManager.unlimitedWealthPriceFloat = Price("unlimitedWealth");
    }

    float Price(string product)
    {
        // localizedPrice is a decimal, and the cast stores it as the nearest float, so 0.99 is
        // kept as a value close to 0.99.
        return (float)storeController.products.WithID(product).metadata.localizedPrice;
    }

    /// <summary>The purchase screen's IAP button: buys the product that OpenPurchaseScreen
    /// chose.</summary>
    public void BuyIapItem()
    {
        storeController.InitiatePurchase(GameManager.currentIapItemIdentifierSelectedForPurchase);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        string product = e.purchasedProduct.definition.id;
        // These checks are separate ifs, not an else chain, so an id matching none of them still
        // reaches the ad-off steps below.
        if (product == "doubleCoins")
        {
            PlayerPrefs.SetInt("hasPurchasedDoubleCoins", 1);
            GameManager.doubleCoinsActivated = true;
            GameManager.instance.doubleCoinsIndicator.SetActive(true);
        }
        if (product == "unlimitedShields")
        {
            PlayerPrefs.SetInt("hasPurchasedUnlimitedShields", 1);
            GameManager.unlimitedShieldsActivated = true;
        }
        if (product == "unlimitedVisions")
        {
            PlayerPrefs.SetInt("hasPurchasedUnlimitedVisions", 1);
            GameManager.unlimitedVisionsActivated = true;
        }
        if (product == "unlimitedWealth")
        {
            PlayerPrefs.SetInt("hasPurchasedUnlimitedWealth", 1);
            GameManager.unlimitedWealthsActivated = true;
        }
        // Any purchase switches ads off, as the purchase screen's note promises.
        PlayerPrefs.SetInt("PurchasedSomething", 1);
        PlayerPrefs.SetInt("AdsOn", 0);
        GameManager.instance.UpdateBoosters();
        GameManager.instance.UpdateStoreTabs();
        GameManager.instance.ClosePurchaseScreen();
        // Complete tells Unity IAP that the product has been delivered, so it does not hand the
        // same purchase to ProcessPurchase again.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
    {
        Debug.Log("purchase of " + product.definition.id + " failed: " + reason);
    }
}
