using System;
using UnityEngine;

/// <summary>
/// Starts the game scene, or with "parts" / "parts3d" the parts scenes, then reads one command a
/// line from standard input and prints the screen after each.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		string which = args.Length > 0 ? args[0] : "";
		Scene scene = which == "parts" ? new PartsScene(false) : which == "parts3d" ? new PartsScene(true) : (Scene)new GameScene();
		Console.Write(scene.Screen());
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			if (!scene.Command(line))
				Console.WriteLine("unknown command: " + line);
			Console.Write(scene.Screen());
		}
	}
}
