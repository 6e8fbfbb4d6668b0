using System;
using System.IO;

/// <summary>
/// The game's start: plays Unity's part for the game's scripts. Usage:
/// host [--prefs FILE] [COMMANDS-FILE]; commands are read one a line from the file or standard input.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        string prefs = null;
        TextReader commands = Console.In;
        bool echo = Console.IsInputRedirected;
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--prefs" && i + 1 < args.Length)
            {
                prefs = args[++i];
            }
            else
            {
                commands = File.OpenText(args[i]);
                echo = true;
            }
        }
        var game = new Game(prefs);
        Console.WriteLine("launched: " + (game.manager.welcomeScreen.activeSelf ? "welcome screen" : "menu") + "; type a command, e.g. StartGame, wait 2, hold A 0.5, show hiscoreAmountText");
        string line;
        while (!game.quit && (line = commands.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#"))
            {
                continue;
            }
            if (echo)
            {
                Console.WriteLine("> " + line);
            }
            Console.Write(game.Do(line));
        }
        if (game.quit)
        {
            Console.WriteLine("quit");
        }
        return 0;
    }
}
