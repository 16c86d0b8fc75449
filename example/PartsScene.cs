/*
 * Builds a test scene of standalone movement components, runs one frame, then plays script words
 * against it. The 3D build puts the camera 10 above the origin looking down and adds two ground
 * clickers and an arrow-key mover. The 2D build puts the camera at z -10 and adds two clickers,
 * six auto movers, a drag area and an exit board. Act turns words into held keys, a held mouse or
 * a drag, each followed by frames, and Describe adds a pose only for objects in movers.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The standalone movement components placed as a 2D scene (camera looking along +z) or a 3D scene
/// (camera looking straight down on the ground plane). The first frame runs when it is built.
/// </summary>
public class PartsScene : Scene
{
	public readonly List<GameObject> movers = new List<GameObject>();
	/// <summary>
	/// Stays null in the 3D build, so "drag" is refused there.
	/// </summary>
	public Input2 dragArea;

	public PartsScene(bool threeD)
	{
		Host.Reset();
		GameObject camera = Node("main camera", null);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		if (threeD)
		{
			camera.transform.position = new Vector3(0f, 10f, 0f);
			// Euler(90, 0, 0) turns forward (0, 0, 1) to (0, -1, 0) and up to (0, 0, 1), so screen
			// up is world +z.
			camera.transform.rotation = Quaternion.Euler(90f, 0f, 0f);
			Mover("clicker", -2f).AddComponent<Click2Move3D>();
			Mover("axis clicker", 2f).AddComponent<Click2Move3Ds>();
			Mover("arrow mover", 0f).AddComponent<Arrow2Move>().way8 = true;
		}
		else
		{
			camera.transform.position = new Vector3(0f, 0f, -10f);
			Mover("clicker", -2f).AddComponent<Click2Move2D>();
			Mover("axis clicker", 2f).AddComponent<Click2Move2Ds>().moveType = Click2Move2Ds.MOVE_TYPE.X_MOVE;
			string[] axes = { "X", "Y", "Z", "XY", "XZ", "YZ" };
			for (int i = 0; i < axes.Length; i++)
			{
				AutoMoveObject auto = Mover("auto " + axes[i], 0f).AddComponent<AutoMoveObject>();
				// Index i picks the enum value, so the names match it only while MOVE_TYPE lists
				// X, Y, Z, XY, XZ, YZ in that order.
				auto.moveType = (AutoMoveObject.MOVE_TYPE)i;
				// Only "auto XY" gets a random position, speed and direction; the others start at
				// x 0 with fixed ones.
				auto.randomPostion = auto.randomSpeed = auto.randomDirection = axes[i] == "XY";
			}
			dragArea = Node("drag area", null, 0f, 0f, true).AddComponent<Input2>();
			Node("exit board", null).AddComponent<ExitBoardB>();
		}
		Frames(1);
	}

	GameObject Mover(string name, float x)
	{
		GameObject mover = Node(name, null, x, 0f);
		movers.Add(mover);
		return mover;
	}

	protected override bool Act(string[] words)
	{
		switch (words[0])
		{
			case "hold":
				// "up+right" splits into two keys held together for the given frames, then every
				// key is released.
				Input.heldKeys.UnionWith(words[1].Split('+'));
				Frames(Number(words[2]));
				Input.heldKeys.Clear();
				return true;
			case "mouse":
				Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0f);
				Input.mouseHeld = true;
				Frames(Number(words[3]));
				Input.mouseHeld = false;
				return true;
			case "drag":
				if (dragArea == null)
					return false;
				// "drag 100 50" begins at x 100, then drags and ends at x 50, always with y 0.
				dragArea.OnBeginDrag(new PointerEventData { position = new Vector2(Number(words[1]), 0f) });
				dragArea.OnDrag(new PointerEventData { position = new Vector2(Number(words[2]), 0f) });
				dragArea.OnEndDrag(new PointerEventData { position = new Vector2(Number(words[2]), 0f) });
				Frames(1);
				return true;
		}
		return false;
	}

	protected override string Describe(GameObject o)
	{
		if (!movers.Contains(o))
			return "";
		Vector3 facing = o.transform.rotation * Vector3.forward;
		return " at " + o.transform.position + " facing " + facing + " up " + o.transform.rotation * Vector3.up;
	}
}
