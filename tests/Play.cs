using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, as in one Unity process, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Launches the game through the host's scene code and acts as a player would.</summary>
static class Play
{
    static string file;

    /// <summary>A launch whose save holds these entries, as earlier sessions left them.</summary>
    public static Game Launch(params (string key, object value)[] saved)
    {
        file = Path.GetTempFileName();
        File.WriteAllLines(file, saved.Select(entry => entry.key + "\t" + (entry.value is int ? "int" : "string") + "\t" + entry.value));
        return new Game(file);
    }

    /// <summary>The player's next launch with the same save, kept as the app quits.</summary>
    public static Game Relaunch()
    {
        PlayerPrefs.Save();
        return new Game(file);
    }

    /// <summary>A player who has finished the tutorial.</summary>
    public static Game Returning(params (string key, object value)[] saved)
    {
        return Launch(saved.Append(("TutorialCompleted", 1)).ToArray());
    }

    /// <summary>A returning player's run, past its first second, with the hole pool put away so a
    /// test places the holes it needs.</summary>
    public static Game Run(params (string key, object value)[] saved)
    {
        Game game = Returning(saved);
        game.manager.StartGame();
        Engine.Run(1.1f);
        foreach (Transform hole in game.manager.collectiblesHolder.transform)
        {
            hole.gameObject.SetActive(false);
        }
        return game;
    }

    /// <summary>Puts pooled hole number index below the bar as that kind of hole.</summary>
    public static HoleScript Hole(this Game game, int index, float x, float below, string kind)
    {
        Transform hole = game.manager.collectiblesHolder.transform.GetChild(index);
        hole.position = new Vector2(x, game.manager.hotObjectHolder.transform.position.y - below);
        hole.gameObject.SetActive(true);
        hole.GetComponent<HoleScript>().ResetHole(0, false, kind);
        return hole.GetComponent<HoleScript>();
    }

    public static T Get<T>(this Game game, string field)
    {
        return (T)game.Field(field);
    }

    public static string Text(this Game game, string field)
    {
        return game.Get<Text>(field).text;
    }

    public static bool Shown(this Game game, string field)
    {
        return game.Get<GameObject>(field).activeSelf;
    }

    public static int State(this Game game, string field)
    {
        return game.Get<Animator>(field).GetInteger("State");
    }

    public static void WaitFor(Func<bool> condition)
    {
        for (int frame = 0; !condition(); frame++)
        {
            Assert.True(frame < 60 * 60, "waited a minute");
            Engine.Frame();
        }
    }
}
