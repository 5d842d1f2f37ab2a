// The start: loads SCENE (NewMenu when none is named), then plays the commands read from standard
// input, one a line, until the input ends.
using System;

public static class Program {
	public static void Main (string[] args) {
		Player player = new Player(Console.Out);
		player.Load(args.Length > 0 ? args[0] : "NewMenu");
		string line;
		while ((line = Console.In.ReadLine()) != null) player.Run(line);
	}
}
