// The game's start: reads typed lines of keys and clicks, steps frames and prints the screen.
using System;

public static class Program {

	public static void Main () {
		Host.Start();
		Console.WriteLine(Host.Screen());
		string line;
		while (!UnityEngine.Application.hasQuit && (line = Console.ReadLine()) != null) {
			Host.Run(line);
			Console.WriteLine(Host.Screen());
		}
	}
}
