// The start: does the engine's part on the stand-in engine. Loads the scene Menu, then plays from
// commands read one a line: tap NAME, hold NAME N, key KEY N, wait N, screen, quit.
using System;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        // The first argument is WIDTHxHEIGHT, e.g. 720x1280 splits into 720 and 1280. Without an
        // argument the screen is 480 by 800. An argument lacking the x, or holding a non-number,
        // throws before any scene loads.
        var size = args.Length > 0 ? args[0].Split('x') : new[] { "480", "800" };
        Screen.width = int.Parse(size[0]);
        Screen.height = int.Parse(size[1]);
        Scenes.Register();
        Host.Reset();
        Host.Load("Menu");
        string line;
        // Reading stops at the end of input, at a line that trims to quit, or once Host.quit is
        // set.
        while (!Host.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
            Command(line);
    }

    public static void Command(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int count = 1;
        if (words.Length == 0)
            return;
        // Word counts are checked before the switch. hold and key need three words, screen needs
        // one and every other command needs two. The last word of hold, key and wait must be an
        // integer, and it becomes count. So tap Play keeps count at 1, and hold sol 30 keeps the
        // button down for 30 frames.
        if (words.Length != (words[0] == "hold" || words[0] == "key" ? 3 : words[0] == "screen" ? 1 : 2)
            || (words[0] == "hold" || words[0] == "key" || words[0] == "wait") && !int.TryParse(words[^1], out count))
        {
            Console.WriteLine("unknown command: " + line);
            return;
        }
        switch (words[0])
        {
            case "tap":
            case "hold":
                var target = GameObject.Find(words[1]);
                if (target == null)
                {
                    Console.WriteLine("no active object " + words[1]);
                    return;
                }
                // The pointer goes to where the object's box centre shows on screen, and the
                // button stays down for count frames.
                Host.pointer = Host.ScreenPoint(target);
                Host.pressed = true;
                Frames(count);
                Host.pressed = false;
                // One frame with the button up follows, so scripts see the release before the next
                // command runs.
                Frames(1);
                break;
            case "key":
                if (!Enum.TryParse<KeyCode>(words[1], out var key))
                {
                    Console.WriteLine("no key " + words[1]);
                    return;
                }
                // The key stays in the held set for count frames. Removing it afterwards keeps it
                // out of later commands.
                Host.keys.Add(key);
                Frames(count);
                Host.keys.Remove(key);
                break;
            case "wait":
                Frames(count);
                break;
            case "screen":
                Console.WriteLine("scene " + Host.scene);
                foreach (var shown in Host.Drawn())
                    Console.WriteLine(shown);
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
    }

    static void Frames(int count)
    {
        // Stops early once Host.quit is set, so no frames run after quitting.
        for (int i = 0; i < count && !Host.quit; i++)
            Host.Frame();
    }
}
