// Starts the game and reads the player's commands from standard input or a file named on the
// command line. Saved data goes to the folder in GOLF_SAVE (default save/).
using System;
using System.IO;

public static class Program {
	public static int Main(string[] args) {
		string save = Environment.GetEnvironmentVariable("GOLF_SAVE");
		if (string.IsNullOrEmpty(save)) save = "save";
		TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
		Player player = new Player(Path.GetFullPath(save));
		string line;
		while (!player.quit && (line = input.ReadLine()) != null) {
			try {
				Console.Write(player.Run(line));
			} catch (Exception e) {
				Console.WriteLine("? " + e.Message);
			}
		}
		return 0;
	}
}
