using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Launches the example's game scene and drives it with the example's commands.
/// </summary>
static class Play
{
	public static GameScene Launch(bool fresh = true)
	{
		if (fresh)
			PlayerPrefs.DeleteAll();
		UnityEngine.Random.InitState(7);
		return new GameScene();
	}

	public static GameScene Run(this GameScene scene, params string[] commands)
	{
		foreach (string command in commands)
			Assert.True(scene.Command(command), command);
		return scene;
	}

	/// <summary>
	/// A run with the traffic taken off the road, so nothing hits the player by chance.
	/// </summary>
	public static GameScene Started(bool fresh = true)
	{
		GameScene scene = Launch(fresh).Run("click start");
		for (int i = 0; i < 4; i++)
			scene.enemies.enemyCar[i].gameObject.SetActive(false);
		scene.specialCar.gameObject.SetActive(false);
		return scene;
	}

	/// <summary>
	/// Puts a traffic car on the player's car for a frame.
	/// </summary>
	public static GameScene Crash(this GameScene scene, int car = 0)
	{
		Transform enemy = scene.enemies.enemyCar[car];
		enemy.gameObject.SetActive(true);
		enemy.position = scene.player.transform.position;
		scene.Frames(1);
		return scene;
	}

	public static string Printed(Action action)
	{
		TextWriter screen = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(screen);
		}
		return printed.ToString();
	}
}
