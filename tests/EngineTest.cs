using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a fresh engine: no objects, time 0, no PlayerPrefs, no input.</summary>
public abstract class EngineTest : System.IDisposable
{
	protected EngineTest() { Engine.Reset(); }

	/// <summary>A script that threw during the test fails it, as an error on the engine's console would show.</summary>
	public void Dispose() { Xunit.Assert.Empty(Engine.Errors); }

	/// <summary>A script on a new object that answers for its engine components, with blank placeholders
	/// for the references the scene would have set.</summary>
	protected static T Add<T>(string name = null) where T : MonoBehaviour, new()
	{
		return Add<T>((GameObject)Engine.Placeholder(typeof(GameObject), name ?? typeof(T).Name));
	}

	protected static T Add<T>(GameObject on) where T : MonoBehaviour, new()
	{
		return Engine.Fill(on.AddComponent<T>());
	}

	protected static GameObject Child(GameObject parent, string name)
	{
		GameObject g = (GameObject)Engine.Placeholder(typeof(GameObject), name);
		g.transform.SetParent(parent.transform, false);
		return g;
	}

	/// <summary>The back key, pressed and released as the engine reports it.</summary>
	protected static void Back()
	{
		Engine.KeyDown(KeyCode.Escape);
		Engine.Step();
		Engine.KeyUp(KeyCode.Escape);
		Engine.Step();
	}

	/// <summary>A rider on a hoMove path along +z, its Show_turning_heavy on the child "Bike" with one speed range each.</summary>
	protected static Show_turning_heavy Rider(int waypoints = 4, string name = "rider", float spacing = 2)
	{
		GameObject track = new GameObject("track");
		for (int i = 0; i < waypoints; i++) Child(track, "wp" + i).transform.position = new Vector3(0, 0, i * spacing);
		hoMove path = Add<hoMove>(name);
		path.path = track.transform;
		Show_turning_heavy rider = Add<Show_turning_heavy>(Child(path.gameObject, "Bike"));
		rider.random_speed = new[] { new Vector2(10, 10) };
		rider.random_acc = new[] { new Vector2(2, 2) };
		rider.random_sharp_speed = new[] { new Vector2(1, 1) };
		rider.random_light_speed = new[] { new Vector2(3, 3) };
		rider.random_sharp_de_acc = new[] { new Vector2(5, 5) };
		rider.random_light_acc = new Vector2[1];
		rider.random_error = new Vector2[1];
		return rider;
	}

	/// <summary>The player's bike as the race joins it, on a straight track of waypoints 10 apart along +z.</summary>
	protected static player_movement Bike0(params string[] waypoints)
	{
		player_movement ride = Add<player_movement>("Player");
		ride.tag = "Player";
		distance_between_player_position_and_waypoints progress = Add<distance_between_player_position_and_waypoints>(ride.gameObject);
		bike_attributes stats = Add<bike_attributes>(Child(ride.gameObject, "Bike"));
		stats.normal_break_power = 20;
		stats.skid_break_power = 40;
		stats.speed_at_grass = 30;
		stats.speed_at_strones = 20;
		progress.waypoint_parent = new GameObject("waypoints");
		for (int i = 0; i < waypoints.Length; i++) Child(progress.waypoint_parent, waypoints[i]).transform.position = new Vector3(0, 0, 10 * i);
		ride.platform_is_unity = true;
		ride.raycastObj = Level1.RayOrigin(ride.gameObject);
		return ride;
	}

	protected static string[] Straight(int count) { return Enumerable.Repeat("wp", count).ToArray(); }

}
