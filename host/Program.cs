using System;
using System.IO;

/// <summary>
/// Starts the game as the Unity player would: `dotnet run --project host [--seed N] [FILE]` loads
/// MainMenu, then reads one command a line from FILE or from standard input.
/// </summary>
static class Program
{
    static void Main(string[] args)
    {
        int? seed = null;
        string file = null;
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--seed" && i + 1 < args.Length)
                seed = int.Parse(args[++i]);
            else
                file = args[i];
        }
        var game = new Game(Console.Out, seed);
        game.Run("show");
        TextReader input = file != null ? File.OpenText(file) : Console.In;
        string line;
        while (!game.Quit && (line = input.ReadLine()) != null)
            game.Run(line);
    }
}
