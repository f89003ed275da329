/*
 * Parses the command line, makes sure a save directory exists, boots the game with the full paths,
 * and then runs the script file's lines. It returns 2 on a usage error and 0 otherwise.
 */
using System;
using System.IO;

namespace Calvoto.Example
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			string script = null;
			string data = AppContext.BaseDirectory;
			string save = null;
			// "--data" and "--save" consume the next argument. Any other argument becomes the
			// script, and the last one wins; a trailing "--data" with no value also becomes the
			// script.
			for (int i = 0; i < args.Length; i++)
			{
				if (args[i] == "--data" && i + 1 < args.Length)
					data = args[++i];
				else if (args[i] == "--save" && i + 1 < args.Length)
					save = args[++i];
				else
					script = args[i];
			}
			if (script == null)
			{
				Console.Error.WriteLine("usage: calvoto-example SCRIPT [--data DIR] [--save DIR]");
				return 2;
			}
			if (save == null)
				save = Path.Combine(Path.GetTempPath(), "calvoto-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(save);

			// Both paths are made absolute, and the data path loses any trailing separator.
			Game.Boot(Path.TrimEndingDirectorySeparator(Path.GetFullPath(data)), Path.GetFullPath(save));
			Script.Run(File.ReadAllLines(script));
			return 0;
		}
	}
}
