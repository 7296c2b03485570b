/*
 * Tracks a vehicle's progress along a loop of waypoints, the children of waypoint_parent, and
 * drives lap logic and on-screen hints from it. Each frame Update advances current when the
 * vehicle comes within threshold of that waypoint while facing its way. It steps back when the
 * vehicle faces away nearby, and otherwise falls back to invoked_func_to_calculate_distance, a
 * nearest-waypoint search. The resulting index picks which turn indicators show and forces braking
 * at named corner waypoints. Other scripts read progress through the getters via the static
 * instance and move the lap counters with race_start, lap_completed and moving_wrong_way.
 */
using UnityEngine;
using UnityEngine.UI;

public class distance_between_player_position_and_waypoints : MonoBehaviour {
	public GameObject waypoint_parent, wrong_way, cam_handler, race_over_obj;
	public GameObject left_turn_45, right_turn_45, left_turn_90, right_turn_90, left_turn_180, right_turn_180, current_waypoint, BreakLightVr;  
	public float maxLturnSpeed, maxSturnSpeed;
	public int threshold;
	public int current_lap, total_laps;
	public int points_covered ;
	bool right_direcion;
	public int current;
	public int total_waypoints ;
	public int points_to_cover;
	bool invoked_one_time;
	bool in_45dgree_turn_left = false;
	bool in_45dgree_turn_right = false;
	bool in_90dgree_turn_left = false;
	bool in_90dgree_turn_right = false;
	bool in_180dgree_turn_left = false;
	bool in_180dgree_turn_right = false;
	player_movement pm;
	int laps_completed;
	Color backLightColor;
	public Text current_lap_text;
	public bool show_turn_indigator;
	/// <summary>
	/// Set in Start, so it points at whichever instance ran Start last.
	/// </summary>
	public static distance_between_player_position_and_waypoints instance;

	void Start () {
		instance = this;
		current = 1;
		points_covered = 0 ;
		total_waypoints = waypoint_parent.transform.childCount;
		invoked_one_time = false;
		pm = gameObject.GetComponent<player_movement> ();
		// A lap counts once more than 90% of the waypoints are passed; the int cast truncates, so
		// 195 waypoints give 175.5 and then 175, and is_lap_completed then needs 176.
		points_to_cover = (int)((total_waypoints/100f)*90f);
		laps_completed = 0;
		current_lap = 0;
		// Laps is written by the menu's mode buttons; if it was never written, the race has 2
		// laps.
		total_laps = PlayerPrefs.GetInt ("Laps", 2);
	}

	void Update () {

		
		current_waypoint = waypoint_parent.transform.GetChild (current).gameObject;
		// Waypoints 69 to 92 get a wider capture radius of 150 instead of 35.
		if (current > 68 && current < 93) {
			threshold = 150;
		} else {
			threshold = 35;
		}

		//walking forward
		if (Vector3.Distance (transform.position, waypoint_parent.transform.GetChild (current).position) < threshold)
		{
			// The waypoint only counts if the vehicle heads within 89 degrees of its forward axis;
			// otherwise it is in reach but nothing advances, and only the pending resync is
			// cancelled.
			if (Vector3.Angle (transform.forward, waypoint_parent.transform.GetChild (current).forward) < 89) {
				if (Application.loadedLevelName == "Level_1") {
					if (current > 7) {
						// Progress is recorded before current advances and counts earlier laps in
						// full: 200 waypoints, lap 2 and current 50 give 250. Indices at or below
						// each level's minimum are skipped, and any other scene name never updates
						// it.
						points_covered = current + total_waypoints * (current_lap - 1);
					}
				} else if (Application.loadedLevelName == "Level_2") {
					if (current > 10) {
						points_covered = current + total_waypoints * (current_lap - 1);
					}
				} else if (Application.loadedLevelName == "Level_3") {
					if (current > 8) {
						points_covered = current + total_waypoints * (current_lap - 1);
					}
				} else if (Application.loadedLevelName == "Level_4") {
					if (current > 7) {
						points_covered = current + total_waypoints * (current_lap - 1);
					}
				}
				current ++;
				// Wraps past the last child to 0: with 200 waypoints, 199 becomes 200 and then 0.
				current %= total_waypoints;
				right_direcion = true;
			}
			// Reaching a waypoint cancels any scheduled resync and rearms the flag so a new one
			// can be queued.
			CancelInvoke ("invoked_func_to_calculate_distance");
			invoked_one_time = false;

		//walking backward
		} else if (Vector3.Angle (transform.forward, waypoint_parent.transform.GetChild (current).forward) > 90) {
			if (Vector3.Distance (transform.position, waypoint_parent.transform.GetChild (current).position) < threshold*2) {
				current --;
				// Wraps from the first child back to the last.
				if (current == -1) {
					current = total_waypoints-1;
				}
				// Kept from dropping below zero.
				if (points_covered > 0) {
					points_covered --;
				}
				right_direcion = false;
				CancelInvoke ("invoked_func_to_calculate_distance");
				invoked_one_time = false;
			} else {
				// Facing away and far off: resync to the nearest waypoint at once, on every frame
				// this holds.
				invoked_func_to_calculate_distance ();
			}			
		} else {
			wrong_way.SetActive (false);
			// Schedules one resync 1.5 s later; the flag stops Update from queuing another each
			// frame until a waypoint is reached.
			if (!invoked_one_time) {
				invoked_one_time = true;
			Invoke ("invoked_func_to_calculate_distance", 1.5f);
			}
		}


		// The wrong-way sign follows the last direction only while the player is alive; after
		// death it keeps its last state.
		if(!pm.is_player_dead()){
			if (right_direcion) {
				wrong_way.SetActive (false);
			} else{
				wrong_way.SetActive (true);
			}	
		}
		// Each indicator has a flag so SetActive runs only when current enters or leaves its
		// ranges; bounds are exclusive, so 11 < current < 22 covers 12 to 21.
		if (show_turn_indigator) {
			
			if (right_direcion) {
				
				if ((current > 11 && current < 22) || (current > 67 && current < 72)) {
					
					if (!in_45dgree_turn_right) {
						in_45dgree_turn_right = true;
						right_turn_45.SetActive (true);
					}
				} else {
					if (in_45dgree_turn_right) {
						in_45dgree_turn_right = false;
						right_turn_45.SetActive (false);
					}
				}
				if ((current > 32 && current < 35) || (current > 53 && current < 56)
					|| (current > 61 && current < 64) || (current > 160 && current < 163)) {
					if (!in_45dgree_turn_left) {
						in_45dgree_turn_left = true;
						left_turn_45.SetActive (true);
					}
				} else {
					if (in_45dgree_turn_left) {
						in_45dgree_turn_left = false;
						left_turn_45.SetActive (false);
					}
				}
				if ((current > 40 && current < 45) || (current > 46 && current < 52) 
					|| (current > 81 && current < 89) || (current > 157 && current < 160)) {
					if (!in_90dgree_turn_right) {
						in_90dgree_turn_right = true;
						right_turn_90.SetActive (true);
					}
				} else {
					if (in_90dgree_turn_right) {
						in_90dgree_turn_right = false;
						right_turn_90.SetActive (false);
					}
				}
				if ((current > 27 && current < 31) || (current > 74 && current < 77) || 
					(current > 134 && current < 138) || (current > 140 && current < 144) || (current > 167 && current < 178)) {
					if (!in_90dgree_turn_left) {
						in_90dgree_turn_left = true;
						left_turn_90.SetActive (true);
					}
				} else {
					if (in_90dgree_turn_left) {
						in_90dgree_turn_left = false;
						left_turn_90.SetActive (false);
					}
				}
				if ((current > 100 && current < 108) || (current > 146 && current < 154) || (current > 188 && current < 201)) {
					if (!in_180dgree_turn_right) {
						in_180dgree_turn_right = true;
						right_turn_180.SetActive (true);
					}
				} else {
					if (in_180dgree_turn_right) {
						in_180dgree_turn_right = false;
						right_turn_180.SetActive (false);
					}
				}
				if ((current > 112 && current < 117)) {
					if (!in_180dgree_turn_left) {
						in_180dgree_turn_left = true;
						left_turn_180.SetActive (true);
					}
				} else {
					if (in_180dgree_turn_left) {
						in_180dgree_turn_left = false;
						left_turn_180.SetActive (false);
					}
				}
			} else {
				// Going the wrong way hides every indicator and clears the flags, so each can
				// switch on again after the vehicle turns back.
				in_45dgree_turn_left = false;
				in_45dgree_turn_right = false;
				in_90dgree_turn_left = false;
				in_90dgree_turn_right = false;
				in_180dgree_turn_left = false;
				in_180dgree_turn_right = false;

				left_turn_45.SetActive (false);
				right_turn_45.SetActive (false);
				left_turn_90.SetActive (false);
				right_turn_90.SetActive (false);
				right_turn_180.SetActive (false);
				left_turn_180.SetActive (false);
			}
		}

		//----------- Level Green Corners -------------//

		if (current_waypoint.name == "l_l") {
		
			// Corner waypoints are found by name: l_l and l_r cap speed at maxLturnSpeed, and s_l
			// and s_r cap it at maxSturnSpeed. Above the cap, speed_up_exit then apply_break run
			// on every frame that waypoint stays current.
			if (player_movement.instance.current_speed > maxLturnSpeed)
			{
			player_movement.instance.speed_up_exit ();
			player_movement.instance.apply_break ();
			}
		}

		if (current_waypoint.name == "l_r") {

			if (player_movement.instance.current_speed > maxLturnSpeed)
			{
				player_movement.instance.speed_up_exit ();
				player_movement.instance.apply_break ();
			}
		}

		if (current_waypoint.name == "s_l") {

			if (player_movement.instance.current_speed > maxSturnSpeed)
			{
				player_movement.instance.speed_up_exit ();
				player_movement.instance.apply_break ();
			}
		}

		if (current_waypoint.name == "s_r") {

			if (player_movement.instance.current_speed > maxSturnSpeed)
			{
				player_movement.instance.speed_up_exit ();
				player_movement.instance.apply_break ();
			}
		}

	}

	void invoked_func_to_calculate_distance(){
        // The resync is skipped at speed 5 or below, so a stopped vehicle keeps its index.
        if(pm.current_speed > 5)
        {
        float smallest_distance = 1000 ;
		int smallest_distance_index = current;
		// Linear scan of every child. Only waypoints nearer than 1000 units qualify, so if none
		// is, current stays unchanged; it is overwritten on each closer hit and ends at the
		// nearest.
		for (int i = 0; i < total_waypoints; i++) {

				if (Vector3.Distance (transform.position, waypoint_parent.transform.GetChild (i).position) < smallest_distance) {
				smallest_distance = (Vector3.Distance (transform.position, waypoint_parent.transform.GetChild (i).position));
				smallest_distance_index = i;
			 	current = smallest_distance_index;
				}

			}

        }
    }

	public int get_waypoint(){
		return current;
	}

	public Vector3 get_position(){
		return (waypoint_parent.transform.GetChild (current).position);
	}

	public Vector3 get_rotation(){
		return (waypoint_parent.transform.GetChild (current).localEulerAngles);
	}

	public bool direction(){
		return right_direcion;
	}

	public int get_points_covered(){
		return points_covered;
	}

	public bool is_lap_completed(){
		// Strictly greater: with points_to_cover 180, points_covered must reach 181.
		if (points_covered > points_to_cover) {
			return true;
		} else {
			return false;
		}
	}

	/// <summary>
	/// Raises both counters and the lap label; moving_wrong_way lowers only current_lap, so the two
	/// counters can differ.
	/// </summary>
	public void lap_completed(){
		laps_completed++;
		current_lap ++;
		current_lap_text.text = ""+current_lap;
	}

	public bool either_covered_all_laps(){
		// Based on laps_completed, not current_lap, so moving_wrong_way doesn't affect it.
		if (laps_completed >= total_laps) {
			return true;
		} else {
			return false;
		}
	}

	public int return_current_lap(){
		return current_lap;
	}

	public void race_start(){
		current_lap ++;
	}

	public void moving_wrong_way(){
		current_lap --;
	}

}
