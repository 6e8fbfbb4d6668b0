/*
 * Returns UI strings in English or Finnish, chosen by the static GameManager.languageNumber each
 * time a getter runs: 1 selects the English literal, 2 the Finnish one, and any other value leaves
 * the result as string.Empty. The component caches no language, so a change to languageNumber
 * takes effect on the next call without reloading anything. Awake stores the component in the
 * static instance field. UpdateStaticTexts copies a subset of the getters' results into Text
 * components assigned in the Inspector. The remaining getters only return strings to callers, and
 * GetLayerName reads two Inspector-filled lists by index.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// A MonoBehaviour, so it sits on a scene object and Unity calls its Awake. The list and Text
/// fields are public, so Unity serializes them and the Inspector can fill them.
/// </summary>
public class Translator : MonoBehaviour
{
    /*
     * 
     * ALL THE NAMES IN THE GAME GOES HERE
     * 
     * */


    public static Translator instance;
    /// <summary>
    /// GetLayerName reads this list when languageNumber is 1, indexed by layer. A layer index past
    /// its end throws.
    /// </summary>
    public List<string> layerNamesEnglish;
    /// <summary>
    /// GetLayerName reads this list when languageNumber is 2, using the same index as the English
    /// list, so position i in each list is expected to name the same layer.
    /// </summary>
    public List<string> layerNamesFinnish;

    /// <summary>
    /// The Text fields from here down are written only by UpdateStaticTexts. That method
    /// dereferences each one, so each must be assigned.
    /// </summary>
    public Text settingsText;
    public Text storeText;
    public Text getMoreText;

    /// <summary>
    /// Diamonds and chest each pair a title label with a description label, filled from matching
    /// getter pairs.
    /// </summary>
    public Text diamondsText;
    public Text diamondsDescText;

    public Text chestText;
    public Text chestDescText;

    /// <summary>
    /// ratingText takes Rating() and rateText takes Rate(). RatingDesc goes to neither.
    /// </summary>
    public Text ratingText;
    public Text rateText;

    /// <summary>
    /// The four speed-mode names, each filled one-to-one from its own getter.
    /// </summary>
    public Text slowText;
    public Text speedText;
    public Text superSlowText;
    public Text superSpeedText;

    /// <summary>
    /// All three receive the identical UnlockedAt text, and nothing is appended to it here.
    /// </summary>
    public Text speedUnlockedAtText;
    public Text superSlowUnlockedAtText;
    public Text superSpeedUnlockedAtText;

    public Text tapAnywhereToClaimText;

    /// <summary>
    /// playText and playTextWelcomeScreen are both filled from Play().
    /// </summary>
    public Text hintText;
    public Text playText;
    public Text playTextWelcomeScreen;
    public Text useText;
    public Text selectBoostText;

    /// <summary>
    /// The exit-confirmation set: the header comes from AreYouSure, the body from
    /// AreYouSureYouWantToQuit and the button from Quit.
    /// </summary>
    public Text exitScreenHeaderText;
    public Text exitScreenInfoText;
    public Text exitScreenExitButtonText;

    /// <summary>
    /// Filled from SignInWithGooglePlay and SignIn.
    /// </summary>
    public Text googlePlayInfoText;
    public Text googlePlayButtonText;

    /// <summary>
    /// Filled from Hiscores and Achievements.
    /// </summary>
    public Text settingsHiscoresText;
    public Text settingsAchievementsText;

    /// <summary>
    /// Filled from RestorePurchases and AnyPurchaseDisablesAds.
    /// </summary>
    public Text restorePurchasesText;
    public Text anyPurchaseDisablesAdsText;

    void Awake ()
    {
        // Overwrites any earlier value, so if two Translators exist, the one woken last is held.
        // Before any Awake runs, instance is null.
        instance = this;
    }

    /// <summary>
    /// Example: languageNumber 2 with layerIndex 3 returns layerNamesFinnish[3]. An out-of-range
    /// index throws ArgumentOutOfRangeException, but only for language 1 or 2. Any other language
    /// returns empty without touching either list.
    /// </summary>
    public string GetLayerName(int layerIndex)
    {
        // Stays empty when neither language branch matches.
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = layerNamesEnglish [layerIndex];
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = layerNamesFinnish [layerIndex];
        }

        return returnValue;
    }

    /// <summary>
    /// Worked case: languageNumber 1 gives "SETTINGS", 2 gives "ASETUKSET" and 0 gives an empty
    /// string. The two ifs test one value against different constants, so at most one assigns.
    /// Every getter below has the same shape.
    /// </summary>
    public string Settings()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "SETTINGS";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "ASETUKSET";
        }

        return returnValue;
    }

    /// <summary>
    /// Feeds storeText in UpdateStaticTexts.
    /// </summary>
    public string Store()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "STORE";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "KAUPPA";
        }

        return returnValue;
    }

    /// <summary>
    /// The Finnish text contains Ä, so the font on getMoreText needs that glyph for the letter to
    /// display.
    /// </summary>
    public string GetMore()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "GET MORE";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "SAA LISÄÄ";
        }

        return returnValue;
    }

    /// <summary>
    /// Shared by three labels in UpdateStaticTexts. It returns only the phrase, with no value
    /// attached.
    /// </summary>
    public string UnlockedAt()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "UNLOCKED AT";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "AVAUTUU";
        }

        return returnValue;
    }

    /// <summary>
    /// No field in this class receives this label. For example, with languageNumber 3 it returns an
    /// empty string.
    /// </summary>
    public string PurplePotion()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "PURPLE POTION";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "LILA JUOMA";
        }

        return returnValue;
    }

    /// <summary>
    /// Description paired with PurplePotion. The two are separate calls, so each reads
    /// languageNumber on its own.
    /// </summary>
    public string PurplePotionDesc()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "IMPROVE THE VIEW WITH THIS POTION";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "PARANNA NÄKYVYYTTÄ TÄLLÄ JUOMALLA";
        }

        return returnValue;
    }

    /// <summary>
    /// The long form of the item name. UnlimitedPurples below is the shorter variant.
    /// </summary>
    public string UnlimitedPurplePotion()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "UNLIMITED PURPLE POTIONS";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "LOPUTTOMAT LILAT JUOMAT";
        }

        return returnValue;
    }

    /// <summary>
    /// The shorter variant of UnlimitedPurplePotion. Neither is assigned by UpdateStaticTexts.
    /// </summary>
    public string UnlimitedPurples()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "UNLIMITED PURPLES";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "LOPUTTOMAT LILAT";
        }

        return returnValue;
    }

    /// <summary>
    /// The red entries repeat the purple set's four forms: name, description, long unlimited name
    /// and short unlimited name.
    /// </summary>
    public string RedPotion()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "RED POTION";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "PUNAINEN JUOMA";
        }

        return returnValue;
    }

    /// <summary>
    /// Each branch holds one complete literal, and nothing is assembled from parts, so word order
    /// can differ freely per language.
    /// </summary>
    public string RedPotionDesc()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "GET AN EXTRA LIFE WITH THIS POTION";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "ANTAA LISÄELÄMÄN";
        }

        return returnValue;
    }

    /// <summary>
    /// Reads no instance field, so the output depends only on GameManager.languageNumber.
    /// </summary>
    public string UnlimitedRedPotion()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "UNLIMITED RED POTIONS";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "LOPUTTOMAT PUNAISET JUOMAT";
        }

        return returnValue;
    }

    /// <summary>
    /// The short unlimited-red label. An unsupported language gives an empty label rather than
    /// falling back to English.
    /// </summary>
    public string UnlimitedReds()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "UNLIMITED REDS";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "LOPUTTOMAT PUNAISET";
        }

        return returnValue;
    }

    /// <summary>
    /// The yellow set mirrors purple and red: four getters, each with its own English and Finnish
    /// literal.
    /// </summary>
    public string YellowPotion()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "YELLOW POTION";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "KELTAINEN JUOMA";
        }

        return returnValue;
    }

    /// <summary>
    /// The Finnish text contains Ö and Ä, so any Text showing it needs a font with those letters.
    /// </summary>
    public string YellowPotionDesc()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "FIND MORE COINS WITH THIS POTION";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "LÖYDÄ LISÄÄ KOLIKOITA";
        }

        return returnValue;
    }

    /// <summary>
    /// Adding a third language means adding a branch here and in every other getter. Until then,
    /// that language yields empty strings.
    /// </summary>
    public string UnlimitedYellowPotion()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "UNLIMITED YELLOW POTIONS";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "LOPUTTOMAT KELTAISET JUOMAT";
        }

        return returnValue;
    }

    /// <summary>
    /// Short form of UnlimitedYellowPotion, not referenced by UpdateStaticTexts.
    /// </summary>
    public string UnlimitedYellows()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "UNLIMITED YELLOWS";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "LOPUTTOMAT KELTAISET";
        }

        return returnValue;
    }

    /// <summary>
    /// Example: languageNumber 1 returns "DOUBLE COINS" and 2 returns "TUPLA KOLIKOT".
    /// </summary>
    public string DoubleCoins()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "DOUBLE COINS";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "TUPLA KOLIKOT";
        }

        return returnValue;
    }

    /// <summary>
    /// Description paired with DoubleCoins. Both match in language only when read under the same
    /// languageNumber.
    /// </summary>
    public string DoubleCoinsDesc()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "EARN DOUBLE COINS";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "SAA KOLIKOT TUPLANA";
        }

        return returnValue;
    }

    /// <summary>
    /// The cold and hot upgrades each have a name getter and a description getter of identical
    /// structure.
    /// </summary>
    public string ColdUpgrade()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "COLD UPGRADE";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "KYLMÄ PÄIVITYS";
        }

        return returnValue;
    }

    /// <summary>
    /// A fresh read of languageNumber, so it can differ in language from a ColdUpgrade result taken
    /// before a switch.
    /// </summary>
    public string ColdUpgradeDesc()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "SMALLER COLD WATERS";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "PIENEMMÄT KYLMÄT VEDET";
        }

        return returnValue;
    }

    /// <summary>
    /// Returns empty for any languageNumber other than 1 or 2.
    /// </summary>
    public string HotUpgrade()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "HOT UPGRADE";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "KUUMA PÄIVITYS";
        }

        return returnValue;
    }

    /// <summary>
    /// Paired with HotUpgrade. Neither is used by UpdateStaticTexts.
    /// </summary>
    public string HotUpgradeDesc()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "LARGER HOT WATERS";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "SUUREMMAT KUUMAT VEDET";
        }

        return returnValue;
    }

    /// <summary>
    /// RemoveMinesDesc supplies the matching description.
    /// </summary>
    public string RemoveMines()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "REMOVE MINES";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "POISTA MIINAT";
        }

        return returnValue;
    }

    /// <summary>
    /// Takes no layer argument. The text is fixed per language whatever layer is current.
    /// </summary>
    public string RemoveMinesDesc()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "REMOVES MINES FROM THIS LAYER";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "POISTA MIINAT TÄSTÄ KERROKSESTA";
        }

        return returnValue;
    }

    /// <summary>
    /// Boost and BoostDesc follow the name-and-description pattern. SelectBoost is the separate
    /// prompt that feeds selectBoostText.
    /// </summary>
    public string Boost()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "BOOST";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "BOOSTI";
        }

        return returnValue;
    }

    /// <summary>
    /// Like RemoveMinesDesc, it takes no layer argument and returns one fixed literal per language.
    /// </summary>
    public string BoostDesc()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "ADDS A BOOST TO THIS LAYER";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "LISÄÄ BOOSTIN TÄHÄN KERROKSEEN";
        }

        return returnValue;
    }

    /// <summary>
    /// BurnerDesc and GetMoreLivesByUpgrading return related texts, each with its own literals.
    /// </summary>
    public string Burner()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "BURNER";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "KUUMENTAJA";
        }

        return returnValue;
    }

    /// <summary>
    /// Returns a single line of text, and any wrapping is left to the Text that displays it.
    /// </summary>
    public string BurnerDesc()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "GET MORE LIVES WITH A BETTER BURNER";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "SAA ENEMMÄN ELÄMIÄ PAREMMALLA KUUMENTAJALLA";
        }

        return returnValue;
    }

    /// <summary>
    /// Feeds chestText in UpdateStaticTexts.
    /// </summary>
    public string Chest()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "CHEST";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "ARKKU";
        }

        return returnValue;
    }

    /// <summary>
    /// Feeds chestDescText. The ampersand is kept literally in both languages.
    /// </summary>
    public string ChestDesc()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "CHESTS CONTAIN COINS, DIAMONDS & POTIONS";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "ARKUT SISÄLTÄVÄT KOLIKOITA, TIMANTTEJA & JUOMIA";
        }

        return returnValue;
    }

    /// <summary>
    /// Feeds diamondsText in UpdateStaticTexts.
    /// </summary>
    public string Diamonds()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "DIAMONDS";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "TIMANTIT";
        }

        return returnValue;
    }

    /// <summary>
    /// Feeds diamondsDescText. It returns text only and triggers nothing.
    /// </summary>
    public string DiamondsDesc()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "WATCH AN AD FOR RARE DIAMONDS";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "KATSO MAINOS JA SAAT TIMANTTEJA";
        }

        return returnValue;
    }

    /// <summary>
    /// Feeds ratingText.
    /// </summary>
    public string Rating()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "RATING";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "ARVIOI";
        }

        return returnValue;
    }

    /// <summary>
    /// Feeds rateText in UpdateStaticTexts.
    /// </summary>
    public string Rate()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "RATE";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "KYLLÄ";
        }

        return returnValue;
    }

    /// <summary>
    /// No Text field here receives it, unlike Rating and Rate.
    /// </summary>
    public string RatingDesc()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "WOULD YOU LIKE TO RATE THE GAME ON THE PLAY STORE?";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "HALUAISITKO ARVIOIDA PELIN GOOGLE PLAY -KAUPASSA?";
        }

        return returnValue;
    }

    /// <summary>
    /// Slow, Speed, SuperSlow and SuperSpeed feed the four speed labels one-to-one.
    /// </summary>
    public string Slow()
    {
        string returnValue = string.Empty;
    
        if (GameManager.languageNumber == 1)
        {
            returnValue = "SLOW";
        }
    
        if (GameManager.languageNumber == 2)
        {
            returnValue = "HIDASTUS";
        }
    
        return returnValue;
    }

    /// <summary>
    /// Feeds speedText. Its unlock label is filled separately from UnlockedAt.
    /// </summary>
    public string Speed()
    {
        string returnValue = string.Empty;
    
        if (GameManager.languageNumber == 1)
        {
            returnValue = "SPEED";
        }
    
        if (GameManager.languageNumber == 2)
        {
            returnValue = "NOPEUTUS";
        }
    
        return returnValue;
    }

    /// <summary>
    /// Feeds superSlowText. Both languages keep the word SUPER.
    /// </summary>
    public string SuperSlow()
    {
        string returnValue = string.Empty;
    
        if (GameManager.languageNumber == 1)
        {
            returnValue = "SUPER SLOW";
        }
    
        if (GameManager.languageNumber == 2)
        {
            returnValue = "SUPER HIDASTUS";
        }
    
        return returnValue;
    }

    /// <summary>
    /// Feeds superSpeedText.
    /// </summary>
    public string SuperSpeed()
    {
        string returnValue = string.Empty;
    
        if (GameManager.languageNumber == 1)
        {
            returnValue = "SUPER SPEED";
        }
    
        if (GameManager.languageNumber == 2)
        {
            returnValue = "SUPER NOPEUTUS";
        }
    
        return returnValue;
    }

    /// <summary>
    /// Feeds tapAnywhereToClaimText.
    /// </summary>
    public string TapToClaim()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "TAP ANYWHERE TO CLAIM";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "PAINA LUNASTAAKSESI";
        }

        return returnValue;
    }

    /// <summary>
    /// Starts a run of instruction texts, from here through GetMoreLivesByUpgrading, that no field
    /// in this class receives.
    /// </summary>
    public string PressTheScreenToMove()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "PRESS THE SCREEN TO MOVE";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "LIIKU PAINAMALLA NÄYTTÖÄ";
        }

        return returnValue;
    }

    /// <summary>
    /// A plain per-language literal whose result depends only on GameManager.languageNumber.
    /// </summary>
    public string FlamesAreYourLives()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "THE FLAMES ARE YOUR LIVES";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "LIEKIT OVAT ELÄMIÄSI";
        }

        return returnValue;
    }

    /// <summary>
    /// The Finnish literal is a full sentence, several times longer than the English, so a Text
    /// sized for the English may not fit it.
    /// </summary>
    public string CollectHotWater()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "COLLECT HOT WATER";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "PIDÄ TERÄS KUUMANA KERÄÄMÄLLÄ KUUMAA VETTÄ";
        }

        return returnValue;
    }

    /// <summary>
    /// Here too the Finnish is much longer than the English, and it includes an exclamation mark.
    /// </summary>
    public string AvoidColdWater()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "AVOID COLD WATER";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "KYLMÄ VESI VIILENTÄÄ TERÄKSEN! VÄLTTELE NIITÄ";
        }

        return returnValue;
    }

    /// <summary>
    /// Close to TryNotToHitMines below but holds its own literals, so changing one leaves the other
    /// as it was.
    /// </summary>
    public string WatchOutMines()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "WATCH OUT FOR THE MINES";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "VARO MIINOJA";
        }

        return returnValue;
    }

    /// <summary>
    /// Returns empty, like every getter, when languageNumber is neither 1 nor 2.
    /// </summary>
    public string TutorialCompleted()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "TUTORIAL COMPLETED";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "HARJOITUS SUORITETTU";
        }

        return returnValue;
    }

    /// <summary>
    /// A short acknowledgement label with one literal per language.
    /// </summary>
    public string GotIt()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "GOT IT";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "SELVÄ";
        }

        return returnValue;
    }

    /// <summary>
    /// A single-word label with one literal per language.
    /// </summary>
    public string Menu()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "MENU";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "VALIKKO";
        }

        return returnValue;
    }

    /// <summary>
    /// Holds its own literal and is not built from Burner().
    /// </summary>
    public string GetMoreLivesByUpgrading()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "GET MORE LIVES BY UPGRADING YOUR BURNER";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "SAAT LISÄELÄMIÄ PÄIVITTÄMÄLLÄ KUUMENTAJAA";
        }

        return returnValue;
    }

    /// <summary>
    /// English returns "AVOID THE MINES", an instruction distinct from YouHitAMine's exclamation.
    /// </summary>
    public string TryNotToHitMines()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "AVOID THE MINES";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "VÄLTÄ MIINOJA";
        }

        return returnValue;
    }

    /// <summary>
    /// Returns a full sentence reporting a lost life. YouHitColdWater is the short form.
    /// </summary>
    public string TryNotToHitCold()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "YOU HIT A COLD WATER AND LOST A LIFE";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "MENETIT ELÄMÄN OSUMALLA KYLMÄÄ VETEEN";
        }

        return returnValue;
    }

    /// <summary>
    /// The hot-water counterpart of TryNotToHitCold, also a full sentence about a lost life.
    /// </summary>
    public string TryNotToMissHot()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "YOU MISSED A HOT WATER AND LOST A LIFE";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "MENETIT ELÄMÄN MISSAAMALLA KUUMAN VEDEN";
        }

        return returnValue;
    }

    /// <summary>
    /// Feeds hintText.
    /// </summary>
    public string Hint()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "HINT";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "VINKKI";
        }

        return returnValue;
    }

    /// <summary>
    /// Used twice by UpdateStaticTexts, for playText and playTextWelcomeScreen.
    /// </summary>
    public string Play()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "PLAY";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "PELAA";
        }

        return returnValue;
    }

    /// <summary>
    /// Feeds useText.
    /// </summary>
    public string Use()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "USE";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "KÄYTÄ";
        }

        return returnValue;
    }

    /// <summary>
    /// Feeds selectBoostText.
    /// </summary>
    public string SelectBoost()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "SELECT A BOOST";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "VALITSE BOOSTI";
        }

        return returnValue;
    }

    /// <summary>
    /// The Finnish value equals SignIn's, while the English values differ ("LOG-IN" against
    /// "SIGN-IN").
    /// </summary>
    public string LogIn()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "LOG-IN";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "KIRJAUDU";
        }

        return returnValue;
    }

    /// <summary>
    /// Not assigned by UpdateStaticTexts, so whichever code shows it must read it again after a
    /// language change.
    /// </summary>
    public string LoggedIn()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "LOGGED IN";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "KIRJAUTUNUT";
        }

        return returnValue;
    }

    /// <summary>
    /// Both literals include their exclamation mark, so callers add no punctuation.
    /// </summary>
    public string ThankYou()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "THANK YOU!";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "KIITOS!";
        }

        return returnValue;
    }

    /// <summary>
    /// The short exclamation form. TryNotToMissHot is the longer sentence.
    /// </summary>
    public string YouMissedHotWater()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "YOU MISSED A HOT WATER!";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "MISSASIT KUUMAN VEDEN!";
        }

        return returnValue;
    }

    /// <summary>
    /// The short exclamation form. TryNotToHitCold is the longer sentence.
    /// </summary>
    public string YouHitColdWater()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "YOU HIT COLD WATER!";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "OSUIT KYLMÄÄN VETEEN!";
        }

        return returnValue;
    }

    /// <summary>
    /// The short exclamation form for a mine hit.
    /// </summary>
    public string YouHitAMine()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "YOU HIT A MINE!";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "OSUIT MIINAAN!";
        }

        return returnValue;
    }

    /// <summary>
    /// Feeds exitScreenHeaderText.
    /// </summary>
    public string AreYouSure()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "ARE YOU SURE?";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "OLETKO VARMA?";
        }

        return returnValue;
    }

    /// <summary>
    /// Feeds exitScreenInfoText.
    /// </summary>
    public string AreYouSureYouWantToQuit()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "ARE YOU SURE YOU WANT TO QUIT?";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "OLETKO VARMA ETTÄ HALUAT LOPETTAA?";
        }

        return returnValue;
    }

    /// <summary>
    /// Feeds exitScreenExitButtonText.
    /// </summary>
    public string Quit()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "QUIT";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "KYLLÄ";
        }

        return returnValue;
    }

    /// <summary>
    /// Feeds googlePlayInfoText.
    /// </summary>
    public string SignInWithGooglePlay()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "SIGN-IN WITH GOOGLE PLAY";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "KIRJAUDU GOOGLE PLAY -PALVELUUN";
        }

        return returnValue;
    }

    /// <summary>
    /// Feeds googlePlayButtonText.
    /// </summary>
    public string SignIn()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "SIGN-IN";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "KIRJAUDU";
        }

        return returnValue;
    }

    /// <summary>
    /// Feeds settingsHiscoresText.
    /// </summary>
    public string Hiscores()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "HISCORES";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "ENNÄTYKSET";
        }

        return returnValue;
    }

    /// <summary>
    /// Feeds settingsAchievementsText.
    /// </summary>
    public string Achievements()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "ACHIEVEMENTS";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "SAAVUTUKSET";
        }

        return returnValue;
    }

    /// <summary>
    /// Feeds restorePurchasesText.
    /// </summary>
    public string RestorePurchases()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "RESTORE PURCHASES";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "PALAUTA OSTOT";
        }

        return returnValue;
    }

    /// <summary>
    /// Feeds anyPurchaseDisablesAdsText.
    /// </summary>
    public string AnyPurchaseDisablesAds()
    {
        string returnValue = string.Empty;

        if (GameManager.languageNumber == 1)
        {
            returnValue = "ANY PURCHASE DISABLES ADS";
        }

        if (GameManager.languageNumber == 2)
        {
            returnValue = "OSTO POISTAA MAINOKSET";
        }

        return returnValue;
    }



    /// <summary>
    /// Each getter reads languageNumber at call time, so this method must run again after the
    /// language changes, or the labels keep the old text. If languageNumber is neither 1 nor 2,
    /// every label here is set to empty. Assignments run in the order written, so an unassigned
    /// Text throws at its line and leaves the labels after it unchanged.
    /// </summary>
    public void UpdateStaticTexts()
    {
        settingsText.text = Settings();
        storeText.text = Store();
        getMoreText.text = GetMore();
        diamondsText.text = Diamonds();
        diamondsDescText.text = DiamondsDesc();
        chestText.text = Chest();
        chestDescText.text = ChestDesc();
        ratingText.text = Rating();
        rateText.text = Rate();

        slowText.text = Slow();
        speedText.text = Speed();
        superSlowText.text = SuperSlow();
        superSpeedText.text = SuperSpeed();

        // All three unlock labels receive the same UnlockedAt text.
        speedUnlockedAtText.text = UnlockedAt();
        superSlowUnlockedAtText.text = UnlockedAt();
        superSpeedUnlockedAtText.text  = UnlockedAt();

        tapAnywhereToClaimText.text = TapToClaim();

        hintText.text = Hint();
        playText.text = Play();
        useText.text = Use();
        // The welcome-screen play label reuses Play(), so it always matches playText.
        playTextWelcomeScreen.text = Play();

        selectBoostText.text = SelectBoost();

        // The exit screen's header, message and button are set together from three separate
        // getters.
        exitScreenHeaderText.text = AreYouSure ();
        exitScreenInfoText.text = AreYouSureYouWantToQuit();
        exitScreenExitButtonText.text = Quit();

        googlePlayInfoText.text = SignInWithGooglePlay();
        googlePlayButtonText.text = SignIn();

        settingsHiscoresText.text = Hiscores();
        settingsAchievementsText.text = Achievements();

        restorePurchasesText.text = RestorePurchases();
        anyPurchaseDisablesAdsText.text = AnyPurchaseDisablesAds();
    }
}
