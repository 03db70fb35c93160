// Entry point, doing the host's part. Builds the scenes in code (Scenes.cs), loads Logo, then runs
// frames from commands typed one a line: wait S, tap X Y, click NAME [N], look, quit.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main(string[] args)
    {
        // The first command-line argument, or "save" when none is given, goes to Engine.Reset,
        // which runs before the scenes are registered and the first one is loaded.
        Engine.Reset(args.Length > 0 ? args[0] : "save");
        Scenes.Register();
        SceneManager.LoadScene("Logo");
        // One frame runs right after loading, before any command is read.
        Engine.Step();
        string line;
        // At end of input ReadLine returns null and the loop ends, as quit does.
        while ((line = Console.ReadLine()) != null)
        {
            // Runs of spaces count as one separator, so a blank or all-space line yields no words
            // and is skipped.
            string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (word.Length == 0)
            {
                continue;
            }
            try
            {
                switch (word[0])
                {
                    case "quit":
                        return;
                    case "wait":
                        // Invariant culture makes "0.5" parse the same on any locale; unlike tap
                        // and click, no Step follows it.
                        Engine.Run(float.Parse(word[1], CultureInfo.InvariantCulture));
                        break;
                    case "tap":
                        Engine.Tap(float.Parse(word[1], CultureInfo.InvariantCulture), float.Parse(word[2], CultureInfo.InvariantCulture));
                        Engine.Step();
                        break;
                    case "click":
                        if (!Engine.Click(word[1], word.Length > 2 ? int.Parse(word[2]) : 0))
                        {
                            Console.WriteLine("Nothing called " + word[1] + " to click");
                        }
                        Engine.Step();
                        break;
                    case "look":
                        Console.Write(Engine.Describe());
                        break;
                    default:
                        Console.WriteLine("Commands: wait S, tap X Y, click NAME [N], look, quit");
                        break;
                }
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
            {
                // A missing argument, such as "tap 3", or a non-numeric one prints the usage and
                // the loop goes on; other exceptions are not caught here.
                Console.WriteLine("Commands: wait S, tap X Y, click NAME [N], look, quit");
            }
        }
    }
}
