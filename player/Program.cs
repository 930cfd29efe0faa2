// The start: loads the splash scene and reads typed commands, one a line, until quit.
using System;
using System.Globalization;

public static class Program
{
    const string usage = "commands: show | click NAME | click N | hold right S | hold left S | wait S | drag DX | quit";

    public static void Main()
    {
        Host.Start();
        for (string line; (line = Console.ReadLine()) != null && line.Trim() != "quit";)
        {
            if (Console.IsInputRedirected) Console.WriteLine("> " + line);
            string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            try
            {
                Run(words);
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
            {
                Console.WriteLine(usage);
            }
        }
    }

    static void Run(string[] words)
    {
        if (words.Length == 0) return;
        string arg = string.Join(" ", words, 1, words.Length - 1);
        switch (words[0])
        {
            case "show": Console.Write(Host.Show()); break;
            case "click": if (!Host.Click(arg)) Console.WriteLine("no button " + arg); break;
            case "hold": Host.Hold(words[1] == "right", Seconds(words[2])); break;
            case "wait": Host.Wait(Seconds(arg)); break;
            case "drag": Host.Drag(Seconds(arg)); break;
            default: Console.WriteLine(usage); break;
        }
    }

    static float Seconds(string s) => float.Parse(s, CultureInfo.InvariantCulture);
}
