/*
 * Builds the scene, then runs it as a command loop. A background thread copies standard input into
 * a blocking queue. The main thread polls that queue without waiting and runs one frame whenever
 * it is empty, so the scene lives on in real time between commands. Each non-blank line is echoed,
 * executed and followed by Describe's view of the screen, and the end of input counts as quit.
 */
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.IO;
using System.Threading;
using UnityEngine;

/// <summary>
/// The host's part: builds the scene, runs frames in real time and reads one command a line
/// from standard input (see README.md), printing the screen after each.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        string prefs = args.Length > 0 ? args[0] : Path.Combine(Directory.GetCurrentDirectory(), ".prefs", "playerprefs.json");
        // GetFullPath comes first because for a bare file name such as prefs.json the directory
        // part would be empty, which CreateDirectory rejects.
        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(prefs)));
        Scene.Build(Path.Combine(AppContext.BaseDirectory, "Resources"), prefs);
        BlockingCollection<string> lines = new BlockingCollection<string>();
        // The thread is a background one, so returning from Main ends the process even while
        // ReadLine still blocks.
        new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null) lines.Add(line);
            // This marks the end of input; once the queue is drained too, IsCompleted turns the
            // next poll into quit.
            lines.CompleteAdding();
        }) { IsBackground = true }.Start();
        // One frame runs first, so Start methods have run before the first description.
        Phone.Run(Phone.FrameTime);
        Console.Write(Phone.Describe());
        while (true)
        {
            if (!lines.TryTake(out string line))
            {
                if (lines.IsCompleted) line = "quit";
                else
                {
                    Phone.Run(Phone.FrameTime);
                    continue;
                }
            }
            string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            Console.WriteLine("> " + line.Trim());
            if (!Execute(words)) return 0;
            Console.Write(Phone.Describe());
        }
    }

    private static bool Execute(string[] words)
    {
        string argument = words.Length > 1 ? words[1] : string.Empty;
        switch (words[0])
        {
            case "wait":
                // The invariant culture makes "wait 0.5" mean half a second whatever the machine's
                // locale.
                Phone.Run(float.Parse(argument, CultureInfo.InvariantCulture));
                break;
            case "tap":
                if (!Phone.Tap(argument)) Console.WriteLine("no button on an active object named " + argument);
                break;
            case "click":
                Phone.Click(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
                break;
            case "back":
                Phone.Back();
                break;
            case "screen":
                Phone.Resize(int.Parse(words[1]), int.Parse(words[2]));
                break;
            case "goto":
                if (!Phone.GoTo(argument)) Console.WriteLine("no web page is shown");
                break;
            case "close":
                if (!Phone.CloseRequest()) Console.WriteLine("no web page is shown");
                break;
            case "hit":
                Phone.Hit();
                break;
            case "delete-save":
                Phone.DeleteSave();
                Console.WriteLine("saved prefs: " + File.ReadAllText(PlayerPrefs.FilePath));
                break;
            case "pause":
                Phone.Pause();
                break;
            case "quit":
                Phone.Quit();
                return false;
            // This does nothing, so the loop only prints the screen again.
            case "show":
                break;
            default:
                Console.WriteLine("commands: wait N, tap NAME, click X Y, back, screen W H, goto URL, close, hit, delete-save, pause, show, quit");
                break;
        }
        return true;
    }
}
