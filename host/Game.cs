/*
 * Runs one launch of the game through the host engine and then applies typed commands to it. The
 * constructor resets the engine's static state for the game's assembly, optionally points
 * PlayerPrefs at a file, builds the scene and launches it. Do snapshots the player-visible fields
 * of every scene script, runs the command through Execute, saves PlayerPrefs, and then appends
 * each field whose description changed. Execute handles the built-in words itself. Any other first
 * word is treated as a button method, found by reflection through Script, as are the fields behind
 * show, scroll and select.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// One launch of the game, as the host plays Unity's part: fresh static state, the scene, every
/// Awake and the first frame; then typed commands, each answered with what it changed.
/// </summary>
public class Game
{
    /// <summary>
    /// Static is included so that static fields such as bonusLayer can be read by name; Snapshot
    /// narrows this further with DeclaredOnly.
    /// </summary>
    const BindingFlags AnyField = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
    public readonly GameManager manager;
    public bool quit;

    public Game(string prefsFile = null)
    {
        Engine.Reset(typeof(GameManager).Assembly);
        if (prefsFile != null)
        {
            PlayerPrefs.UseFile(prefsFile);
        }
        manager = Scene.Build();
        // Program's read loop stops once this flag is set, so a quit button ends the session.
        Application.quitting += () => quit = true;
        Engine.Launch();
        PlayerPrefs.Save();
    }

    /// <summary>Runs one command line and returns what it printed and changed.</summary>
    public string Do(string line)
    {
        Dictionary<string, string> before = Snapshot();
        string answer;
        try
        {
            // A line of only spaces splits into no words, so words[0] throws and the error is
            // reported below.
            answer = Execute(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
        }
        catch (Exception e)
        {
            // Reflection wraps a method's own exception in TargetInvocationException, so the inner
            // message is preferred, e.g. "  error: unknown command Foo".
            answer = "  error: " + (e.InnerException ?? e).Message + "\n";
        }
        PlayerPrefs.Save();
        var changes = new StringBuilder(answer);
        foreach (KeyValuePair<string, string> now in Snapshot())
        {
            // Keys are field names, not positions, so each value is compared with the same field's
            // value from before the command.
            if (before[now.Key] != now.Value)
            {
                changes.Append($"  {now.Key}: {before[now.Key]} -> {now.Value}\n");
            }
        }
        return changes.ToString();
    }

    string Execute(string[] words)
    {
        switch (words[0])
        {
            case "wait":
                Engine.Run(Number(words[1]));
                return "";
            case "hold":
                if (words[1] == "left" || words[1] == "right")
                {
                    Input.touching = true;
                    // A left or right hold touches a quarter or three quarters of the way across
                    // the screen at mid-height; other words are key names, parsed
                    // case-insensitively, as in "hold A 0.5".
                    Input.mousePosition = new Vector3(Screen.width * (words[1] == "left" ? 0.25f : 0.75f), Screen.height / 2, 0);
                }
                else
                {
                    Input.heldKeys.Add(Enum.Parse<KeyCode>(words[1], true));
                }
                Engine.Run(Number(words[2]));
                // Touch and keys are released after the run so nothing stays held into the next
                // command.
                Input.touching = false;
                Input.heldKeys.Clear();
                return "";
            case "press":
                KeyCode key = Enum.Parse<KeyCode>(words[1], true);
                // The key counts as both pressed and held for exactly one frame, then both are
                // cleared.
                Input.keysDown.Add(key);
                Input.heldKeys.Add(key);
                Engine.Frame();
                Input.keysDown.Clear();
                Input.heldKeys.Clear();
                return "";
            case "scroll":
                object view = Field(words[1]);
                float position = Number(words[2]);
                // A scroll view moves on its one scrolling axis; any other field is cast to
                // Slider, and a wrong type surfaces as an error.
                if (view is ScrollRect scrollRect)
                {
                    if (scrollRect.horizontal)
                    {
                        scrollRect.horizontalNormalizedPosition = position;
                    }
                    else
                    {
                        scrollRect.verticalNormalizedPosition = position;
                    }
                }
                else
                {
                    ((Slider)view).normalizedValue = position;
                }
                // The handler the scene wires to this view is called explicitly after setting the
                // value, e.g. "scroll mapSlider 0.5" calls UpdateScrollrect, and then one frame
                // runs.
                if (Scene.changeHandlers.TryGetValue(words[1], out string handler))
                {
                    Engine.Call(manager, handler);
                }
                Engine.Frame();
                return "";
            case "select":
                // A limit of 2 keeps the rest as one path, so "field/1/0" selects child 0 of child
                // 1 of that field's object, with Scene.Path making any missing children.
                string[] path = words[1].Split('/', 2);
                Transform selected = ((GameObject)Field(path[0])).transform;
                EventSystem.current.SetSelectedGameObject((path.Length > 1 ? Scene.Path(selected, path[1]) : selected).gameObject);
                return "";
            case "look":
                return Look();
            case "show":
                return $"  {words[1]} = {Describe(Field(words[1]))}\n";
            default:
                Press(words[0], words.Skip(1).ToArray());
                return "";
        }
    }

    static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    /// <summary>A button press: the public method of GameManager, or of Class for Class.Name.</summary>
    void Press(string name, string[] args)
    {
        string[] parts = name.Split('.');
        MonoBehaviour script = Script(parts);
        // Methods are matched by name and argument count only, so the first overload with that
        // count wins.
        MethodInfo method = script.GetType().GetMethods().FirstOrDefault(m => m.Name == parts.Last() && m.GetParameters().Length == args.Length)
            ?? throw new ArgumentException("unknown command " + name);
        ParameterInfo[] parameters = method.GetParameters();
        // Each text argument is converted to its parameter's type with the invariant culture, e.g.
        // "SetLanguageInSettings 2" passes the int 2.
        method.Invoke(script, args.Select((arg, i) => Convert.ChangeType(arg, parameters[i].ParameterType, CultureInfo.InvariantCulture)).ToArray());
    }

    /// <summary>A field of GameManager, static or not, or of Class for Class.name.</summary>
    public object Field(string name)
    {
        string[] parts = name.Split('.');
        MonoBehaviour script = Script(parts);
        // Only the first and last parts are used, e.g. "Translator.layerNamesEnglish"; a single
        // part is a GameManager field.
        FieldInfo field = script.GetType().GetField(parts.Last(), AnyField) ?? throw new ArgumentException("unknown field " + name);
        return field.GetValue(script);
    }

    /// <summary>GameManager, or the scene script that a Class.Name begins with.</summary>
    MonoBehaviour Script(string[] parts)
    {
        // A class name missing from Scene.scripts throws KeyNotFoundException.
        return parts.Length > 1 ? Scene.scripts[parts[0]] : manager;
    }

    /// <summary>What the screen shows of the field: the bar, and each active hole from the bar down
    /// to about a screen's height below it, by the name of the innermost thing it shows.</summary>
    string Look()
    {
        // Measured in world units, the same units as the hole positions.
        const float screenHeight = 20;
        Vector3 bar = manager.hotObjectHolder.transform.position;
        var seen = new StringBuilder($"  bar at x {bar.x:0.0}, y {bar.y:0.0}\n");
        foreach (Transform hole in manager.collectiblesHolder.transform)
        {
            // With the bar at y -30, holes strictly between y -50 and y -29 are listed.
            if (hole.gameObject.activeSelf && hole.position.y < bar.y + 1 && hole.position.y > bar.y - screenHeight)
            {
                Transform shown = hole.GetComponent<HoleScript>().holeAbilityHolder.transform;
                // Each step takes the last active child, so a hole showing both its glow and "1
                // coin" reports "1 coin", and an active chest under the milestone flag reports
                // "chest".
                while (shown.Cast<Transform>().LastOrDefault(child => child.gameObject.activeSelf) is Transform child)
                {
                    shown = child;
                }
                seen.Append($"  hole at x {hole.position.x:0.0}, y {hole.position.y:0.0}: {shown.gameObject.name}\n");
            }
        }
        return seen.ToString();
    }

    /// <summary>A value as a player sees it.</summary>
    public static string Describe(object value)
    {
        switch (value)
        {
            case null:
                return "none";
            case Text text:
                return "\"" + text.text + "\"";
            case Image image:
                return image.sprite?.name ?? "none";
            case GameObject gameObject:
                return gameObject.activeSelf ? "shown" : "hidden";
            case Animator animator:
                // The trigger part appears only when the Animator has recorded a last trigger.
                return "State " + animator.GetInteger("State") + (animator.lastTrigger != null ? ", trigger " + animator.lastTrigger : "");
            case ScrollRect scrollRect:
                return (scrollRect.horizontal ? scrollRect.horizontalNormalizedPosition : scrollRect.verticalNormalizedPosition).ToString("0.###");
            case Slider slider:
                return slider.normalizedValue.ToString("0.###");
            case float number:
                return number.ToString("0.##");
            case string text:
                return text;
            case IList list:
                // Each element is described recursively, so a float list reads "[0.5, 0.55]".
                return "[" + string.Join(", ", list.Cast<object>().Select(Describe)) + "]";
            default:
                return value.ToString();
        }
    }

    /// <summary>What a player can see of the scene scripts' fields, to tell what a command
    /// changed.</summary>
    Dictionary<string, string> Snapshot()
    {
        var seen = new Dictionary<string, string>();
        foreach (MonoBehaviour script in Scene.scripts.Values)
        {
            foreach (FieldInfo field in script.GetType().GetFields(AnyField | BindingFlags.DeclaredOnly))
            {
                object value = field.GetValue(script);
                // Reference types are tested on the current value, so null Text or GameObject
                // fields are left out; primitives and strings are included by declared type, and
                // lists are never included.
                if (value is Text || value is GameObject || value is Animator || value is Image || field.FieldType.IsPrimitive || field.FieldType == typeof(string))
                {
                    // These keys use the same form that Field and show accept: bare for
                    // GameManager, and "Class.field" otherwise.
                    seen[(script == manager ? "" : script.GetType().Name + ".") + field.Name] = Describe(value);
                }
            }
        }
        return seen;
    }
}
