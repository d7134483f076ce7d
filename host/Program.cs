// The start: builds the menu scene on the engine stand-in and runs the typed commands of standard input.
using System;

public static class Program
{
    public static int Main(string[] args)
    {
        string data = "save";
        for (int i = 0; i + 1 < args.Length; i++)
        {
            if (args[i] == "--data") data = args[i + 1];
        }
        Game.Start(data);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (!Game.Command(line, Console.Out)) break;
        }
        return 0;
    }
}
