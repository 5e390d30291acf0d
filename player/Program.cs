// The start: plays Unity's part. Builds scene "s001", runs the frames and reads commands (stdin or a file).
// Options: --seed N (random numbers), --save DIR (save folder, else $GAME_SAVE_FOLDER), then an optional command file.
using System;
using System.IO;

namespace Player
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			int? seed = null;
			string save = null, file = null;
			for (int i = 0; i < args.Length; i++)
			{
				if (args[i] == "--seed") seed = int.Parse(args[++i]);
				else if (args[i] == "--save") save = args[++i];
				else file = args[i];
			}
			var session = new Session(Console.Out, seed, save);
			var input = file != null ? new StreamReader(file) : Console.In;
			for (string line; !session.Quit && (line = input.ReadLine()) != null;)
				session.Run(line);
			return 0;
		}
	}
}
