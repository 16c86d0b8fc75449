/*
 * Builds a PartsScene through Parts, which seeds Random with 7 and fails on any command the scene
 * does not handle, then reads the movers' positions and facings by name. The expected numbers put
 * screen (400, 300) at the world origin with 60 pixels a unit. "mouse 600 450" is 200 / 60 = 10/3
 * across and 150 / 60 = 2.5 up, which is y in 2D and z in the 3D top-down view. The arrow mover
 * covers one unit in 60 held frames.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The standalone movement components in the example's parts scenes: one test a job, then the
/// rules they rest on.
/// </summary>
public class PartsTests
{
	static PartsScene Parts(bool threeD, params string[] commands)
	{
		// The seed makes the random start, speed and direction of "auto XY" the same on every run.
		UnityEngine.Random.InitState(7);
		PartsScene scene = new PartsScene(threeD);
		foreach (string command in commands)
			Assert.True(scene.Command(command), command);
		return scene;
	}

	static Transform Mover(PartsScene scene, string name)
	{
		// Find gives null for an unknown name, which throws here.
		return scene.movers.Find(m => m.name == name).transform;
	}

	static Vector3 Facing(Transform mover)
	{
		return mover.rotation * Vector3.forward;
	}

	[Fact]
	public void ArrowKeysMoveOnXZAndTurnTheWayOfTheMove()
	{
		PartsScene scene = Parts(true, "hold up 60");
		Transform mover = Mover(scene, "arrow mover");
		Assert.Equal(new Vector3(0f, 0f, 1f), mover.position);
		Assert.Equal(Vector3.forward, Facing(mover));

		scene.Command("hold left 30");
		// Holding left for 30 frames moves half a unit and turns the facing to -x.
		Assert.Equal(new Vector3(-0.5f, 0f, 1f), mover.position);
		Assert.Equal(new Vector3(-1f, 0f, 0f), Facing(mover));
	}

	[Fact]
	public void HoldingTheMouseMovesThe2DClickersInXY()
	{
		PartsScene scene = Parts(false, "mouse 600 450 60");
		Assert.Equal(new Vector3(10f / 3f, 2.5f, 0f), Mover(scene, "clicker").position);
		// X_MOVE keeps the axis clicker on y 0.
		Assert.Equal(new Vector3(10f / 3f, 0f, 0f), Mover(scene, "axis clicker").position);
		Transform clicker = Mover(scene, "clicker");
		Assert.Equal(Vector3.forward, Facing(clicker));
		// The clicker keeps facing +z and turns its up from its start (-2, 0) toward the target,
		// so up is (10/3 + 2, 2.5) normalized.
		Assert.Equal(new Vector3(10f / 3f + 2f, 2.5f, 0f).normalized, clicker.rotation * Vector3.up);
	}

	[Fact]
	public void ClickingTheGroundMovesThe3DClickersThere()
	{
		PartsScene scene = Parts(true, "mouse 600 450 60");
		Assert.Equal(new Vector3(10f / 3f, 0f, 2.5f), Mover(scene, "clicker").position);
		Assert.Equal(new Vector3(10f / 3f, 0f, 2.5f), Mover(scene, "axis clicker").position);
		// Both 3D clickers reach the ground point; the free one faces along its path from (-2, 0,
		// 0).
		Assert.Equal(new Vector3(10f / 3f + 2f, 0f, 2.5f).normalized, Facing(Mover(scene, "clicker")));
	}

	[Fact]
	public void AutoMoversBounceWithinTheirRangeOnTheirAxes()
	{
		PartsScene scene = Parts(false);
		Transform auto = Mover(scene, "auto X");
		float lowest = 0f, highest = 0f;
		for (int i = 0; i < 120; i++)
		{
			scene.Frames(1);
			lowest = System.Math.Min(lowest, auto.position.x);
			highest = System.Math.Max(highest, auto.position.x);
		}
		// Auto X bounces within about 3.2 of 0, allowing up to 0.1 of step overshoot.
		Assert.True(highest > 3.1f && highest <= 3.3f);
		Assert.True(lowest < -3.1f && lowest >= -3.3f);
		Assert.Equal(0f, auto.position.y);
	}

	[Fact]
	public void Input2LogsTheDragAndExitBoardQuitsOnBack()
	{
		PartsScene scene = Parts(false);
		Assert.Contains("[log] LEFT", Play.Printed(() => scene.Command("drag 100 50")));
		Assert.Contains("[log] RIFGT", Play.Printed(() => scene.Command("drag 50 100")));
		Assert.False(Host.quit);
		scene.Command("key escape");
		Assert.True(Host.quit);
	}

	[Fact]
	public void Arrow2MoveTurnsDiagonallyOnlyWithWay8()
	{
		float half = 0.70710678f;
		PartsScene scene = Parts(true, "hold up+right 1");
		Transform mover = Mover(scene, "arrow mover");
		// With way8, up and right held for one frame face halfway between them, each part being
		// 0.7071.
		Assert.Equal(new Vector3(half, 0f, half), Facing(mover));
		scene.Command("hold down+left 1");
		Assert.Equal(new Vector3(-half, 0f, -half), Facing(mover));

		mover.GetComponent<Arrow2Move>().way8 = false;
		// Without way8, down+left faces -x, so the left key wins over down.
		scene.Command("hold down+left 1");
		Assert.Equal(new Vector3(-1f, 0f, 0f), Facing(mover));
		scene.Command("hold down 1");
		Assert.Equal(new Vector3(0f, 0f, -1f), Facing(mover));
	}

	[Fact]
	public void ClickersKeepToTheirAxisMode()
	{
		PartsScene scene = Parts(false);
		Transform clicker2D = Mover(scene, "axis clicker");
		clicker2D.GetComponent<Click2Move2Ds>().moveType = Click2Move2Ds.MOVE_TYPE.Y_MOVE;
		scene.Command("mouse 600 450 60");
		// Y_MOVE keeps the starting x of 2 and takes only y 2.5.
		Assert.Equal(new Vector3(2f, 2.5f, 0f), clicker2D.position);

		scene = Parts(true);
		Transform clicker3D = Mover(scene, "axis clicker");
		clicker3D.position = new Vector3(2f, 0f, 1f);
		clicker3D.GetComponent<Click2Move3Ds>().moveType = Click2Move3Ds.MOVE_TYPE.X_MOVE;
		scene.Command("mouse 600 450 60");
		// X_MOVE keeps z at 1. In 3D, Y_MOVE moves along z, so screen y 300 brings z to 0 and
		// keeps x.
		Assert.Equal(new Vector3(10f / 3f, 0f, 1f), clicker3D.position);
		clicker3D.GetComponent<Click2Move3Ds>().moveType = Click2Move3Ds.MOVE_TYPE.Y_MOVE;
		scene.Command("mouse 400 300 60");
		Assert.Equal(new Vector3(10f / 3f, 0f, 0f), clicker3D.position);
	}

	[Fact]
	public void AutoMoversTurnAtMaxRangeOnEveryAxisMode()
	{
		PartsScene scene = Parts(false);
		string[] names = { "auto Y", "auto Z", "auto XZ", "auto YZ" };
		// Four modes with x reaching 3.2 and y or z reaching 5.5; 300 frames are enough to reach
		// both ends within 0.2.
		Vector3[] ranges = { new Vector3(0f, 5.5f, 0f), new Vector3(0f, 0f, 5.5f), new Vector3(3.2f, 0f, 5.5f), new Vector3(0f, 5.5f, 5.5f) };
		Vector3[] lowest = new Vector3[names.Length];
		Vector3[] highest = new Vector3[names.Length];
		for (int frame = 0; frame < 300; frame++)
		{
			scene.Frames(1);
			for (int i = 0; i < names.Length; i++)
			{
				Vector3 p = Mover(scene, names[i]).position;
				lowest[i] = new Vector3(System.Math.Min(lowest[i].x, p.x), System.Math.Min(lowest[i].y, p.y), System.Math.Min(lowest[i].z, p.z));
				highest[i] = new Vector3(System.Math.Max(highest[i].x, p.x), System.Math.Max(highest[i].y, p.y), System.Math.Max(highest[i].z, p.z));
			}
		}
		for (int i = 0; i < names.Length; i++)
		{
			Assert.True((highest[i] - ranges[i]).magnitude < 0.2f, names[i] + " high " + highest[i]);
			Assert.True((lowest[i] + ranges[i]).magnitude < 0.2f, names[i] + " low " + lowest[i]);
		}
		// After 300 frames the random XY mover still lies within 3.2 on x and 5.5 on y.
		Vector3 randomStart = Mover(scene, "auto XY").position;
		Assert.True(Mathf.Abs(randomStart.x) <= 3.2f && Mathf.Abs(randomStart.y) <= 5.5f);
	}
}
