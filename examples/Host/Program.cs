// The start: a console host that does the engine's part for the game's scripts.
using System;

namespace Host
{
    public static class Program
    {
        /// <summary>
        /// Scenes are registered before any load; the first argument chooses the starting scene,
        /// GamePlayScene by default, and that load is echoed just like a typed command.
        /// </summary>
        public static void Main(string[] args)
        {
            Console.OutputEncoding = System.Text.Encoding.UTF8;
            Scenes.RegisterAll();
            string scene = args.Length > 0 ? args[0] : "GamePlayScene";
            Console.WriteLine("> load " + scene);
            Console.WriteLine(Commands.Execute("load " + scene));
            string line;
            // Reads standard input until it ends; blank and "#" lines are skipped without echo,
            // every other line is echoed with "> " before its reply, and "quit" stops after the
            // echo.
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;
                Console.WriteLine("> " + line);
                if (line == "quit")
                    break;
                Console.WriteLine(Commands.Execute(line));
            }
        }
    }
}
