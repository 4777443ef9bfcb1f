// The start: builds "Main Menu" and runs the commands read from standard input, one a line.
using System;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		for (int i = 0; i + 1 < args.Length; i++)
			if (args[i] == "--data") PlayerLoop.dataFolder = args[i + 1];
		Player player = new Player();
		Console.Write(player.Start());
		string line;
		while (!PlayerLoop.quit && (line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			Console.Write(player.Run(line));
		}
		return 0;
	}
}
