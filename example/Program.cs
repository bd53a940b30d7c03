// The example host: starts the game at scene 0 and plays an input script.
// Usage: Example [--seed N] [--data DIR] SCRIPT   (SCRIPT "-" reads standard input)
using System;
using System.IO;

public static class Program
{
	public static int Main(string[] args)
	{
		int seed = 1;
		string data = "savedata", script = null;
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--seed" && i + 1 < args.Length) seed = int.Parse(args[++i]);
			else if (args[i] == "--data" && i + 1 < args.Length) data = args[++i];
			else script = args[i];
		}
		if (script == null)
		{
			Console.Error.WriteLine("usage: Example [--seed N] [--data DIR] SCRIPT");
			return 2;
		}
		Host host = new Host(data, seed, Console.Out);
		host.Start();
		using (TextReader reader = script == "-" ? Console.In : new StreamReader(script))
			host.Run(reader);
		host.Quit();
		return 0;
	}
}
