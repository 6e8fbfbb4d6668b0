using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The game's scene, built in code as the scene file would: the objects that the scripts' public
/// fields point to, the child shapes the code walks, and the scene's data. Art is blank.
/// </summary>
public static class Scene
{
    static readonly int[] burnerPrices = { 0, 150, 400, 800, 1500 };
    static readonly int[] burnerPowers = { 3, 4, 5, 6, 7 };
    static readonly int[] steelbarRequirements = { 0, 500, 1000, 1500, 2000, 3000, 4000, 5000 };
    static readonly int[] steelbarShields = { 0, 1, 1, 2, 2, 3, 3, 4 };
    static readonly float[] steelbarWidths = { 0.5f, 0.55f, 0.6f, 0.65f, 0.7f, 0.75f, 0.8f, 0.85f };
    static readonly float[] speedIncreases = { 0.5f, 0.5f, 0.5f, 0.4f, 0.4f, 0.3f, 0.3f, 0.3f, 0.25f, 0.25f };
    static readonly string[] layerNamesEnglish = { "ICE", "DEEP ICE", "FROZEN ROCK", "CRYSTAL CAVES", "PERMAFROST", "THE CORE" };
    static readonly string[] layerNamesFinnish = { "JÄÄ", "SYVÄ JÄÄ", "JÄÄTYNYT KALLIO", "KRISTALLILUOLAT", "IKIROUTA", "YDIN" };
    // The tutorial's 20 holes: hot water and coins on the bar's straight path, cold water and
    // mines beside it, ending above y = -150 where the last phase opens.
    static readonly (float x, float y, string kind)[] tutorialHoles =
    {
        (0, -30, "Hot"), (0, -38, "Hot"), (0, -46, "Hot"), (0, -54, "Hot"), (0, -61, "Hot"),
        (3, -72, "Cold"), (0, -76, "Hot"), (-3, -80, "Cold"), (0, -84, "Hot"), (3, -90, "Cold"),
        (0, -94, "Hot"), (-3, -100, "Cold"), (0, -104, "Hot"), (-3, -115, "Mine"), (0, -120, "Coins"),
        (3, -125, "Mine"), (0, -130, "Hot"), (-3, -135, "Mine"), (0, -140, "Coins"), (3, -145, "Mine"),
    };
    // What each child of a hole's holeAbilityHolder shows, in HoleScript's chosenAbility order;
    // the hot water glow (0) stays on under hot water, coins, milestones and diamonds.
    static readonly string[] holeAbilities =
    {
        "hot water glow", "hot water", "cold water", "mine", "1 coin", "5 coins", "10 coins", "20 coins", "50 coins",
        "milestone flag", "slow arrow", "speed arrow", "super slow arrow", "super speed arrow", "diamond",
    };
    // Each map row's child 0 holds the children that UpdateMap, UpdateMapNews and
    // PurchaseMapUpgrade index; every path is made with all the siblings before it.
    static readonly string[] mapRowPaths = { "0/10", "0/1/4", "0/4/8", "0/5/7", "0/5/2/6", "0/5/3/0", "0/5/5/2", "0/5/6/0", "0/6/7", "0/6/2/2", "0/6/3/0", "0/6/5/2", "0/6/6/0" };
    static readonly string[] startHidden =
    {
        "welcomeScreen", "welcomeScreenPlayButton", "gameOverScreen", "deathReasonScreen", "storeScreen", "settingsScreen",
        "purchaseScreen", "offerDiamondsScreen", "offerChestScreen", "tutorialScreen", "changeUpgradeStateScreen", "rewardScreen",
        "askForRateScreen", "exitScreen", "tutorialLines", "recordLine", "bombHole", "steelBarStar", "playButtonHintHolder",
        "booster2HintHolder", "thermoMeterHolder", "storeButtonX", "settingsButtonX", "notificationCrown", "tutorialMoveTipArrows",
        "steelbarNotification", "doubleCoinsIndicator",
    };

    /// <summary>The scene scripts that take button presses and show fields, by class name.</summary>
    public static Dictionary<string, MonoBehaviour> scripts;

    /// <summary>The handler that the scene wires to each scroll view's and slider's change.</summary>
    public static readonly Dictionary<string, string> changeHandlers = new Dictionary<string, string>
    {
        ["mapScrollRect"] = "UpdateSliders", ["storeMapScrollRect"] = "UpdateSliders",
        ["mapSlider"] = "UpdateScrollrect", ["storeMapSlider"] = "UpdateScrollrect",
    };

    public static GameManager Build()
    {
        var gm = Script<GameManager>("GameManager");
        var translator = Script<Translator>("Translator");
        var sound = Script<SoundManager>("SoundManager");
        var googlePlay = Script<GooglePlayCrap>("GooglePlayCrap");
        var data = Script<DataManager>("DataManager");
        var purchaser = Script<Purchaser>("Purchaser");
        scripts = new MonoBehaviour[] { gm, translator, sound, googlePlay, data, purchaser }.ToDictionary(script => script.GetType().Name);
        new GameObject("EventSystem").AddComponent<EventSystem>();
        // The player settings: the app id that the store page is found by is a placeholder.
        Application.identifier = "com.example.steelbar";

        BuildHotObject(gm);
        gm.collectiblesHolder = Make("collectiblesHolder", null);
        BuildHole(gm.collectiblesHolder.transform);
        gm.backgroundHolder = Make("backgroundHolder", null);
        gm.background1 = Background("background1", gm.backgroundHolder.transform);
        gm.background2 = Background("background2", gm.backgroundHolder.transform);
        gm.background3 = Background("background3", gm.backgroundHolder.transform);

        gm.menuScreen = Make("menuScreen", null);
        gm.burnerHolder = Make("burnerHolder", null);
        gm.burnerUiMasterHolder = Make("burnerUiMasterHolder", gm.menuScreen.transform);
        gm.burnerScrollRect = Picker("burnerUiHolder", gm.burnerUiMasterHolder.transform, burnerPowers.Length, 0.22f);
        gm.burnerUiHolder = gm.burnerScrollRect.content.gameObject;
        gm.steelbarUiMasterHolder = Make("steelbarUiMasterHolder", gm.menuScreen.transform);
        gm.steelbarScrollRect = Picker("steelbarUiHolder", gm.steelbarUiMasterHolder.transform, steelbarRequirements.Length, 0.13285714f);
        gm.steelbarUiHolder = gm.steelbarScrollRect.content.gameObject;
        for (int i = 0; i < burnerPowers.Length; i++)
        {
            Make("burner" + i, gm.burnerHolder.transform).AddComponent<Animator>();
            gm.burnerUiHolder.transform.GetChild(i).GetComponent<ListElement>().thisElementHasBurner = true;
        }
        foreach (Transform entry in gm.steelbarUiHolder.transform)
        {
            entry.GetComponent<ListElement>().thisElementHasSteelbar = true;
        }

        gm.mapScrollRect = Map("mapListHolder");
        gm.mapListHolder = gm.mapScrollRect.content.gameObject;
        gm.storeMapScrollRect = Map("upgradeMapListHolder");
        gm.upgradeMapListHolder = gm.storeMapScrollRect.content.gameObject;

        gm.temperatureFlamesHolder = Make("temperatureFlamesHolder", null);
        gm.temperatureFlames = Icons("flame", gm.temperatureFlamesHolder.transform, 10);
        gm.bombShields = Icons("shield", Make("bombShieldsHolder", null).transform, 5);
        gm.addMoneyItems = Items<Animation>("addMoneyItem", 3);
        gm.addDiamondsItems = Items<Animation>("addDiamondsItem", 3);

        gm.burnerPricesList = burnerPrices.ToList();
        gm.burnerPowerList = burnerPowers.ToList();
        gm.burnerSpritesList = burnerPowers.Select((power, i) => new Sprite("burner" + i, 120, 160)).ToList();
        gm.maxHeatInGame = burnerPowers.Max();
        gm.steelbarRequirements = steelbarRequirements.ToList();
        gm.steelbarBombShieldAmounts = steelbarShields.ToList();
        gm.bottomColliderWidths = steelbarWidths.ToList();
        gm.steelbarSprites = steelbarWidths.Select((width, i) => new Sprite("steelbar" + i, (int)(width * 100), 300)).ToList();
        gm.speedIncreases = speedIncreases.ToList();
        gm.backgroundColors = Enumerable.Range(0, 51).Select(level => new Color(0.9f - level * 0.015f, 0.95f - level * 0.01f, 1f, 1f)).ToList();
        gm.tutorialWaterPocketPositions = tutorialHoles.Select(hole => new Vector2(hole.x, hole.y)).ToList();
        gm.tutorialWaterPocketIdentifiers = tutorialHoles.Select(hole => hole.kind).ToList();
        translator.layerNamesEnglish = layerNamesEnglish.ToList();
        translator.layerNamesFinnish = layerNamesFinnish.ToList();
        sound.potionSounds = Items<AudioSource>("potionSound", 3).Select(item => item.GetComponent<AudioSource>()).ToList();
        sound.burnerStartSounds = Items<AudioSource>("burnerStartSound", burnerPowers.Length).Select(item => item.GetComponent<AudioSource>()).ToList();

        foreach (MonoBehaviour script in scripts.Values)
        {
            Fill(script, null);
        }
        foreach (string name in startHidden)
        {
            ((GameObject)typeof(GameManager).GetField(name).GetValue(gm)).SetActive(false);
        }
        return gm;
    }

    static T Script<T>(string name) where T : MonoBehaviour
    {
        return new GameObject(name).AddComponent<T>();
    }

    static GameObject Make(string name, Transform parent)
    {
        var made = new GameObject(name, typeof(RectTransform));
        made.transform.SetParent(parent, false);
        return made;
    }

    /// <summary>Sets every public field that the scene has left empty: an object, a component on
    /// its own object, a blank sprite, or a list with one of them.</summary>
    static void Fill(object script, Transform parent)
    {
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (field.GetValue(script) == null)
            {
                Type type = field.FieldType;
                bool list = type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>);
                object value = list ? Activator.CreateInstance(type) : Made(field.Name, type, parent);
                if (list && Made(field.Name, type.GetGenericArguments()[0], parent) is object item)
                {
                    ((IList)value).Add(item);
                }
                field.SetValue(script, value);
            }
        }
    }

    static object Made(string name, Type type, Transform parent)
    {
        if (type == typeof(GameObject))
        {
            return Make(name, parent);
        }
        if (typeof(Component).IsAssignableFrom(type))
        {
            return Make(name, parent).AddComponent(type);
        }
        return type == typeof(Sprite) ? new Sprite(name, 100, 100) : null;
    }

    /// <summary>The bar: a Rigidbody2D holder with one full collider per steel bar, tagged
    /// HotObject, and the bottom collider that feels the water.</summary>
    static void BuildHotObject(GameManager gm)
    {
        gm.hotObjectHolder = Make("hotObjectHolder", null);
        gm.hotObjectHolder.AddComponent<Rigidbody2D>();
        gm.steelbarFullCollidersHolder = Make("steelbarFullCollidersHolder", gm.hotObjectHolder.transform);
        foreach (float width in steelbarWidths)
        {
            GameObject full = Make("fullCollider", gm.steelbarFullCollidersHolder.transform);
            full.tag = "HotObject";
            full.AddComponent<BoxCollider2D>().size = new Vector2(width, 1f);
            full.AddComponent<HotObjectScript>().fullCollider = true;
            Fill(full.GetComponent<HotObjectScript>(), full.transform);
        }
        GameObject bottom = Make("steelbarBottomCollider", gm.hotObjectHolder.transform);
        bottom.transform.localPosition = new Vector2(0, -0.4f);
        gm.steelbarBottomCollider = bottom.AddComponent<BoxCollider2D>();
        gm.steelbarBottomCollider.size = new Vector2(steelbarWidths[0], 0.2f);
        Fill(bottom.AddComponent<HotObjectScript>(), bottom.transform);
    }

    /// <summary>One hole, hidden until a run lays the pool out: child 0 is the water trigger, then
    /// the 15 abilities, named after what each shows, and the miss trigger as wide as the play
    /// field.</summary>
    static void BuildHole(Transform holder)
    {
        GameObject hole = Make("hole", holder);
        var script = hole.AddComponent<HoleScript>();
        GameObject water = Make("water", hole.transform);
        water.tag = "Water";
        script.circleCol = water.AddComponent<CircleCollider2D>();
        script.circleCol.radius = 1f;
        script.holeAbilityHolder = Make("holeAbilityHolder", hole.transform);
        foreach (string ability in holeAbilities)
        {
            Make(ability, script.holeAbilityHolder.transform);
        }
        // The chest stands in for the flag on some milestones.
        script.milestoneChestRenderer = Make("chest", script.holeAbilityHolder.transform.GetChild(9)).AddComponent<SpriteRenderer>();
        script.enterTriggerHolder = Make("enterTrigger", hole.transform);
        script.triggerBox = script.enterTriggerHolder.AddComponent<BoxCollider2D>();
        script.triggerBox.size = new Vector2(50f, 2f);
        Fill(script, hole.transform);
        script.enterTriggerHolder.AddComponent<HoleTriggerScript>().errorFlashAnimator = script.errorFlashAnimator;
        hole.SetActive(false);
    }

    static GameObject Background(string name, Transform holder)
    {
        GameObject background = Make(name, holder);
        for (int i = 0; i < 4; i++)
        {
            Make(name + "part" + i, background.transform).AddComponent<SpriteRenderer>();
        }
        return background;
    }

    /// <summary>A horizontal picker whose scroll step puts entry i at the screen centre when the
    /// normalized position is i * step.</summary>
    static ScrollRect Picker(string name, Transform master, int count, float step)
    {
        const float spacing = 300;
        var scrollRect = Make(name + "ScrollRect", master).AddComponent<ScrollRect>();
        scrollRect.horizontal = true;
        ((RectTransform)scrollRect.transform).sizeDelta = new Vector2(Screen.width, 400);
        scrollRect.content = (RectTransform)Make(name, scrollRect.transform).transform;
        scrollRect.content.sizeDelta = new Vector2(Screen.width + spacing / step, 400);
        for (int i = 0; i < count; i++)
        {
            GameObject entry = Make(name + i, scrollRect.content);
            entry.transform.localPosition = new Vector2(Screen.width / 2 + i * spacing, 0);
            foreach (string path in new[] { "1/1/0", "1/0/0", "2/0/1/0", "2/0/2" })
            {
                Path(entry.transform, path);
            }
            entry.AddComponent<Animator>();
            Fill(entry.AddComponent<ListElement>(), entry.transform);
        }
        return scrollRect;
    }

    /// <summary>The map's 55 rows, every 11th a layer header, in a vertical scroll view.</summary>
    static ScrollRect Map(string name)
    {
        var scrollRect = Make(name + "ScrollRect", null).AddComponent<ScrollRect>();
        scrollRect.vertical = true;
        scrollRect.content = (RectTransform)Make(name, scrollRect.transform).transform;
        for (int i = 0; i < 55; i++)
        {
            GameObject row = Make(name + "row" + i, scrollRect.content);
            foreach (string path in mapRowPaths)
            {
                Path(row.transform, path);
            }
        }
        return scrollRect;
    }

    /// <summary>The child at a path of indices, made with its earlier siblings where missing; each
    /// made child is a UI object with an Image and a Text.</summary>
    public static Transform Path(Transform from, string path)
    {
        foreach (int index in path.Split('/').Select(int.Parse))
        {
            while (from.childCount <= index)
            {
                Make(from.name + "/" + from.childCount, from).AddComponent<Image>().gameObject.AddComponent<Text>();
            }
            from = from.GetChild(index);
        }
        return from;
    }

    static List<GameObject> Icons(string name, Transform holder, int count)
    {
        var icons = new List<GameObject>();
        for (int i = 0; i < count; i++)
        {
            GameObject icon = Make(name + i, holder);
            icon.transform.localPosition = new Vector2(i * 40, 0);
            icon.AddComponent<Animator>();
            icon.AddComponent<FlameBombElement>();
            icons.Add(icon);
        }
        return icons;
    }

    static List<GameObject> Items<T>(string name, int count) where T : Component
    {
        List<GameObject> items = Enumerable.Range(0, count).Select(i => new GameObject(name + i, typeof(RectTransform), typeof(T))).ToList();
        // Pooled items wait hidden until they are used.
        items.ForEach(item => item.SetActive(false));
        return items;
    }
}
