/*
 * Sets up the player's bike from the saved choice. The index stored under "Play_with_bike"
 * (default 0) picks the bike, biker and ragdoll textures and a preset of speed, acceleration and
 * turn values. These stats, with the inspector-set grass, stone and brake values, are then pushed
 * onto the parent's player_movement and distance_between_player_position_and_waypoints components.
 * It does this in Awake, so the values are in place before those components run Start.
 */
using UnityEngine;

public class bike_attributes : MonoBehaviour {
	public int health;
	public int max_speed;
	public int speed_at_grass;
	/// <summary>
	/// Never assigned in this class, so the inspector value is passed through as
	/// max_speed_at_stones.
	/// </summary>
	public int speed_at_strones;
	public int acceleration;
	public int turn_angle;
	public int normal_break_power;
	public int skid_break_power;
	/// <summary>
	/// Derived in Awake as max_speed / 3 using integer division, and sharpTurnSpeed as max_speed /
	/// 4.
	/// </summary>
	public int lightTurnSpeed;
	public int sharpTurnSpeed;
	public GameObject bike_obj;
	public GameObject biker_obj;
	public GameObject ragDoll;
	public Texture[] bike;
	public Texture[] biker;

	// Use this for initialization
	public void Awake () {
		// The same index reads both texture arrays, so bike and biker each need more than i
		// entries.
		int i = PlayerPrefs.GetInt ("Play_with_bike", 0);
		bike_obj.GetComponent<Renderer> ().material.mainTexture = bike [i];
		biker_obj.GetComponent<Renderer> ().material.mainTexture = biker [i];
		ragDoll.GetComponent<Renderer> ().material.mainTexture = biker [i];

		// An index outside 0–4 matches no branch, so the stat fields keep their inspector values.
		// For example, i = 2 gives max_speed 110, lightTurnSpeed 110 / 3 = 36 and sharpTurnSpeed
		// 110 / 4 = 27.
		if (i == 0) {
			max_speed = 70;
			acceleration = 7;
			turn_angle = 75;
			lightTurnSpeed = max_speed / 3;
			sharpTurnSpeed = max_speed / 4;
		}
		else if (i == 1) {
			max_speed = 85;
			acceleration = 9;
			turn_angle = 75;
			lightTurnSpeed = max_speed / 3;
			sharpTurnSpeed = max_speed / 4;
		}
		else if (i == 2) {
			max_speed = 110;
			acceleration = 10;
			turn_angle = 90;
			lightTurnSpeed = max_speed / 3;
			sharpTurnSpeed = max_speed / 4;
		}
		else if (i == 3) {
			max_speed = 125;
			acceleration = 12;
			turn_angle = 100;
			lightTurnSpeed = max_speed / 3;
			sharpTurnSpeed = max_speed / 4;
		}
		else if (i == 4) {
			max_speed = 150;
			acceleration = 14;
			turn_angle = 110;
			lightTurnSpeed = max_speed / 3;
			sharpTurnSpeed = max_speed / 4;
		}

		// The parent object must carry both player_movement and
		// distance_between_player_position_and_waypoints.
		transform.parent.GetComponent<player_movement> ().max_speed = max_speed;
		transform.parent.GetComponent<player_movement> ().max_turn_angle = turn_angle;
		transform.parent.GetComponent<player_movement> ().max_speed_at_grass = speed_at_grass;
		transform.parent.GetComponent<player_movement> ().max_speed_at_stones = speed_at_strones;
		transform.parent.GetComponent<player_movement> ().max_acceleration = acceleration;
		transform.parent.GetComponent<player_movement> ().break_power = normal_break_power;
		transform.parent.GetComponent<player_movement> ().skid_break_intensity = skid_break_power;
		transform.parent.GetComponent<distance_between_player_position_and_waypoints> ().maxLturnSpeed = lightTurnSpeed;
		transform.parent.GetComponent<distance_between_player_position_and_waypoints> ().maxSturnSpeed = sharpTurnSpeed;
	}

	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
	
	}
}
