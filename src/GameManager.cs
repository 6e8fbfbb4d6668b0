/*
 * GameManager is a MonoBehaviour singleton that holds the scene's UI, camera, trail and store
 * references, along with static game-state flags that other scripts can read. Awake publishes the
 * instance. Start then restores or seeds every persisted PlayerPrefs value (version, tutorial
 * state, ads, audio, language, hiscore, coins, diamonds, chests, purchases and booster counts)
 * and, after all values are loaded, refreshes the currency, booster, burner, steelbar and map
 * interfaces. Start also fills the collectibles pool by cloning the holder's children. Finally it
 * chooses between the first-run welcome screen and the normal menu.
 * SetLanguageToFinnishWelcomeScreen is the welcome-screen path that stores a language choice and
 * only then reveals the play button.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms;

public partial class GameManager : MonoBehaviour
{

    /// <summary>
    /// Static handle assigned in Awake, so other scripts can reach this object without a scene
    /// lookup. If more than one GameManager wakes, the last one assigned wins.
    /// </summary>
    public static GameManager instance;

    /// <summary>
    /// Read from the "LanguageNumber" key in Start, defaulting to 1 when absent. The Finnish
    /// welcome button sets it to 2. Every change in this class is saved before
    /// Translator.instance.UpdateStaticTexts is called.
    /// </summary>
    public static int languageNumber; 

    //object trail
    public TrailRenderer objectTrailColored;
    public TrailRenderer objectTrailColoredShade;
    public TrailRenderer objectTrailHot;
    public TrailRenderer objectTrailBlack;
    public GameObject hotObjectHolder;
    public GameObject hotObjectGuide;
    public ParticleSystem coolParticles;
    public GameObject cameraHolder;
    public Animator cameraShake;
    public Animator cameraVisionBoosterAnimator;
    public ParticleSystem meltingParticles;
    //score
    private bool ableToControl;
    public static bool gameOn;
    public static bool gameOnSecond;
    public static bool freeFall;
    public static bool inHotWater;
    public static bool inRock;

    //record
    public GameObject recordLine;

    //currencies
    public Animator currencyAnimator;
    public Animator specialCurrencyAnimator;
    public GameObject doubleCoinsIndicator;
    /// <summary>
    /// True only when the stored "hasPurchasedDoubleCoins" value is exactly 1. Start toggles
    /// doubleCoinsIndicator to match, so the flag and the indicator stay in step.
    /// </summary>
    public static bool doubleCoinsActivated;
    public Text currencyAmountText;
    public Text specialCurrencyAmountText;
    public Text hiscoreAmountText;
    public Image hiscoreCrownImage;
    public Sprite hiscoreCrown;
    public Sprite currentCrown;
    /// <summary>
    /// Coin and diamond balances are loaded from "Currency" and "SpecialCurrency" in Start. A
    /// missing key is seeded as 0 and written back, so later reads always find a stored value.
    /// </summary>
    private int currency;
    private int specialCurrency;
    private int oldHiscore;
    public static int bombShieldAmount;
    public static float heatFloat;
    public static float visualHeatFloat;

    public static float universalSpeed;
    private float startSlowFloat;
    /// <summary>
    /// Written to the "Version" key on every Start, whether or not a value was already stored.
    /// </summary>
    private int version = 1;
    //special abilities
    public static float speedUpFloat;
    public static float slowDownFloat;
    private float pauseSmoothener = 1.0f;

    /// <summary>
    /// Chest and booster counts mirror the "Chests", "Booster1", "Booster2" and "Booster3" keys. On
    /// first run booster1 and booster2 start at 2, while chests and booster3 start at 0.
    /// </summary>
    private int chestAmount;
    private int booster1amount;
    private int booster2amount;
    private int booster3amount;
    public bool booster1activated;
    public bool booster2activated;
    public static bool booster3activated;
    public GameObject booster1checkmark;
    public GameObject booster2checkmark;
    public GameObject booster3checkmark;
    /// <summary>
    /// booster1price and booster2price are pushed into every text in booster1priceTexts and
    /// booster2priceTexts during Start. Changing a value here therefore changes what those labels
    /// show.
    /// </summary>
    private int booster1price = 25;
    private int booster2price = 100;
    private int booster3price = 200;
    private int booster4price = 50;
    private int booster5price = 200;
    private int booster6price = 350;
    private int booster7price = 5;
    private int booster8price = 20;
    private int booster9price = 35;
    public List<Text> booster1priceTexts;
    public List<Text> booster2priceTexts;
    public Sprite booster1sprite;
    public Sprite booster2sprite;
    public Sprite booster3sprite;
    public Sprite booster4sprite;
    public Sprite booster5sprite;
    public Sprite booster6sprite;
    public Sprite booster7sprite;
    public Sprite booster8sprite;
    public Sprite booster9sprite;
    public List<Text> booster1texts;
    public List<Text> booster2texts;
    public List<Text> booster3texts;
    public List<GameObject> booster1infinities;
    public List<GameObject> booster2infinities;
    public List<GameObject> booster3infinities;

    public Animator visionBoosterHolderAnimator;
    public Animator shieldBoosterHolderAnimator;
    public Animator wealthBoosterHolderAnimator;

    public Animator chestHolderAnimator;

    public Animator getMoreChestsAnimator;

    public Animator visionBoosterAddAnimator;
    public Animator shieldBoosterAddAnimator;
    public Animator wealthBoosterAddAnimator;



    //colors etc
    private int hundreds = 100;
    public GameObject steelBarStar;
    public Sprite coinsFromAdSprite;
    public Sprite diamondFromAdSprite;

    private float steelBarR;
    private float steelBarG;
    private float steelBarB;
    private float steelBarA;
    public SpriteRenderer hotObjectSprite;

    //screens & ui
    public GameObject menuScreen;
    public GameObject gameOverScreen;
    public Text gameOverScreenScore;

    public GameObject gameOverMonetiseIapAd;
    public GameObject gameOverMonetiseDiamondAd;
    public GameObject gameOverMonetiseChestAd;
    public Text gameOverMonetiseIapAdText;
    public Text gameOverMonetiseDiamondAmountText;
    public Text gameOverMonetiseChestAmounText;
    public Image gameOverMonetiseIapAdImage;

    // identifiers:  box,diamonds,upgradetoyellow,upgradetoorange,upgradetoblack,unlimitedvisions,unlimitedwealth,unlimitedshields
    public string gameOverMonetiseSelectedAdIdentifier; 

    public GameObject deathReasonScreen;
    public Text deathReasonText;
    public Image deathReasonImage;
    public Animator deathReasonCurtainAnimator;
    public static string currentDeathReason;
    public Sprite deathReasonHot;
    public Sprite deathReasonCold;
    public Sprite deathReasonMine;

    public Animator storeButtonAnimator;
    public Animator steelBarButtonAnimator;
    public Animator burnerButtonAnimator;
    public Animator settingsButtonAnimator;
    // store
    public GameObject storeScreen;
    public GameObject storeButtonCart;
    public GameObject storeButtonX;
    public GameObject burnerButtonFlame;
    public GameObject steelbarButtonSteelbar;

    public GameObject storeTab1content;
    public GameObject storeTab2content;
    public GameObject storeTab3content;
    public GameObject storeTab4content;
    public GameObject storeTab5content;
    public Image storeButton1;
    public Image storeButton2;
    public Image storeButton3;
    public Image storeButton4;
    public Image storeButton5;

    //settings
    public GameObject settingsTab1content;
    public GameObject settingsTab2content;
    public GameObject settingsTab3content;
    public GameObject settingsTab4content;
    public GameObject settingsTab5content;
    public Image settingsButton1;
    public Image settingsButton2;
    public Image settingsButton3;
    public Image settingsButton4;
    public Image settingsButton5;
    /// <summary>
    /// Both tab selections start as "Tab1" each time the object is created; neither is restored
    /// from PlayerPrefs in Start.
    /// </summary>
    private string selectedSettingsTab = "Tab1";

    public GameObject visionTabIapPriceHolder;
    public GameObject visionTabIapCheckmark;
    public Text visionTabIapPriceText;
    public GameObject shieldTabIapPriceHolder;
    public GameObject shieldTabIapCheckmark;
    public Text shieldTabIapPriceText;
    public GameObject wealthTabIapPriceHolder;
    public GameObject wealthTabIapCheckmark;
    public Text wealthTabIapPriceText;
    public GameObject iapTabWealthIapPriceHolder;
    public GameObject iapTabWealthIapCheckmark;
    public Text iapTabWealthIapPriceText;
    public GameObject iapTabShieldIapPriceHolder;
    public GameObject iapTabShieldIapCheckmark;
    public Text iapTabShieldIapPriceText;
    public GameObject iapTabVisionIapPriceHolder;
    public GameObject iapTabVisionIapCheckmark;
    public Text iapTabVisionIapPriceText;
    public GameObject iapTabDoubleCoinsPriceHolder;
    public GameObject iapTabDoubleCoinsCheckmark;
    public Text iaptabDoubleCoinsPriceText;


    // store items
    public GameObject thermoMeterHolder;
    public GameObject burnerHolder;

    public GameObject burnerUiHolder;
    public GameObject steelbarUiHolder;

    public GameObject steelbarFullCollidersHolder;

    public BoxCollider2D steelbarBottomCollider;

    public List<float> bottomColliderWidths;
    public List<Sprite> steelbarSprites;
    public List<int> steelbarRequirements;
    public List<int> steelbarBombShieldAmounts;

    private string selectedStoreTab = "Tab1";

    public GameObject burnerUiMasterHolder;
    public GameObject steelbarUiMasterHolder;
    public List<int> burnerPricesList;
    public List<int> burnerPowerList;
    public List<Sprite> burnerSpritesList;
    public static int selectedBurner;
    public static int selectedSteelbar;

    public ScrollRect burnerScrollRect;
    public ScrollRect steelbarScrollRect;

    //upgradings
    int requirementToUpgradeToSpeed = 1000;
    private int requirementToUpgradeToSuperSlow = 3000;
    private int requirementToUpgradeToSuperSpeed = 5000;
    public Sprite speedUpgradeSprite;
    public Sprite superSlowUpgradeSprite;
    public Sprite superSpeedUpgradeSprite;
    public Sprite coldUpgradeSprite;
    public Sprite hotUpgradeSprite;
    private int requirementToUpgrade2 = 0;
    private int requirementToUpgrade3 = 2000;
    private int requirementToUpgrade4 = 4000;
    private bool checkedY10thisgame;
    private bool crossedHiscoreThisGame;
    public List<float> speedIncreases;

    public static float doubleCoinsPriceFloat;
    public static float unlimitedShieldsPriceFloat;
    public static float unlimitedVisionsPriceFloat;
    public static float unlimitedWealthPriceFloat;
    public static string currentIapItemIdentifierSelectedForPurchase;
    /// <summary>
    /// These three flags follow the same rule as doubleCoinsActivated: only a stored value of 1
    /// enables them. A missing key reads as 0 through PlayerPrefs.GetInt, which counts as not
    /// purchased.
    /// </summary>
    public static bool unlimitedShieldsActivated;
    public static bool unlimitedVisionsActivated;
    public static bool unlimitedWealthsActivated;
    public GameObject playButtonHintHolder;
    public GameObject booster2HintHolder;


    //tutorial
    public GameObject welcomeScreen;
    public GameObject welcomeScreenPlayButton;
    public Animator welcomeScreenEnglish;
    public Animator welcomeScreenFinnish;
    public Animator welcomeScreenCameraAnimator;
    public Animator topBarAnimator;
    public Color bonusLayerColor;
    public GameObject tutorialLines;
    public GameObject tutorialLine1;
    public GameObject tutorialLine2;
    public GameObject tutorialLine3;
    public GameObject tutorialLine4;
    public GameObject tutorialLine5;
    public GameObject tutorialLine6;
    public Animator tutorialLine1animator;
    public Animator tutorialLine2animator;
    public Animator tutorialLine3animator;
    public Animator tutorialLine4animator;
    public Animator tutorialLine5animator;
    public Animator tutorialLine6animator;
    public GameObject tutorialMoveTipArrows;

    public GameObject tutorialScreen;
    public Text tutorialScreenText;
    public Text tutorialScreenButtonText;
    public GameObject tutorialScreenMovementObject;
    public GameObject tutorialScreenLivesObject;
    public GameObject tutorialScreenHotObject;
    public GameObject tutorialScreenColdObject;
    public GameObject tutorialScreenMineObject;
    public GameObject tutorialScreenMissedHotObject;
    public GameObject tutorialScreenHitColdObject;
    public GameObject tutorialScreenHitMineObject;
    public GameObject tutorialScreenTutorialCompletedObject;
    public GameObject tutorialScreenCoinObject;
    public GameObject tutorialScreenBurnerObject;
    /// <summary>
    /// Depends only on whether the "TutorialCompleted" key exists. The stored value is never read,
    /// so any value, including 0, counts as completed.
    /// </summary>
    public static bool hasCompletedTutorial;
    public static int tutorialPhaseInteger;
    public Animator tutorialCurtainAnimator;

    private bool gamePaused;

    public List<Vector2> tutorialWaterPocketPositions;
    public List<string> tutorialWaterPocketIdentifiers;
    private bool shownTutorialMissedHot;
    private bool shownTutorialHitCold;
    private bool shownTutorialHitMine;

    private int lastScore;
    private int gamesSinceAd;

    private float freeFallSpeedBonus;
    float startY;
    public GameObject collectiblesHolder;
    float collectibleYposition;
    public static int holesInteractedWithThisGame;
    bool firstHoleOfTheLayer;
    bool nextHoleIsFirstOfTheLayer;
    public GameObject background1;
    public GameObject background2;
    public GameObject background3;
    public GameObject backgroundHolder;
    private int deepestBackground;
    private int currentBackground;
    private int currentLayer;
    public List<Color> backgroundColors;
    public Color hiddenBackgroundColor;
    public Color mapWaterColor;
    float objectYpos;
    float objectXpos;

    public GameObject temperatureFlamesHolder;
    public List<GameObject> temperatureFlames;
    public List<GameObject> bombShields;

    //store 
    public Color ownedItem;
    public Color ownedSteelbar;
    public Color notOwnedItem;

    //add money items
    public List<GameObject> addMoneyItems;
    private int amountOfMoneyChanging;
    private int amountToAddMoney;
    private int amountToAddMoneySecond;
    private bool addingMoney;
    private bool currentlyAddingMoneyVisually;

    //add diamond add items
    public List<GameObject> addDiamondsItems;
    private int amountOfDiamondsChanging;
    private int amountToAddDiamonds;
    private int amountToAddDiamondsSecond;
    private bool addingDiamonds;
    private bool currentlyAddingDiamondsVisually;

    //chest amount text
    public Text chestAmountText;

    public Animator addChestAnimator;

    //purchase screen
    public GameObject purchaseScreen;
    public GameObject purchaseScreenInfoHolder;
    public Text purchaseScreenLayerText;
    public Text purchaseScreenPriceText;
    public Text purchaseScreenBurnerPowerText;
    public Image purchaseScreenItemImage;
    public Text purchaseScreenIapPriceText;

    public GameObject purchaseScreenCoinPriceHolder;
    public GameObject purchaseScreenAdPriceHolder;
    public GameObject purchaseScreenBurnerPowerHolder;
    public Text purchaseScreenCoinAmount;
    public Text purchaseScreenHeaderText;
    public Text purchaseScreenInfoText;
    public Text purchaseScreenAmountText;
    public GameObject purchaseScreenInfiniteAmount;
    public GameObject purchaseScreenAmountHolder;
    public GameObject purchaseScreenPurchaseButton;
    public GameObject purchaseScreenPurchaseButtonCoin;
    public GameObject purchaseScreenPurchaseButtonDiamond;
    public GameObject purchaseScreenIapPurchaseButton;
    public GameObject purchaseScreenDisablesAdsTextObject;
    public Sprite removeMinesSprite;
    public Sprite coldUpgradeSpriteBig;
    public Sprite hotUpgradeSpriteBig;
    public Sprite slowSpriteMedium;
    public Sprite unlimitedShieldsSprite;
    public Sprite unlimitedVisionsSprite;
    public Sprite unlimitedWealthSprite;
    public Sprite doubleCoinsSprite;
    int itemSelectedForPurchaseNum;
    private string itemSelectedForPurchase = string.Empty;

    public Animator confirmPurchaseCurtainAnimator;
    public Animator offerDiamondsCurtainAnimator;
    public Animator offerChestCurtainAnimator;
    public Animator changeUpgradeStateCurtainAnimator;

    public Sprite yellowCurtain;
    public Sprite yellowCurtainRoll;
    public Sprite redCurtain;
    public Sprite redCurtainRoll;
    public Sprite purpleCurtain;
    public Sprite purpleCurtainRoll;
    public Sprite blueCurtain;
    public Sprite blueCurtainRoll;
    public Sprite blackCurtain;
    public Sprite blackCurtainRoll;


    public GameObject offerDiamondsScreen;
    public GameObject offerChestScreen;
    public GameObject settingsScreen;
    public GameObject settingsButtonCogwheel;
    public GameObject settingsButtonX;
    public GameObject settingsGooglePlayButton;
    public GameObject settingsRestorePurchases;

    public GameObject endScreenLeaderboardButton;


    public Color selectedTab;
    public Color unSelectedTab;

    public GameObject mapListHolder;
    public GameObject upgradeMapListHolder;

    public Sprite redFlag;
    public Sprite yellowFlag;
    public Sprite greenFlag;

    public int selectedIndexToChangeState;
    public GameObject changeUpgradeStateScreen;
    public GameObject changeUpgradeStateGuideHand;
    int requirementToUpgradeToSlow;
    public Text changeUpgradeStateAreaText;
    public GameObject superSlowLockedObject;
    public GameObject superSlowUnlockedObject;
    public GameObject superSpeedLockedObject;
    public GameObject superSpeedUnlockedObject;
    public GameObject speedLockedObject;
    public GameObject speedUnlockedObject;
    public SpriteRenderer groundFlag;
    public Color blackColor;
    public Color whiteColor;

    /// <summary>
    /// Start sets speedIsNew and removeMinesIsNew to true only on a run without the tutorial key.
    /// On later launches they keep their default of false.
    /// </summary>
    private bool removeMinesIsNew;
    private bool speedIsNew;
    private bool coldUpgradeIsNew;
    private bool hotUpgradeIsNew;

    public Slider mapSlider;
    public ScrollRect mapScrollRect;
    public Slider storeMapSlider;
    public ScrollRect storeMapScrollRect;
    public Animator sliderAnimatorStoreMap;

    public GameObject bombHole;

    public List<Text> diamondRewardAmountTexts;
    public List<Text> chestRewardAmountTexts;

    //ad event triggers
    private bool adCheatPreventerActive;


    //steelbar upgrade
    public GameObject steelbarNotification;
    public Text steelbarNotificationAmount;

    //reward screens
    public GameObject rewardScreen;
    public Animator rewardScreenAnimator;

    public List<GameObject> rewardHolders;

    public List<string> rewardIdentifierList;
    public List<int> rewardAmountsList;
    public List<int> rewardExtraInfoList;

    public Image rewardScreenRewardImage;
    public Text rewardScreenAmountText;

    public Sprite chestSprite;
    public Sprite rewardScreenCoinSprite;
    public Sprite rewardScreenPurplePotionSprite;
    public Sprite rewardScreenBluePotionSprite;
    public Sprite rewardScreenYellowPotionSprite;

    private string rewardIdentifierToBeClaimed;
    private int rewardAmountToBeClaimed;


    //notification
    public Animator notificationAnimator;
    public Text notificationText;
    public GameObject notificationCrown;


    //ask for rate
    public GameObject askForRateScreen;
    public Animator askForRateAnimator;
    public Text askForRateMessage;


    public Animator settingsEnglishAnimator;
    public Animator settingsFinnishAnimator;
    public Animator settingsGermanAnimator;
    public Animator settingsSwedishAnimator;
    public Animator settingsFrenchAnimator;
    public Animator settingsRussianAnimator;

    public Animator settingsAdsOnAnimator;
    public Animator settingsAudioOnAnimator;

    public GameObject welcomeScreenAudioSwitch;
    public GameObject welcomeScreenAudioWave;


    public GameObject exitScreen;
    public Animator exitScreenAnimator;


    private bool longRosesOn;
    private int longRosesInt;

    public Camera cameraToChangeColor;

    public Color rosesSkyCameraColor;
    public Color rosesBackgroundShadeColor;
    public Color rosesMountainBackground;

    public SpriteRenderer backgroundShadeSr;
    public SpriteRenderer mountainSr;
    public SpriteRenderer mountainSr2;
    public SpriteRenderer mountainSr3;

    public GameObject birdsHolder;
    public GameObject rosesHolder;

    /// <summary>
    /// Assigning the instance in Awake rather than Start means it is already set when any Start
    /// method of the scene's objects runs, because Unity calls Awake on objects active at load
    /// before any Start.
    /// </summary>
    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Order matters here. Stored values are loaded or seeded first, the Update calls then redraw
    /// the UI from them, and the first-run branch near the end overrides animator states set
    /// earlier, such as the chest holder's.
    /// </summary>
    void Start ()
    {
        
       
        // Unconditional, so the stored version always equals the version field after the first
        // frame.
        PlayerPrefs.SetInt("Version", version);

        // On first run this branch also shows the play-button hint, alongside marking speed and
        // mine removal as new.
        if (PlayerPrefs.HasKey("TutorialCompleted"))
        {
            hasCompletedTutorial = true;

        }
        else
        {
            hasCompletedTutorial = false;
            speedIsNew = true;
            removeMinesIsNew = true;
            playButtonHintHolder.SetActive(true);
        }

        //upgrades
        WriteSaveString(true, "a", 0, "burnerOwnage");
        WriteSaveString(true, "a", 0, "steelbarOwnage");
        WriteSaveString(true, "a", 0, "mapUpgradesMines");
        WriteSaveString(true, "a", 0, "mapUpgradesSpeed");
        WriteSaveString(true, "a", 0, "mapUpgradesCold");
        WriteSaveString(true, "a", 0, "mapUpgradesHot");
        WriteSaveString(true, "a", 0, "mapReaches");


        SaveSteelbars();
        // Each trail is given its own sorting layer by name. The strings must match sorting layers
        // defined in the project so the four trails draw in the intended order.
        objectTrailColored.sortingLayerName = "TrailColored";
        objectTrailColoredShade.sortingLayerName = "TrailColoredShade";
        objectTrailBlack.sortingLayerName = "TrailBlack";
        objectTrailHot.sortingLayerName = "TrailHot";
        // Melting particles start with emission off, so nothing is emitted until other code turns
        // it back on.
        meltingParticles.enableEmission = false;

        
        // Only seeds a missing key with 1; an existing value, including 0, is left untouched,
        // hence the empty branch.
        if (PlayerPrefs.HasKey("AdsOn"))
        {
        }
        else
        {
            PlayerPrefs.SetInt("AdsOn", 1);
        }


        // A stored 1 sets the listener volume to 1 and a stored 0 mutes it. Any other stored
        // number matches neither check and leaves the volume as it is. A missing key is seeded
        // with 1 and the volume set to 1.
        if (PlayerPrefs.HasKey("AudioOn"))
        {
            if (PlayerPrefs.GetInt("AudioOn") == 1)
            {
                AudioListener.volume = 1;
            }
            if (PlayerPrefs.GetInt("AudioOn") == 0)
            {
                AudioListener.volume = 0;
            }
        }
        else
        {
            PlayerPrefs.SetInt("AudioOn", 1);
            AudioListener.volume = 1;
        }


        // The language must be resolved before UpdateStaticTexts runs just below, so the first
        // text refresh already uses the stored or default language.
        if (PlayerPrefs.HasKey("LanguageNumber"))
        {
            languageNumber = PlayerPrefs.GetInt("LanguageNumber");
        }
        else
        {
            languageNumber = 1;
            PlayerPrefs.SetInt("LanguageNumber", languageNumber);
        }
        // This relies on Translator.instance already being assigned, which holds when the
        // Translator sets it in its own Awake.
        Translator.instance.UpdateStaticTexts();

        // Seeds the hiscore key with 0 only when it is absent, so UpdateHiscore and later
        // comparisons have a stored value to read.
        if (!PlayerPrefs.HasKey("Hiscore"))
        {
            PlayerPrefs.SetInt("Hiscore",0);
        }

        //coins
        if (PlayerPrefs.HasKey("Currency"))
        {
            currency = PlayerPrefs.GetInt("Currency");
        }
        else
        {
            currency = 0;
            PlayerPrefs.SetInt("Currency", currency);
        }

        //diamonds
        if (PlayerPrefs.HasKey("SpecialCurrency"))
        {
            specialCurrency = PlayerPrefs.GetInt("SpecialCurrency");
        }
        else
        {
            specialCurrency = 0;
            PlayerPrefs.SetInt("SpecialCurrency", specialCurrency);
        }

        //chests
        if (PlayerPrefs.HasKey("Chests"))
        {
            chestAmount = PlayerPrefs.GetInt("Chests");
        }
        else
        {
            chestAmount = 0;
            PlayerPrefs.SetInt("Chests", chestAmount);
        }
        UpdateChestButtonAnimator();

        //purchased items
        if (PlayerPrefs.GetInt("hasPurchasedDoubleCoins") == 1)
        {
            doubleCoinsIndicator.SetActive(true);
            doubleCoinsActivated = true;
        }
        else
        {
            doubleCoinsIndicator.SetActive(false);
            doubleCoinsActivated = false;
        }

        if (PlayerPrefs.GetInt("hasPurchasedUnlimitedVisions") == 1)
        {
            unlimitedVisionsActivated = true;
        }
        else
        {
            unlimitedVisionsActivated = false;
        }

        if(PlayerPrefs.GetInt("hasPurchasedUnlimitedShields") == 1)
        {
            unlimitedShieldsActivated = true;
        }
        else
        {
            unlimitedShieldsActivated = false;
        }

        if (PlayerPrefs.GetInt("hasPurchasedUnlimitedWealth") == 1)
        {
            unlimitedWealthsActivated = true;
        }
        else
        {
            unlimitedWealthsActivated = false;
        }
        //booster1
        if (PlayerPrefs.HasKey("Booster1"))
        {
            booster1amount = PlayerPrefs.GetInt("Booster1");
        }
        else
        {
            booster1amount = 2;
            PlayerPrefs.SetInt("Booster1", booster1amount);
        }

        //booster2
        if (PlayerPrefs.HasKey("Booster2"))
        {
            booster2amount = PlayerPrefs.GetInt("Booster2");
        }
        else
        {
            booster2amount = 2;
            PlayerPrefs.SetInt("Booster2", booster2amount);
        }


        //booster3
        if (PlayerPrefs.HasKey("Booster3"))
        {
            booster3amount = PlayerPrefs.GetInt("Booster3");
        }
        else
        {
            booster3amount = 0;
            PlayerPrefs.SetInt("Booster3", booster3amount);
        }
        

        // These refreshes come after every load above, so the texts show the restored balances and
        // booster counts, not the field defaults.
        UpdateCurrency();
        UpdateChestTexts(false);
        UpdateSpecialCurrency();
        UpdateHiscore();

        

        UpdateBurnerUserInterfaceList();
        UpdateSteelbarUserInterfaceList();
        UpdateBoosters();

        //fill the collectibles pool
        int spawnedCount = 0;
        int childCount = collectiblesHolder.transform.childCount;
        foreach (Transform child in collectiblesHolder.transform)
        {

            spawnedCount = spawnedCount + 1;
            Instantiate(child.gameObject, collectiblesHolder.transform);
            if (spawnedCount > childCount * 18)
            {
                break;
            }
        }

        // Backgrounds and the map are refreshed only after the pool exists and the stored upgrade
        // strings have been written above.
        SpawnBackgrounds(true);
        UpdateMap(false, false);

        // Concatenating with an empty string turns the int price into the label text.
        foreach (Text priceText in booster1priceTexts)
        {
            priceText.text = booster1price + "";
        }
        foreach (Text priceText in booster2priceTexts)
        {
            priceText.text = booster2price + "";
        }

        // State 1 shows the chest holder for returning players; the first-run branch below resets
        // it to 0.
        chestHolderAnimator.SetInteger("State", 1);

        UpdateGroundFlag();

        // Both selections come from stored keys and read 0 when absent. They must be valid child
        // indices of steelbarUiHolder and burnerUiHolder, because GetChild below uses them
        // directly and an index past the child count throws.
        selectedSteelbar = PlayerPrefs.GetInt("SavedSteelbar");
        selectedBurner = PlayerPrefs.GetInt("SavedBurner");
        // The selected burner and steelbar are applied before the scroll rects are positioned and
        // before the matching list elements are flagged to animate.
        UpdateBurner();
        UpdateSteelbar();
        UpdateBurnerAndSteelbarScrollRects();

        // Marks only the saved steelbar and burner entries to play their selection animation.
        steelbarUiHolder.transform.GetChild(selectedSteelbar).GetComponent<ListElement>().playAnim = true;
        burnerUiHolder.transform.GetChild(selectedBurner).GetComponent<ListElement>().playAnim = true;

        UpdateAdRewardTexts();
        // First-run path: the three booster holders and the chest holder go to state 0, the
        // welcome screen and its camera and top-bar animations start, and the menu is hidden.
        // Returning players instead get the booster holders in state 1 with the menu left as it
        // is.
        if (!hasCompletedTutorial)
        {
            visionBoosterHolderAnimator.SetInteger("State", 0);
            shieldBoosterHolderAnimator.SetInteger("State", 0);
            wealthBoosterHolderAnimator.SetInteger("State", 0);
            welcomeScreen.SetActive(true);
            welcomeScreenCameraAnimator.SetInteger("State", 1);
            topBarAnimator.SetInteger("State", 1);
            menuScreen.SetActive(false);
            chestHolderAnimator.SetInteger("State", 0);

        }
        else
        {
            visionBoosterHolderAnimator.SetInteger("State", 1);
            shieldBoosterHolderAnimator.SetInteger("State", 1);
            wealthBoosterHolderAnimator.SetInteger("State", 1);
        }

        // Runs on every launch regardless of tutorial state: the Google Play and leaderboard
        // buttons are shown and the restore-purchases button is hidden.
        settingsGooglePlayButton.SetActive(true);
        settingsRestorePurchases.SetActive(false);
        endScreenLeaderboardButton.SetActive(true);

    }

    /// <summary>
    /// Puts the Finnish welcome animator in state 1 and the English one in state 0, then saves
    /// language 2 before refreshing the static texts. The play button is activated last, so within
    /// this method the welcome screen can only be left after a language has been stored.
    /// </summary>
    public void SetLanguageToFinnishWelcomeScreen()
    {
        welcomeScreenFinnish.SetInteger("State", 1);
        welcomeScreenEnglish.SetInteger("State", 0);
        languageNumber = 2;
        PlayerPrefs.SetInt("LanguageNumber", languageNumber);
        Translator.instance.UpdateStaticTexts();
        welcomeScreenPlayButton.SetActive(true);
    }
}
