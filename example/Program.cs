// The start: does the engine's part for one race on "Level_1" and prints what the game shows.
// Usage: dotnet run --project example [race|knockout]
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>The "Level_1" scene, built with the game's own scripts and the fields they read.</summary>
public static class Level1
{
	/// <summary>
	/// Radius of the circular track in world units; the centre sits at (200, 0, 0), so the loop
	/// passes through the origin.
	/// </summary>
	public const float Radius = 200;
	/// <summary>
	/// The 48 waypoints are 7.5 degrees apart, which is an arc of about 2 * pi * 200 / 48, roughly
	/// 26 units, between neighbours.
	/// </summary>
	public const int Waypoints = 48;
	/// <summary>
	/// Build reads Riders[0] to Riders[10] as the names of the eleven rival slots, so the array
	/// needs at least eleven entries.
	/// </summary>
	public static readonly string[] Riders = { "Aaric", "Barth", "Calvin", "David", "Alix", "Edward", "Amiir", "Terry", "Sax", "Zach", "Gary" };

	/// <summary>
	/// Build sets these shared fields, and Physics, Steer, Step, Race and Program.Main read them,
	/// so they only hold the scene after Load has run Build.
	/// </summary>
	public static GameObject player, finish;
	public static GameObject[] rivals;
	public static Transform track;
	public static play_mode_canvas canvas;
	public static decrease_fill_amount_in_321 countdown;
	public static how_many_enemies field;

	/// <summary>PlayerPrefs as the mode and track screens leave them.</summary>
	public static void ChooseMode(bool knockout)
	{
		// "Race" and "Knock_out" are always set to opposite values, so exactly one mode flag is 1.
		PlayerPrefs.SetInt("Race", knockout ? 0 : 1);
		PlayerPrefs.SetInt("Knock_out", knockout ? 1 : 0);
		PlayerPrefs.SetInt("Laps", 1);
		// In knock-out mode "Opponents" is not written, so after Engine.Reset it stays unset in
		// PlayerPrefs.
		if (!knockout) PlayerPrefs.SetInt("Opponents", 3);
		PlayerPrefs.SetInt("Play_with_bike", 0);
	}

	static GameObject Blank(string name, Transform parent = null)
	{
		// The object comes from Engine.Placeholder, which flags it as a placeholder. Passing false
		// to SetParent keeps the local position and rotation rather than the world ones.
		GameObject g = (GameObject)Engine.Placeholder(typeof(GameObject), name);
		if (parent != null) g.transform.SetParent(parent, false);
		return g;
	}

	/// <summary>The children the intro looks up on every bike: "lookAtCam" and "Bike/heavy".</summary>
	static GameObject Bike(GameObject bike)
	{
		// lookAtCam starts inactive. The returned "Bike" child is where callers put the bike's own
		// scripts.
		Blank("lookAtCam", bike.transform).SetActive(false);
		GameObject body = Blank("Bike", bike.transform);
		Blank("heavy", body.transform);
		return body;
	}

	/// <summary>Where a bike's forward ray starts: just in front of it, facing its way.</summary>
	public static Transform RayOrigin(GameObject bike)
	{
		Transform origin = Blank("raycast", bike.transform).transform;
		// One unit ahead along the bike's local z, so the ray starts in front of the bike's own
		// box rather than inside it.
		origin.localPosition = new Vector3(0, 0, 1);
		return origin;
	}

	/// <summary>A point of the looped track: a circle that starts at the origin heading +z and turns right.</summary>
	public static Vector3 OnTrack(float angle)
	{
		// Worked values: angle 0 gives (0, 0, 0) heading +z; pi/2 gives (200, 0, 200) heading +x;
		// pi gives (400, 0, 0). Heading +z and then +x is a turn to the right.
		return new Vector3(Radius - Radius * Mathf.Cos(angle), 0, Radius * Mathf.Sin(angle));
	}

	public static void Build()
	{
		// Waypoint i sits at angle 2 * pi * i / 48, so wp0 is at the origin and the children of
		// track are in driving order.
		track = new GameObject("waypoints").transform;
		for (int i = 0; i < Waypoints; i++)
		{
			float a = 2 * Mathf.PI * i / Waypoints;
			GameObject wp = new GameObject("wp" + i);
			wp.transform.SetParent(track, false);
			wp.transform.position = OnTrack(a);
			// Each waypoint faces the point 0.01 rad further on, which is roughly the tangent of
			// the circle there.
			wp.transform.rotation = Quaternion.LookRotation(OnTrack(a + 0.01f) - OnTrack(a));
		}
		// The finish is a trigger, so the Raycast in this stub skips it. Crossing it is detected
		// by Crossed, not by colliders.
		finish = new GameObject("finish") { tag = "race_over_obj" };
		finish.AddComponent<BoxCollider>().isTrigger = true;
		// The line at z = 2 lies just past wp0. Every bike starts behind it, at z = -20 or less,
		// so each bike crosses it once on leaving the grid and again at the end of each lap.
		finish.transform.position = new Vector3(0, 0, 2);

		GameObject beeps = Blank("sounds");
		beeps.AddComponent<sounds>();
		GameObject positions = Blank("positions");
		positions.AddComponent<set_positions>();
		field = positions.AddComponent<how_many_enemies>();
		set_positions_at_start grid = positions.AddComponent<set_positions_at_start>();
		// grid gets the same positions object that also carries set_positions and
		// how_many_enemies.
		grid.obj_with_position_handler_Script = positions;
		GameObject cams = Blank("cam_handler");
		camera_switch intro = cams.AddComponent<camera_switch>();
		intro.anim_names = new[] { "0", "1", "2", "3", "4", "5", "atBridge", "atTunnel", "atEdge" };
		intro.timer = 1;
		intro.fade_in_out = Blank("fade_panel");
		intro.fade_in_out.AddComponent<fadout>().change = 1;
		intro.fade_in_out.AddComponent<fade_inout>().val = 1;
		GameObject mover = Blank("start_moving");
		start_moving starter = mover.AddComponent<start_moving>();
		starter.position_handler = positions;

		// The player starts 20 units behind the origin, on the track's starting straight, heading
		// +z.
		player = Blank("Player");
		player.tag = "Player";
		player.transform.position = new Vector3(0, 0, -20);
		player.AddComponent<BoxCollider>();
		player.AddComponent<BoxCollider>();
		player_movement ride = player.AddComponent<player_movement>();
		ride.platform_is_unity = true;
		ride.raycastObj = RayOrigin(player);
		colission crash = player.AddComponent<colission>();
		crash.position_calculator = positions;
		crash.sound_obj = beeps;
		crash.cam_handler = cams;
		crash.rackdoll_obj = Blank("ragdoll");
		Blank("Bip01", crash.rackdoll_obj.transform);
		distance_between_player_position_and_waypoints progress = player.AddComponent<distance_between_player_position_and_waypoints>();
		progress.waypoint_parent = track.gameObject;
		progress.race_over_obj = finish;
		player.AddComponent<regular_raycast>().cam_handler = cams;
		// ride.bike is the "Bike" child made by Bike, and bike_attributes goes on that child
		// rather than on the player root.
		ride.bike = Bike(player);
		bike_attributes stats = ride.bike.AddComponent<bike_attributes>();
		stats.normal_break_power = 20;
		stats.skid_break_power = 40;
		stats.speed_at_grass = 30;
		stats.speed_at_strones = 20;

		// bikes holds the player at 0 and the rivals at 1 to 11; stands and riders hold one entry
		// per rival.
		GameObject[] bikes = new GameObject[12];
		GameObject[] stands = new GameObject[11];
		GameObject[] riders = new GameObject[11];
		rivals = new GameObject[11];
		bikes[0] = player;
		for (int i = 0; i < 11; i++)
		{
			GameObject slot = Blank(Riders[i]);
			slot.tag = "Opponents";
			// The grid has three columns at x -4, 0 and 4, with rows 4 units apart. For example, i
			// = 0 gives (-4, 0, -24), i = 1 gives (0, 0, -28), i = 3 gives (-4, 0, -36) and i = 10
			// gives (0, 0, -64).
			slot.transform.position = new Vector3(i % 3 * 4 - 4, 0, -24 - 4 * i);
			hoMove path = slot.AddComponent<hoMove>();
			path.path = track;
			// The path follower starts at speed 0, so the rival stays on its grid slot until
			// something changes that speed.
			path.speed = 0;
			slot.AddComponent<get_covered_waypoints>();
			slot.AddComponent<get_covered_laps>();
			slot.AddComponent<get_bike_num>().bike_num = i;
			riders[i] = Bike(slot);
			Show_turning_heavy rider = riders[i].AddComponent<Show_turning_heavy>();
			// The rider script starts disabled. Each random_* array holds one Vector2 range of its
			// own.
			rider.enabled = false;
			rider.random_speed = new[] { new Vector2(30, 45) };
			rider.random_acc = new[] { new Vector2(3, 5) };
			rider.random_sharp_speed = new[] { new Vector2(20, 25) };
			rider.random_sharp_de_acc = new[] { new Vector2(8, 10) };
			rider.random_light_speed = new[] { new Vector2(25, 30) };
			rider.random_light_acc = new[] { new Vector2(5, 8) };
			rider.random_error = new[] { new Vector2(0, 0.5f) };
			riders[i].AddComponent<enemy_colission_detection>().raycastOBJ = RayOrigin(riders[i]);
			riders[i].AddComponent<BoxCollider>();
			// Rival slots and stands start inactive, and Physics skips any rival that is not
			// active in the hierarchy.
			slot.SetActive(false);
			// rivals[i] and bikes[i + 1] hold the same object, which keeps bikes[0] for the
			// player.
			rivals[i] = bikes[i + 1] = slot;
			stands[i] = Blank("stand" + i);
			stands[i].SetActive(false);
		}
		field.homove_obj = rivals;
		field.stand = stands;
		grid.all_bikes = bikes;
		starter.opponents_bikes = riders;

		GameObject screens = Blank("canvas");
		screens.tag = "canvas_handler";
		canvas = screens.AddComponent<play_mode_canvas>();
		canvas.obj_to_Start_movement_of_opp = mover;
		// Fill gives the canvas's unset engine-typed fields blank objects. The screen fields must
		// be non-null before the loop below deactivates them and before children are parented to
		// them.
		Engine.Fill(canvas);
		foreach (GameObject screen in new[] { canvas.position_bef_game_start, canvas.game_Start_mode, canvas.play_mode, canvas.pause_mode,
			canvas.death_mode, canvas.race_complete_mode, canvas.position_pallet, canvas.raceCompLoading, canvas.racefailLoading })
			screen.SetActive(false);
		Blank("menu", canvas.race_complete_mode.transform);
		Blank("reset", canvas.race_complete_mode.transform);
		countdown = Blank("countdown", canvas.game_Start_mode.transform).AddComponent<decrease_fill_amount_in_321>();
		// Race reports the countdown only once this fill rises above 0, so it has to start at 0.
		countdown.GetComponent<Image>().fillAmount = 0;
		countdown.ist_invoke = 1;
		countdown.sound_obj = beeps;
		countdown.canvas_handler = screens;

		// FillAll runs last, so fields set explicitly above keep their values and only references
		// still null get blank objects; arrays get 12 each.
		Engine.FillAll();
	}

	/// <summary>What the engine's physics does for the race: the road holds the player up, and a bike
	/// that crosses the finish line gets OnTriggerEnter. Call once per step with the positions before it.</summary>
	public static void Physics(Vector3 playerBefore, Vector3[] rivalsBefore)
	{
		Vector3 p = player.transform.position;
		// The height is forced to 0 every step, which stands in for the road holding the player
		// up.
		player.transform.position = new Vector3(p.x, 0, p.z);
		// The message carries the finish's BoxCollider, which is the one Collider added to it.
		if (Crossed(playerBefore, player.transform.position)) player.SendMessage("OnTriggerEnter", finish.GetComponent<Collider>());
		for (int i = 0; i < rivals.Length; i++)
			if (rivals[i].activeInHierarchy && Crossed(rivalsBefore[i], rivals[i].transform.position))
				rivals[i].transform.Find("Bike").SendMessage("OnTriggerEnter", finish.GetComponent<Collider>());
	}

	/// <summary>
	/// Only a forward crossing in +z counts. For example, before z = 1.5 and after z = 2.3 with x =
	/// 0.4 is a crossing; x = 35 is not, and neither is moving from z = 2.3 to 1.5.
	/// </summary>
	static bool Crossed(Vector3 before, Vector3 after)
	{
		float line = finish.transform.position.z;
		return before.z < line && after.z >= line && Mathf.Abs(after.x) < 30;
	}

	/// <summary>A rider's steering: the Horizontal axis toward the player's next waypoint.</summary>
	public static void Steer()
	{
		// current is used as a child index of track, so it must lie between 0 and 47.
		int next = player.GetComponent<distance_between_player_position_and_waypoints>().current;
		Vector3 to = track.GetChild(next).position - player.transform.position;
		Vector3 ahead = player.transform.forward;
		// The signed angle from heading to target is positive when the target is on the right. For
		// example, with forward (0, 0, 1) and target direction (1, 0, 0), the cross product's y is
		// 1 and the dot product is 0, giving 90 degrees.
		float angle = Mathf.Rad2Deg * (float)Math.Atan2(Vector3.Cross(ahead, to).y, Vector3.Dot(ahead, to));
		// 15 degrees gives full lock: 7.5 degrees gives 0.5, and 45 degrees is clamped to 1.
		Engine.SetAxis("Horizontal", Mathf.Clamp(angle / 15f, -1, 1));
	}

	/// <summary>One step of the race as the engine runs it, with the rider's input.</summary>
	public static void Step()
	{
		// The positions from before the step let Physics test whether a bike crossed the line
		// during it.
		Vector3 before = player.transform.position;
		Vector3[] rivalsBefore = Array.ConvertAll(rivals, r => r.transform.position);
		if (!canvas.in_intro) Steer();
		Engine.Step();
		// Unity's Object truth test is false for a destroyed object, so physics is skipped once
		// the player is gone.
		if (player) Physics(before, rivalsBefore);
	}

	/// <summary>Leaves the mode's PlayerPrefs, registers this builder and loads "Level_1".</summary>
	public static void Load(bool knockout)
	{
		ChooseMode(knockout);
		// The builder must be registered before Load, because the load runs Build immediately.
		Engine.AddScene("Level_1", Build);
		Engine.Load("Level_1");
	}

	/// <summary>Runs a race from the load to the results screen, or until the time cap; true when it finished.</summary>
	public static bool Race(bool knockout, float cap, Action<string> show)
	{
		Load(knockout);
		float shown = -1;
		// At the default 1/60 s per Step this is cap * 60 frames; a cap of 300 gives 18000.
		for (int frame = 0; frame < cap * 60; frame++)
		{
			// A single touch about 2 seconds in, at frame 120.
			if (frame == 120) Engine.Touch(1);
			Step();
			float fill = countdown.GetComponent<Image>().fillAmount;
			// fill / 0.33 is rounded to give the digit. For example, 0.33 shows 3, 0.66 shows 2
			// and 0.99 shows 1. A line is shown only when the fill changes.
			if (fill != shown && fill > 0 && show != null) show("countdown " + (3 - (int)Math.Round(fill / 0.33f) + 1));
			shown = fill;
			// Every 300 frames, about 5 s, once the place text is not empty.
			if (frame % 300 == 0 && set_positions.instance.player_pos.text != "" && show != null)
				show("place " + set_positions.instance.player_pos.text + field.total_oppoenets_in_ui.text + "  lap " + player.GetComponent<distance_between_player_position_and_waypoints>().current_lap);
			if (canvas.race_complete_mode.activeSelf) return true;
		}
		return false;
	}
}

public static class Program
{
	public static int Main(string[] args)
	{
		// With no argument the mode defaults to "race". Exit codes: 2 for a bad argument, 1 for
		// hitting the cap, 0 when finished.
		string mode = args.Length > 0 ? args[0] : "race";
		if (mode != "race" && mode != "knockout")
		{
			Console.Error.WriteLine("usage: dotnet run --project example [race|knockout]");
			return 2;
		}
		bool knockout = mode == "knockout";
		// Reset clears PlayerPrefs, so Cash has to be set after it.
		Engine.Reset();
		PlayerPrefs.SetInt("Cash", 5000);
		Console.WriteLine((knockout ? "Knock-out" : "Race") + " on Level_1, bike 0, 1 lap");
		if (!Level1.Race(knockout, 300, Console.WriteLine))
		{
			Console.WriteLine("Stopped at the time cap (300 s) before the results screen showed.");
			return 1;
		}
		set_positions ranking = set_positions.instance;
		Console.WriteLine("Finished: place " + ranking.player_pos.text + " of " + ranking.pos.Length);
		Console.WriteLine("Cash earned: " + Level1.canvas.cash_got.text);
		Console.WriteLine("Cash total: " + PlayerPrefs.GetInt("Cash"));
		if (knockout)
		{
			if (Level1.canvas.next_race_for_knockout.activeSelf)
			{
				Console.WriteLine("Knocked out: " + ranking.get_eliminated_biker_name());
				Console.WriteLine("The player goes on to the next race; the leader saved as \"at_ist\": " + PlayerPrefs.GetString("at_ist"));
			}
			else
				Console.WriteLine("The player does not go on: " + (ranking.either_player_eliminated_or_not() ? "knocked out" : "won the series"));
		}
		return 0;
	}
}
