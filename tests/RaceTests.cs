using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RaceTests : EngineTest
{
	[Fact]
	public void Countdown_beeps_3_2_1_at_falling_pitch()
	{
		PlayerPrefs.SetFloat("Sound", 0.1f);
		sounds beeps = Add<sounds>();
		decrease_fill_amount_in_321 ring = Add<decrease_fill_amount_in_321>();
		ring.GetComponent<Image>().fillAmount = 0;
		ring.sound_obj = beeps.gameObject;
		ring.ist_invoke = 1;
		AudioSource audio = beeps.GetComponent<AudioSource>();

		Engine.Run(1.1f);
		Assert.Equal(1.20f, audio.pitch);
		Engine.Run(1f);
		Assert.Equal(1.19f, audio.pitch);
		Engine.Run(1.1f);
		Assert.Equal(0.80f, audio.pitch);
		Assert.Equal(3, audio.oneShots.Count);
		Assert.All(audio.oneShots, s => Assert.Equal(0.1f, s.Value));
	}

	colission Player()
	{
		colission hit = Add<colission>("Player");
		Add<player_movement>(hit.gameObject);
		hit.sound_obj = Add<sounds>().gameObject;
		Child(hit.rackdoll_obj, "Bip01");
		hit.gameObject.AddComponent<BoxCollider>();
		hit.gameObject.AddComponent<BoxCollider>();
		return hit;
	}

	[Fact]
	public void Scraping_a_fence_plays_the_scrape_until_the_bike_leaves_it()
	{
		colission hit = Player();
		Engine.Step();
		hit.GetComponent<player_movement>().current_speed = 30;
		GameObject fence = new GameObject("fence") { tag = "fence" };
		Collision contact = new Collision(fence.AddComponent<BoxCollider>());
		AudioSource scrape = hit.sound_obj.GetComponent<AudioSource>();

		hit.SendMessage("OnCollisionStay", contact);
		Assert.True(scrape.isPlaying);
		Assert.True(hit.health_bar.fillAmount < 1);
		hit.SendMessage("OnCollisionExit", contact);
		Assert.False(scrape.isPlaying);
	}

	[Fact]
	public void Level_1_zones_play_their_camera_shots()
	{
		colission hit = Player();
		camSwitchLevl1 shots = Add<camSwitchLevl1>();
		Engine.Step();
		GameObject zone = new GameObject("zone") { tag = "three" };
		hit.SendMessage("OnTriggerEnter", zone.AddComponent<BoxCollider>());
		Assert.True(shots.cam.GetComponent<Animation>().IsPlaying("shot3"));
		Assert.False(shots.cam.GetComponent<Animation>().IsPlaying("shot1"));
	}

	[Fact]
	public void Brake_sign_blinks_once_its_fade_is_over()
	{
		GameObject brake = (GameObject)Engine.Placeholder(typeof(GameObject), "brake");
		Add<fadout>(brake).change = 1;
		Blinking blink = Add<Blinking>(brake);
		blink.enabled = false;
		Engine.Run(0.5f);
		Assert.False(blink.enabled);
		Engine.Run(0.6f);
		Assert.True(blink.enabled);
		float before = brake.GetComponent<Image>().color.a;
		Engine.Run(0.5f);
		Assert.NotEqual(before, brake.GetComponent<Image>().color.a);
	}

	/// <summary>The player's bike 0 as the race joins it, heading for waypoint 1 of a far-away track.</summary>
	static player_movement Bike0(string nextWaypoint)
	{
		player_movement ride = Add<player_movement>("Player");
		distance_between_player_position_and_waypoints progress = Add<distance_between_player_position_and_waypoints>(ride.gameObject);
		Add<bike_attributes>(Child(ride.gameObject, "Bike"));
		progress.waypoint_parent = new GameObject("waypoints");
		for (int i = 0; i < 3; i++) Child(progress.waypoint_parent, i == 1 ? nextWaypoint : "wp").transform.position = new Vector3(0, 0, 500 + i);
		return ride;
	}

	[Theory]
	[InlineData("s_l", true)]
	[InlineData("s_r", true)]
	[InlineData("l_l", false)]
	public void Corners_brake_above_their_bikes_turn_speed(string corner, bool brakes)
	{
		player_movement ride = Bike0(corner);
		ride.current_speed = 20;
		Engine.Step();
		Assert.Equal(23, ride.GetComponent<distance_between_player_position_and_waypoints>().maxLturnSpeed);
		Assert.Equal(17, ride.GetComponent<distance_between_player_position_and_waypoints>().maxSturnSpeed);
		Assert.Equal(brakes, ride.normal_breaks);
	}
}
