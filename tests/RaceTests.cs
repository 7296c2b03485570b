/*
 * Covers a race from set-up to payout: the field and grid drawn from PlayerPrefs, the intro and
 * countdown, the player's throttle, steering and braking rates, waypoint progress, the rivals
 * driven by hoMove paths, the standings, the finish line, the pay, and knock-out mode with its
 * results rows. State passes between these parts through PlayerPrefs keys such as Opponents, Laps,
 * Race, Knock_out, Cash and highScore, through static fields such as
 * how_many_enemies.knock_out_opponents_now and the knock_out_markers flags, and through
 * set_positions.instance and play_mode_canvas.instance. Helpers build a standings field, a rival
 * heading for one waypoint kind and a player at the finish line.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RaceTests : EngineTest
{
	/// <summary>
	/// Counts the Level1 rivals whose objects are active, which is how the field size shows.
	/// </summary>
	static int ActiveRivals() { return Level1.rivals.Count(r => r.activeSelf); }

	[Fact]
	public void Race_field_takes_the_chosen_opponents_and_sets_the_grid()
	{
		Level1.Load(false);
		// 5 opponents give 5 active rivals, a total of 6 with the player, six standings slots with
		// the player first, and one lap when Laps is unset.
		PlayerPrefs.SetInt("Opponents", 5);
		set_laps laps = Add<set_laps>();
		Engine.Run(1.1f);
		Assert.Equal(5, ActiveRivals());
		Assert.Equal(" / 6", Level1.field.total_oppoenets_in_ui.text);
		Assert.Equal("/ 1", laps.GetComponent<Text>().text);
		set_positions ranking = set_positions.instance;
		Assert.Equal(6, ranking.pos.Length);
		Assert.Same(Level1.player, ranking.pos[0]);
		Assert.Equal(6, ranking.eleminated_bikes.Length);
		Assert.Equal("1", Level1.field.GetComponent<set_positions_at_start>().player_pos.text);
	}

	[Fact]
	public void Knock_out_field_has_one_rider_fewer_each_race_and_skips_the_eliminated()
	{
		// Bike 0 is flagged out and the count is 11, one under the 12 that move_to_menu restores:
		// the field is 10 active rivals without rival 0, and the race pallet reads race 2.
		knock_out_markers.set_eliminated_bike(0);
		how_many_enemies.knock_out_opponents_now = 11;
		Level1.Load(true);
		// The pallet is hidden first so its showing after the load can be seen.
		Level1.field.GetComponent<set_positions_at_start>().current_race_pallet.SetActive(false);
		Engine.Run(1.1f);
		Assert.Equal(10, ActiveRivals());
		Assert.False(Level1.rivals[0].activeSelf);
		set_positions_at_start grid = Level1.field.GetComponent<set_positions_at_start>();
		Assert.True(grid.current_race_pallet.activeSelf);
		Assert.Equal("2", grid.current_race_num.text);
		Assert.Same(Level1.rivals[0], set_positions.instance.eleminated_bikes[0]);
	}

	[Fact]
	public void A_tap_skips_the_fly_by_then_the_grid_the_3_2_1_and_the_race_start()
	{
		PlayerPrefs.SetFloat("Sound", 0.1f);
		Level1.Load(false);
		camera_switch intro = camera_switch.instance;
		// After 1.5 s the fly-by camera plays one of the clips from the seventh name of anim_names
		// on.
		Engine.Run(1.5f);
		intro = camera_switch.instance;
		Assert.Contains(intro.anim_names.Skip(6), n => intro.animated_cam_at_start.GetComponent<Animation>().IsPlaying(n));
		// A touch skips the fly-by: 3.1 s later the child camera is on and the grid and start
		// screens are not both up, the grid comes 3 s after, and the start screen replaces it 3.1
		// s after that.
		Engine.Touch(1);
		Engine.Step();
		Engine.Run(3.1f);
		Assert.False(intro.animated_cam_at_start.activeSelf);
		Assert.True(intro.child_cam.activeSelf);
		Assert.False(Level1.canvas.position_bef_game_start.activeSelf && Level1.canvas.game_Start_mode.activeSelf);
		Engine.Run(3f);
		Assert.True(Level1.canvas.position_bef_game_start.activeSelf);
		Engine.Run(3.1f);
		Assert.True(Level1.canvas.game_Start_mode.activeSelf);
		Assert.False(Level1.canvas.position_bef_game_start.activeSelf);

		// The countdown's beeps, a second apart, have pitch 1.20, 1.19 and 0.80; every one-shot
		// uses the 0.1 sound setting, and the intro ends at the third beat, when the active
		// rivals' riders are enabled and the player's throttle is on.
		AudioSource beeps = Level1.countdown.sound_obj.GetComponent<AudioSource>();
		Engine.Run(1f);
		Assert.Equal(1.20f, beeps.pitch);
		Engine.Run(1f);
		Assert.Equal(1.19f, beeps.pitch);
		Assert.True(Level1.canvas.in_intro);
		Engine.Run(1f);
		Assert.Equal(0.80f, beeps.pitch);
		Assert.All(beeps.oneShots, s => Assert.Equal(0.1f, s.Value));
		Assert.False(Level1.canvas.in_intro);
		Assert.True(Level1.canvas.play_mode.activeSelf);
		Assert.All(Level1.rivals.Where(r => r.activeSelf), r => Assert.True(r.transform.Find("Bike").GetComponent<Show_turning_heavy>().enabled));
		Assert.True(player_movement.instance.speed_up);
		Assert.False(Level1.canvas.position_pallet.activeSelf);
		// The position pallet appears 8.1 s after the start.
		Engine.Run(8.1f);
		Assert.True(Level1.canvas.position_pallet.activeSelf);
	}

	[Fact]
	public void Without_a_tap_the_intro_shows_the_first_two_bikes_then_the_grid()
	{
		Level1.Load(false);
		// Without a touch, at 1.2 s the fly-by camera is already off and the first grid bike shows
		// its lookAtCam and start animation; 2 s later the second bike's camera takes over, and
		// the grid screen follows 8 s after that, still in the intro.
		Engine.Run(1.2f);
		set_positions ranking = set_positions.instance;
		Assert.False(camera_switch.instance.animated_cam_at_start.activeSelf);
		Assert.True(ranking.pos[0].transform.Find("lookAtCam").gameObject.activeSelf);
		Assert.True(ranking.pos[0].transform.Find("Bike/heavy").GetComponent<Animation>().IsPlaying("start"));
		Engine.Run(2f);
		Assert.True(ranking.pos[1].transform.Find("lookAtCam").gameObject.activeSelf);
		Assert.False(ranking.pos[0].transform.Find("lookAtCam").gameObject.activeSelf);
		Assert.False(Level1.canvas.position_bef_game_start.activeSelf);
		Engine.Run(8f);
		Assert.True(Level1.canvas.position_bef_game_start.activeSelf);
		Assert.True(Level1.canvas.in_intro);
	}

	[Fact]
	public void Throttle_speeds_the_bike_up_shows_the_speed_the_axis_steers_and_a_rider_close_ahead_brakes_it()
	{
		player_movement ride = Bike0(Straight(3));
		ride.transform.position = new Vector3(500, 0, 0);
		Engine.Step();
		// One second of throttle from rest gives speed about 7, shown as 10 on the speed text and
		// meter, with the needle at 315 degrees and the bar filled to 0.12.
		ride.speed_up_enter();
		Engine.Run(1f);
		Assert.Equal(7f, ride.current_speed, 0.2f);
		Assert.Equal("10", ride.speed.text);
		Assert.Equal("10", ride.meterSpeed.GetComponent<TextMesh>().text);
		Assert.Equal(315f, ride.needle.transform.localEulerAngles.z, 0.01f);
		Assert.Equal(0.12f, ride.speedBar.GetComponent<Image>().fillAmount, 0.001f);
		Assert.True(ride.transform.position.z > 2);

		// Full right axis for 1 s turns the bike 75 × 0.5 × 1.75, about 65.6 degrees.
		Engine.SetAxis("Horizontal", 1);
		Engine.Run(1f);
		Assert.Equal(75 * 0.5f * 1.75f, ride.transform.eulerAngles.y, 1f);
		// Off the Unity platform the accelerometer x steers instead: -0.2 for 1 s takes 75 × 0.2 ×
		// 1.75, 26.25 degrees, off the heading.
		ride.platform_is_unity = false;
		Engine.SetAxis("Horizontal", 0);
		Engine.SetAcceleration(new Vector3(-0.2f, 0, 0));
		float before = ride.transform.eulerAngles.y;
		Engine.Run(1f);
		Assert.Equal(before - 75 * 0.2f * 1.75f, ride.transform.eulerAngles.y, 1f);

		// A rival's Bike collider 15 ahead of raycastObj leaves the throttle on; at 5 ahead the
		// throttle goes off and normal braking starts.
		GameObject rival = new GameObject("rival") { tag = "Opponents" };
		Child(rival, "Bike").AddComponent<BoxCollider>();
		rival.transform.position = ride.raycastObj.position + ride.transform.forward * 15;
		Engine.Step();
		Assert.True(ride.speed_up);
		rival.transform.position = ride.raycastObj.position + ride.transform.forward * 5;
		Engine.Step();
		Assert.False(ride.speed_up);
		Assert.True(ride.normal_breaks);
		rival.transform.position = ride.raycastObj.position + ride.transform.forward * 50;
		new GameObject("rail").AddComponent<BoxCollider>().transform.position = ride.raycastObj.position + ride.transform.forward * 5;
		Engine.Step();
	}

	[Fact]
	public void Steering_authority_drops_in_speed_bands()
	{
		player_movement ride = Bike0(Straight(3));
		ride.transform.position = new Vector3(500, 0, 0);
		Engine.Step();
		// Each tuple is speed, throttle and expected turn_angle after one step, with
		// max_turn_angle 75: 160 gives 5, 120 gives 15, 80 gives 30, 50 gives 45, 30 and 10 give
		// 55 and 2 gives the full 75. Below 0 with throttle it is 5, at 0 with throttle 20, and at
		// 0 without throttle 0.
		Assert.Equal(75, ride.max_turn_angle);
		var bands = new (float speed, bool throttle, float turn)[] { (160, false, 5), (120, false, 15), (80, false, 30), (50, false, 45),
			(30, false, 55), (10, false, 55), (2, false, 75), (-1, true, 5), (0, true, 20), (0, false, 0) };
		foreach (var band in bands)
		{
			ride.speed_up = band.throttle;
			ride.current_speed = band.speed;
			Engine.Step();
			Assert.Equal(band.turn, ride.turn_angle);
		}
	}

	[Fact]
	public void Brakes_skids_coasting_and_surfaces_slow_the_bike_by_their_rates()
	{
		// From 50, one second of each: braking to 40 (10 per second), a skid brake to 10 (40),
		// coasting to 48 (2), grass to 45 (5), stones to 40 (10), and grass with throttle to 46.
		var cases = new (System.Action<player_movement> set, float after)[] {
			(r => r.apply_break(), 40), (r => r.apply_skid_break(), 10), (r => { }, 48),
			(r => r.at_grass = true, 45), (r => r.at_stones = true, 40), (r => { r.at_grass = true; r.speed_up_enter(); }, 46) };
		foreach (var c in cases)
		{
			// Each case starts from a reset engine so no flag from the previous case carries over.
			Engine.Reset();
			player_movement ride = Bike0(Straight(3));
			ride.transform.position = new Vector3(500, 0, 0);
			Engine.Step();
			ride.current_speed = 50;
			c.set(ride);
			Engine.Run(1f);
			Assert.Equal(c.after, ride.current_speed, 0.4f);
		}
	}

	[Fact]
	public void Each_bike_brings_its_own_speeds()
	{
		// Bike number 4 from PlayerPrefs sets the bike's top speed, turn angle, acceleration,
		// brake power and the corner speeds used by waypoint progress, and puts texture 4 of
		// bike_attributes.bike on bike_obj.
		PlayerPrefs.SetInt("Play_with_bike", 4);
		player_movement ride = Bike0(Straight(3));
		Engine.Step();
		Assert.Equal(150, ride.max_speed);
		Assert.Equal(110, ride.max_turn_angle);
		Assert.Equal(14, ride.max_acceleration);
		Assert.Equal(20, ride.break_power);
		Assert.Equal(50, ride.GetComponent<distance_between_player_position_and_waypoints>().maxLturnSpeed);
		Assert.Equal(37, ride.GetComponent<distance_between_player_position_and_waypoints>().maxSturnSpeed);
		bike_attributes stats = ride.transform.Find("Bike").GetComponent<bike_attributes>();
		Assert.Same(stats.bike[4], stats.bike_obj.GetComponent<Renderer>().material.mainTexture);
	}

	[Theory]
	[InlineData("s_l", true)]
	[InlineData("s_r", true)]
	[InlineData("l_l", false)]
	public void Corners_brake_above_their_bikes_turn_speed(string corner, bool brakes)
	{
		// A three-waypoint track whose middle point is named for the corner kind; the default
		// bike's corner speeds are 23 for light and 17 for sharp turns, so at 20 the sharp corners
		// s_l and s_r brake and the light l_l does not.
		player_movement ride = Bike0("wp", corner, "wp");
		ride.transform.position = new Vector3(500, 0, 0);
		ride.current_speed = 20;
		Engine.Step();
		Assert.Equal(23, ride.GetComponent<distance_between_player_position_and_waypoints>().maxLturnSpeed);
		Assert.Equal(17, ride.GetComponent<distance_between_player_position_and_waypoints>().maxSturnSpeed);
		Assert.Equal(brakes, ride.normal_breaks);
	}

	[Fact]
	public void Passing_waypoints_counts_points_and_shows_turn_signs_and_riding_back_shows_wrong_way()
	{
		Engine.Load("Level_1");
		player_movement ride = Bike0(Straight(40));
		distance_between_player_position_and_waypoints progress = ride.GetComponent<distance_between_player_position_and_waypoints>();
		progress.show_turn_indigator = true;
		ride.transform.position = new Vector3(0, 0, -5);
		Engine.Step();
		progress.race_start();
		ride.speed_up_enter();
		ride.current_speed = 30;
		// After 1 s at 30 the target waypoint is past 2 but no points count yet; after 5 s it is
		// past 12 and points are between 8 and one under it, with the right_turn_45 sign on.
		Engine.Run(1f);
		Assert.True(progress.current > 2);
		Assert.Equal(0, progress.get_points_covered());
		Engine.Run(4f);
		Assert.True(progress.current > 12);
		Assert.InRange(progress.get_points_covered(), 8, progress.current - 1);
		Assert.False(progress.wrong_way.activeSelf);
		Assert.True(progress.right_turn_45.activeSelf);

		int points = progress.get_points_covered(), at = progress.current;
		// Turned round, half a second is enough for the target waypoint and the points to drop,
		// for wrong_way to show and for the turn sign to hide.
		ride.transform.eulerAngles = new Vector3(0, 180, 0);
		Engine.Run(0.5f);
		Assert.True(progress.current < at);
		Assert.True(progress.get_points_covered() < points);
		Assert.True(progress.wrong_way.activeSelf);
		Assert.False(progress.right_turn_45.activeSelf);
	}

	[Fact]
	public void Rivals_draw_their_limits_speed_up_on_straights_and_count_waypoints()
	{
		// A rival on a 50-waypoint path draws max_speed in 35 to 40 and accelration in 8 to 10,
		// and the static set_2_fast_biker counts 1.
		Show_turning_heavy rider = Rider(50);
		hoMove path = rider.transform.parent.GetComponent<hoMove>();
		get_covered_waypoints covered = Add<get_covered_waypoints>(path.gameObject);
		path.speed = 10;
		Engine.Step();
		Assert.InRange(rider.max_speed, 35, 40);
		Assert.InRange(rider.accelration, 8, 10);
		Assert.Equal(1, Show_turning_heavy.set_2_fast_biker);
		// On a straight it gains twice its accelration in one second, e.g. 10 + 2 × 9 = 28 with
		// accelration 9, and get_covered_points follows hoMove's currentPoint.
		Engine.Run(1f);
		Assert.Equal(10 + 2 * rider.accelration, path.speed, 0.5f);
		Assert.Equal(path.currentPoint, covered.get_covered_points());
		Assert.True(covered.get_covered_points() > 5);
	}

	/// <summary>A rival heading for a far waypoint of the given kind, at the given speed, for one second.</summary>
	static Show_turning_heavy Heading(string kind, float speed)
	{
		Engine.Reset();
		Show_turning_heavy rider = Rider(2, "rider", 1000);
		hoMove path = rider.transform.parent.GetComponent<hoMove>();
		// Renaming waypoint 1 sets the kind the rival reacts to, since the waypoint name is all
		// that differs between cases.
		path.path.GetChild(1).name = kind;
		Engine.Step();
		path.speed = speed;
		Engine.Run(1f);
		return rider;
	}

	[Fact]
	public void Rivals_brake_by_waypoint_kind_and_behind_a_rider_and_knock_backs_keep_a_floor_of_5()
	{
		// In one second from 50: a light left l_l loses light_turn_de_acceleration, leans to z
		// above 10 and lights the brake over 3; a sharp right s_r loses twice
		// sharp_turn_de_acceleration and leans to z above 300, a negative angle. From 5, a sharp
		// left s_l rises to sharp_turn_speed; a straight keeps 50.
		Show_turning_heavy rider = Heading("l_l", 50);
		Assert.Equal(50 - rider.light_turn_de_acceleration, rider.speed_now(), 0.5f);
		Assert.True(rider.transform.localEulerAngles.z > 10);
		Assert.True(rider.brakeLight.intensity > 3);
		rider = Heading("s_r", 50);
		Assert.Equal(50 - 2 * rider.sharp_turn_de_acceleration, rider.speed_now(), 0.5f);
		Assert.True(rider.transform.localEulerAngles.z > 300);
		rider = Heading("s_l", 5);
		Assert.Equal(rider.sharp_turn_speed, rider.speed_now(), 1f);
		rider = Heading("straight", 50);
		Assert.Equal(50, rider.speed_now(), 0.01f);

		hoMove path = rider.transform.parent.GetComponent<hoMove>();
		// Knock-backs add the given change with a floor of 5: 20 - 25 gives 5, 20 - 10 gives 10,
		// 40 + 25 gives 65 and 10 + 25 gives 35.
		path.speed = 20;
		rider.set_speed_as_hit_by_other_biker(-25);
		Assert.Equal(5, path.speed);
		path.speed = 20;
		rider.set_speed_as_hit_by_other_biker(-10);
		Assert.Equal(10, path.speed);
		path.speed = 40;
		rider.set_speed_as_hit_by_other_biker(25);
		Assert.Equal(65, path.speed);
		path.speed = 10;
		rider.set_speed_as_hit_by_other_biker(25);
		Assert.Equal(35, path.speed);

		Show_turning_heavy ahead = Rider(2, "ahead", 1000);
		ahead.transform.parent.tag = "Opponents";
		ahead.gameObject.AddComponent<BoxCollider>();
		// A second rival and its path are set 5 ahead of this rider, with a ray origin from
		// Level1.RayOrigin; the test expects onOppBackBool to stay false after one step.
		ahead.transform.parent.GetComponent<hoMove>().path.position = ahead.transform.parent.position = rider.transform.position + new Vector3(0, 0, 5);
		Add<enemy_colission_detection>(rider.gameObject).raycastOBJ = Level1.RayOrigin(rider.gameObject);
		Engine.Step();
		Assert.False(rider.onOppBackBool);
	}

	[Fact]
	public void Rivals_count_laps_once_per_crossing_and_bump_the_player_and_each_other()
	{
		Engine.Load("Level_3");
		Show_turning_heavy a = Rider(2, "A", 1000), b = Rider(2, "B", 1000);
		a.transform.parent.tag = b.transform.parent.tag = "Opponents";
		get_covered_laps laps = Add<get_covered_laps>(a.transform.parent.gameObject);
		enemy_colission_detection bumper = Add<enemy_colission_detection>(a.gameObject);
		Add<enemy_colission_detection>(b.gameObject);
		Engine.Step();
		Collider line = new GameObject("finish") { tag = "race_over_obj" }.AddComponent<BoxCollider>();
		// Two crossings at once count one lap; a third 2.1 s later counts the second.
		a.SendMessage("OnTriggerEnter", line);
		a.SendMessage("OnTriggerEnter", line);
		Assert.Equal(1, laps.get_lap_completed());
		Engine.Run(2.1f);
		a.SendMessage("OnTriggerEnter", line);
		Assert.Equal(2, laps.get_lap_completed());

		GameObject player = new GameObject("Player") { tag = "Player" };
		Collision hitPlayer = new Collision(player.AddComponent<BoxCollider>());
		a.transform.parent.GetComponent<hoMove>().speed = 40;
		Engine.Step();
		// A hit on the player this soon leaves the rival at 40; after 3 s more the same hit cuts
		// it by 25 to 15 and freezes its Rigidbody, and 0.3 s later its constraints are every flag
		// except FreezePositionY.
		a.SendMessage("OnCollisionEnter", hitPlayer);
		Assert.Equal(40, a.transform.parent.GetComponent<hoMove>().speed);
		Engine.Run(3f);
		a.transform.parent.GetComponent<hoMove>().speed = 40;
		Engine.Step();
		a.SendMessage("OnCollisionEnter", hitPlayer);
		Assert.Equal(15, a.transform.parent.GetComponent<hoMove>().speed, 0.5f);
		Assert.Equal(RigidbodyConstraints.FreezeAll, a.GetComponent<Rigidbody>().constraints);
		Engine.Run(0.3f);
		Assert.Equal(~RigidbodyConstraints.FreezePositionY, a.GetComponent<Rigidbody>().constraints);

		// Between rivals the faster loses 25 and the slower gains 25: a at 40 drops to 15, b at 30
		// rises to 55.
		a.transform.parent.GetComponent<hoMove>().speed = 40;
		b.transform.parent.GetComponent<hoMove>().speed = 30;
		Engine.Step();
		a.SendMessage("OnCollisionEnter", new Collision(b.GetComponent<BoxCollider>()));
		b.SendMessage("OnCollisionEnter", new Collision(a.GetComponent<BoxCollider>()));
		Assert.Equal(15, a.transform.parent.GetComponent<hoMove>().speed, 0.5f);
		Assert.Equal(55, b.transform.parent.GetComponent<hoMove>().speed, 0.5f);
		a.SendMessage("OnCollisionEnter", new Collision(new GameObject("rail").AddComponent<BoxCollider>()));

		// A local height of 1.2 set on the rider survives a step.
		a.transform.localPosition = new Vector3(a.transform.localPosition.x, 1.2f, 0);
		Engine.Step();
		Assert.Equal(1.2f, a.transform.localPosition.y, 0.01f);
	}

	[Fact]
	public void Rival_sound_follows_speed_and_the_bike_follows_its_path_once_passed()
	{
		Show_turning_heavy rider = Rider(2, "rider", 1000);
		opponent_sound engine = Add<opponent_sound>(rider.gameObject);
		hoMove path = rider.transform.parent.GetComponent<hoMove>();
		rider.enabled = false;
		path.speed = 30;
		Engine.Step();
		// The engine pitch is 2 at speed 30 and about 50/30, 1.67, two steps after speed 50.
		Assert.Equal(2f, engine.Engine_sound_obj.GetComponent<AudioSource>().pitch, 0.05f);
		path.speed = 50;
		Engine.Step();
		Engine.Step();
		Assert.Equal(50f / 30, engine.Engine_sound_obj.GetComponent<AudioSource>().pitch, 0.05f);

		// A follower path: while the followed path is at (-5, 3, 0) the follower's rider stays
		// disabled; once that path moves to (1, 3, 10) the rider is enabled, and the follower
		// takes y 3 and a positive z.
		Show_turning_heavy visible = Rider(2, "follower", 1000);
		follow_homove_obj follower = Add<follow_homove_obj>(visible.transform.parent.gameObject);
		follower.GetComponent<hoMove>().speed = 0;
		visible.enabled = false;
		follower.homove_to_follow = path.gameObject;
		path.transform.position = new Vector3(-5, 3, 0);
		path.speed = 0;
		Engine.Step();
		Assert.False(visible.enabled);
		path.transform.position = new Vector3(1, 3, 10);
		Engine.Step();
		Engine.Step();
		Assert.True(visible.enabled);
		Assert.Equal(3, follower.transform.position.y);
		Assert.True(follower.transform.position.z > 0);

		// With greater_this_this 2 and in_negative_values on, moving the path to x 3 stops it,
		// setting speed 0.
		set_bike_to_start_move stop = Add<set_bike_to_start_move>(path.gameObject);
		stop.greater_this_this = 2;
		stop.in_negative_values = true;
		Engine.Step();
		path.speed = 10;
		path.transform.position = new Vector3(3, 3, 10);
		Engine.Step();
		Assert.Equal(0, path.speed);
	}

	/// <summary>A standings handler with the player and two rivals whose hoMove paths stand still.</summary>
	static set_positions Standings(out player_movement player, out get_covered_waypoints[] rivals)
	{
		// The player and two rivals are registered in that order, after initialize_arrays sizes
		// the standings for three.
		player = Bike0(Straight(5));
		player.transform.position = new Vector3(500, 0, 0);
		rivals = new get_covered_waypoints[2];
		for (int i = 0; i < 2; i++)
		{
			hoMove path = Rider(2, "rival" + i, 1000).transform.parent.GetComponent<hoMove>();
			path.speed = 0;
			rivals[i] = Add<get_covered_waypoints>(path.gameObject);
			Add<get_covered_laps>(path.gameObject);
		}
		set_positions ranking = Add<set_positions>();
		Engine.Step();
		ranking.initialize_arrays(3);
		ranking.set_positions_at_start_through_func(player.gameObject);
		foreach (get_covered_waypoints r in rivals) ranking.set_positions_at_start_through_func(r.gameObject);
		return ranking;
	}

	[Fact]
	public void Standings_rank_by_distance_every_second_with_the_popup_only_on_a_change()
	{
		set_positions ranking = Standings(out player_movement player, out get_covered_waypoints[] rivals);
		distance_between_player_position_and_waypoints progress = player.GetComponent<distance_between_player_position_and_waypoints>();
		// Points 9 for rival0, 5 for the player and 2 for rival1 rank rival0, player, rival1;
		// get_player_position gives 2 for second place, while the pay tests index the bonus by
		// player_position from 0.
		progress.points_covered = 5;
		rivals[0].covered_points = 9;
		rivals[1].covered_points = 2;
		ranking.set_positions_func();
		Assert.Equal(new[] { rivals[0].gameObject, player.gameObject, rivals[1].gameObject }, ranking.pos);
		Assert.Equal("2", ranking.player_pos.text);
		Assert.Equal(2, ranking.get_player_position());
		Assert.True(ranking.pos_popup.activeSelf);
		Assert.Equal("2", ranking.pos_popup.GetComponent<Text>().text);

		// The popup hides within 5.1 s; raising the player to 20 points makes him first within a
		// second and shows the popup again, as the place changed.
		Engine.Run(5.1f);
		Assert.False(ranking.pos_popup.activeSelf);
		progress.points_covered = 20;
		Engine.Run(1f);
		Assert.Equal("1", ranking.player_pos.text);
		Assert.True(ranking.pos_popup.activeSelf);
		// get_ist_biker_name gives rival0 and get_eliminated_biker_name the last-placed rival1.
		Assert.Equal("rival0", ranking.get_ist_biker_name());
		Assert.Equal("rival1", ranking.get_eliminated_biker_name());
	}

	[Fact]
	public void Position_helpers_rank_the_field_and_the_feed_reports_overtakes()
	{
		set_positions ranking = Standings(out player_movement player, out get_covered_waypoints[] rivals);
		rivals[0].covered_points = 5;
		// The player's waypoint index and points are both 3 and rival0 has 5, so the determiner
		// ranks rival0 first and the player reads 2.
		player.GetComponent<distance_between_player_position_and_waypoints>().current = 3;
		player.GetComponent<distance_between_player_position_and_waypoints>().points_covered = 3;
		positionCalculator calculator = Add<positionCalculator>();
		calculator.opponent = new[] { rivals[0].gameObject, rivals[1].gameObject, player.gameObject };
		calculator.player = player.gameObject;
		calculator.tempWps = new int[3];
		calculator.tempLapNo = new int[3];
		position_determiner determiner = Add<position_determiner>();
		// how_many_enemies gets two slot and two stand objects, all inactive, and an enemy count
		// of 2.
		how_many_enemies field = Add<how_many_enemies>(determiner.gameObject);
		field.homove_obj = new[] { new GameObject("slot0"), new GameObject("slot1") };
		field.stand = new[] { new GameObject("stand0"), new GameObject("stand1") };
		foreach (GameObject slot in field.homove_obj.Concat(field.stand)) slot.SetActive(false);
		field.enemy_count = 2;
		determiner.player = player.gameObject;
		determiner.opponents = new[] { rivals[0].gameObject, rivals[1].gameObject };
		Engine.Step();
		Assert.Same(rivals[0].gameObject, determiner.pos[0]);
		determiner.set_positionssssss();
		Assert.Equal("2", determiner.player_pos.text);
		// After 25.1 s a log line puts the player 2nd; with the player's waypoint at 4 and rival0
		// at 1 point, a second later one puts him 1st.
		Engine.Run(25.1f);
		Assert.Contains("......  2 ... Player", Debug.Messages);
		player.GetComponent<distance_between_player_position_and_waypoints>().current = 4;
		rivals[0].covered_points = 1;
		Engine.Run(1f);
		Assert.Contains("......  1 ... Player", Debug.Messages);

		// determine_position on Ahead, at z 10, with Behind as the other bike, adds one feed line
		// naming Ahead as passing Behind with the whole-number distance from the player; a second
		// step adds no second line for the same pass.
		GameObject group = Add<how_many_enemies>("group").gameObject;
		determine_position ahead = Add<determine_position>(Child(group, "Ahead"));
		GameObject behind = new GameObject("Behind");
		ahead.transform.position = new Vector3(0, 0, 10);
		ahead.bike = new[] { ahead.gameObject, behind };
		ahead.i_am_fd_to_bike = new bool[2];
		ahead.live_update_reqq = true;
		ahead.live_update_prefeb = Add<Cross_Status_report>("feed").gameObject;
		Engine.Step();
		Assert.Equal(1, ahead.live_update_prefeb_parent.transform.childCount);
		Cross_Status_report line = ahead.live_update_prefeb_parent.transform.GetChild(0).GetComponent<Cross_Status_report>();
		Assert.Equal("Ahead", line.crossed_by.text);
		Assert.Equal("Behind", line.cross_this.text);
		Assert.Equal("" + (int)Vector3.Distance(player.transform.position, ahead.transform.position), line.distt.text);
		Engine.Step();
		Assert.Equal(1, ahead.live_update_prefeb_parent.transform.childCount);
	}

	[Fact]
	public void Start_ranks_the_player_with_only_the_opponents_that_race()
	{
		Level1.Load(false);
		Engine.Step();
		GameObject[] racing = Level1.rivals.Where(r => r.activeSelf).ToArray();
		// Of the three active rivals given 30, 10 and 5 points, the player with 20 ranks second;
		// inactive rivals in the opponents array are left out of pos.
		int[] points = { 30, 10, 5 };
		for (int i = 0; i < 3; i++) racing[i].GetComponent<get_covered_waypoints>().covered_points = points[i];
		Level1.player.GetComponent<distance_between_player_position_and_waypoints>().points_covered = 20;
		position_determiner determiner = Add<position_determiner>(Level1.field.gameObject);
		determiner.player = Level1.player;
		determiner.opponents = Level1.rivals;
		Engine.Step();
		Assert.Equal(new[] { racing[0], Level1.player, racing[1], racing[2] }, determiner.pos);
	}

	[Fact]
	public void After_the_results_the_loading_screen_shows_and_the_race_reloads()
	{
		// After the race the results screen is up and crash handling is off; 3.1 s later come the
		// loading screen and a Unity ad request, and 3 s after that Level_1 loads again with a new
		// canvas.
		Assert.True(Level1.Race(false, 300, null));
		play_mode_canvas screens = Level1.canvas;
		Assert.True(screens.race_complete_mode.activeSelf);
		Assert.False(Level1.player.GetComponent<colission>().enabled);
		Engine.Run(3.1f);
		Assert.True(screens.raceCompLoading.activeSelf);
		Assert.Contains("ShowUnityAdd", AdsManager.Instance.asked);
		Engine.Run(3f);
		Assert.NotSame(screens, Level1.canvas);
		Assert.Equal("Level_1", Application.loadedLevelName);
		Assert.False(Level1.canvas.race_complete_mode.activeSelf);
	}

	/// <summary>The player at the finish line with the race's screens, away from a 20-waypoint track.</summary>
	static colission Finisher(int laps)
	{
		// Race 1 is the regular mode, with Laps setting how many laps end the race.
		PlayerPrefs.SetInt("Race", 1);
		PlayerPrefs.SetInt("Laps", laps);
		player_movement ride = Bike0(Straight(20));
		ride.transform.position = new Vector3(500, 0, 0);
		colission line = Add<colission>(ride.gameObject);
		Child(line.rackdoll_obj, "Bip01");
		ride.gameObject.AddComponent<BoxCollider>();
		ride.gameObject.AddComponent<BoxCollider>();
		Add<regular_raycast>(ride.gameObject).cam_handler = line.cam_handler;
		line.position_calculator = Add<set_positions>().gameObject;
		play_mode_canvas screens = Add<play_mode_canvas>("canvas");
		screens.tag = "canvas_handler";
		Child(screens.race_complete_mode, "menu");
		Child(screens.race_complete_mode, "reset");
		Engine.Step();
		return line;
	}

	static void Cross(colission line)
	{
		line.SendMessage("OnTriggerEnter", new GameObject("line") { tag = "race_over_obj" }.AddComponent<BoxCollider>());
		Engine.Run(2.1f);
	}

	[Fact]
	public void Finish_line_starts_the_race_counts_laps_past_90_percent_and_undoes_wrong_way_crossings()
	{
		colission line = Finisher(2);
		distance_between_player_position_and_waypoints progress = line.GetComponent<distance_between_player_position_and_waypoints>();
		// With 20 waypoints and 2 laps: the first crossing starts lap 1; with 18 points, exactly
		// 90 percent, a crossing takes the lap back to 0; with 19, past 90 percent, the crossings
		// reach lap 2; 39 points end the race, setting lap_complete, showing the results and
		// disabling crash handling.
		Cross(line);
		Assert.Equal(1, progress.return_current_lap());
		progress.points_covered = 18;
		Cross(line);
		Assert.Equal(0, progress.return_current_lap());
		Cross(line);
		progress.points_covered = 19;
		line.SendMessage("OnTriggerEnter", new GameObject("line") { tag = "race_over_obj" }.AddComponent<BoxCollider>());
		Cross(line);
		Assert.Equal(2, progress.return_current_lap());
		Assert.Equal("2", progress.current_lap_text.text);
		Assert.False(play_mode_canvas.instance.race_complete);
		progress.points_covered = 39;
		Cross(line);
		Assert.True(play_mode_canvas.instance.race_complete);
		Assert.Equal(player_movement.state.lap_complete, line.GetComponent<player_movement>().current_state);
		Assert.True(play_mode_canvas.instance.race_complete_mode.activeSelf);
		Assert.False(line.enabled);
	}

	[Fact]
	public void Pay_is_points_times_5_plus_the_place_bonus_and_the_high_score_keeps_the_best()
	{
		colission line = Finisher(1);
		// 40 points pay 200 before the bonus; places 0 to 4 add 1500, 1000, 750, 500 and 0, the
		// cash adds up over the five calls, and highScore keeps the largest single pay, 1700.
		line.GetComponent<distance_between_player_position_and_waypoints>().points_covered = 40;
		int[] bonus = { 1500, 1000, 750, 500, 0 };
		int cash = 0;
		for (int place = 0; place < 5; place++)
		{
			set_positions.instance.player_position = place;
			play_mode_canvas.instance.Level_complete_function(false, "race" + place);
			cash += 200 + bonus[place];
			Assert.Equal("" + (200 + bonus[place]), play_mode_canvas.instance.cash_got.text);
			Assert.Equal(cash, PlayerPrefs.GetInt("Cash"));
		}
		Assert.Equal(1700, PlayerPrefs.GetInt("highScore"));
	}

	[Fact]
	public void A_knock_out_race_eliminates_the_last_rider_and_the_next_race_has_one_fewer()
	{
		PlayerPrefs.SetInt("Cash", 0);
		// A knock-out race run to the end leaves a rival last; the next-race button replaces the
		// menu, at_ist stores the first rider's name and the last rider's bike slot is flagged, so
		// the next race has 10 active rivals without that slot.
		Assert.True(Level1.Race(true, 300, null));
		set_positions ranking = set_positions.instance;
		GameObject last = ranking.pos[ranking.pos.Length - 1];
		Assert.NotSame(Level1.player, last);
		Assert.True(Level1.canvas.next_race_for_knockout.activeSelf);
		Assert.False(Level1.canvas.menuNew.activeSelf);
		Assert.Equal(ranking.get_ist_biker_name(), PlayerPrefs.GetString("at_ist"));
		int slot = last.GetComponent<get_bike_num>().return_bike_num();
		Assert.True(knock_out_markers.get_flag_At(slot));

		Level1.canvas.Next_knock_out_race();
		Engine.Run(1.1f);
		Assert.Equal(10, ActiveRivals());
		Assert.False(Level1.rivals[slot].activeSelf);
		Assert.True(knock_out_markers.get_flag_At(slot));
	}

	static colission KnockOutFinish(params string[] field)
	{
		colission line = Finisher(1);
		// Race 0 and Knock_out 1 switch the finish to knock-out handling; the field is registered
		// in the order given, Player meaning the finishing bike itself.
		PlayerPrefs.SetInt("Race", 0);
		PlayerPrefs.SetInt("Knock_out", 1);
		set_positions ranking = set_positions.instance;
		ranking.initialize_arrays(field.Length);
		foreach (string name in field)
			ranking.set_positions_at_start_through_func(name == "Player" ? line.gameObject : Add<get_bike_num>(name).gameObject);
		// 25 points are past 90 percent of the 20 waypoints, so after the first crossing starts
		// the race the second completes the single lap.
		line.GetComponent<distance_between_player_position_and_waypoints>().points_covered = 25;
		Cross(line);
		Cross(line);
		return line;
	}

	[Fact]
	public void Knock_out_ends_for_a_last_player_and_with_two_left_the_player_wins()
	{
		// Player last of three: the knock-out ends with the menu instead of a next race and an
		// empty at_ist.
		KnockOutFinish("Aaric", "Barth", "Player");
		Assert.True(play_mode_canvas.instance.race_complete);
		Assert.False(play_mode_canvas.instance.next_race_for_knockout.activeSelf);
		Assert.True(play_mode_canvas.instance.menuNew.activeSelf);
		Assert.Equal("", PlayerPrefs.GetString("at_ist"));

		Engine.Reset();
		// Two left with the player first: the player wins, there is no next race and slot 0 is not
		// flagged.
		KnockOutFinish("Player", "Aaric");
		Assert.True(play_mode_canvas.instance.race_complete);
		Assert.False(play_mode_canvas.instance.next_race_for_knockout.activeSelf);
		Assert.False(knock_out_markers.get_flag_At(0));

		Engine.Reset();
		// Three with the player first: a next race, Aaric stored as at_ist and slot 0 flagged;
		// move_to_menu then clears that flag and puts the count back to 12.
		KnockOutFinish("Player", "Aaric", "Barth");
		Assert.True(play_mode_canvas.instance.next_race_for_knockout.activeSelf);
		Assert.Equal("Aaric", PlayerPrefs.GetString("at_ist"));
		Assert.True(knock_out_markers.get_flag_At(0));
		how_many_enemies.knock_out_opponents_now = 9;
		play_mode_canvas.instance.move_to_menu();
		Assert.False(knock_out_markers.get_flag_At(0));
		Assert.Equal(12, how_many_enemies.knock_out_opponents_now);
		Engine.Step();
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void Results_rows_show_the_player_the_riders_countries_and_the_knocked_out()
	{
		PlayerPrefs.SetString("playerNamee", "Ace");
		PlayerPrefs.SetString("countryNamee", "Spain");
		PlayerPrefs.SetInt("Knock_out", 1);
		// Two racers in pos and one eliminated bike: rows 0 and 1 show pos, and row 2, past the
		// end of pos, shows eliminated_bikes[2 - 2], Zach.
		set_positions ranking = Add<set_positions>();
		ranking.pos = new[] { new GameObject("Player") { tag = "Player" }, new GameObject("Aaric") };
		ranking.eleminated_bikes = new[] { new GameObject("Zach") };
		show_position_in_canvas[] rows = new show_position_in_canvas[3];
		for (int i = 0; i < 3; i++)
		{
			rows[i] = Add<show_position_in_canvas>("row" + i);
			foreach (string part in new[] { "Name", "Panel", "status", "Pos" }) Child(rows[i].gameObject, part);
			rows[i].which_pos_to_show = i;
			rows[i].position_obj = ranking.gameObject;
		}
		Engine.Step();
		string Row(int i, string part) { return rows[i].transform.Find(part).GetComponent<Text>().text; }
		// The player's row takes name and country from PlayerPrefs and has its Panel on; a rival
		// row shows its country with no Panel, and a knocked-out row shows the Knocked Out status
		// with Pos hidden.
		Assert.Equal("Ace", Row(0, "Name"));
		Assert.Equal("Spain", Row(0, "status"));
		Assert.True(rows[0].transform.Find("Panel").gameObject.activeSelf);
		Assert.Equal("Aaric", Row(1, "Name"));
		Assert.Equal("Germany", Row(1, "status"));
		Assert.False(rows[1].transform.Find("Panel").gameObject.activeSelf);
		Assert.Equal("Zach", Row(2, "Name"));
		Assert.Equal("Knocked Out", Row(2, "status"));
		Assert.False(rows[2].transform.Find("Pos").gameObject.activeSelf);

		// Switching each row off and on makes it fill in again, now in the Chinese texts and, with
		// Knock_out 0, with a different status for row 2.
		PlayerPrefs.SetString("Language", "Chinese");
		PlayerPrefs.SetInt("Knock_out", 0);
		foreach (show_position_in_canvas row in rows) { row.gameObject.SetActive(false); row.gameObject.SetActive(true); }
		Assert.Equal("阿隆", Row(1, "Name"));
		Assert.Equal("德国", Row(1, "status"));
		Assert.Equal("丹尼", Row(2, "Name"));
		Assert.Equal("不参加", Row(2, "status"));
	}
}
