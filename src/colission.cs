/*
 * Runs the player bike's trigger and collision responses. Trigger zones tagged one to six start
 * camera animations, and the finish object counts laps and ends the race in knock-out or normal
 * race mode. Hits on walls, fences and opponents either slow the bike or crash it. Grinding along
 * a wall drains health. A crash swaps the rider for a ragdoll, then either respawns at a waypoint
 * position or shows the game-over panel. Start must run before any collision: it caches the two
 * colliders this code indexes, and crash handling stays off for the first 5 seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class colission : MonoBehaviour {

	/// <summary>
	/// Visible rider model; it is hidden during a ragdoll crash and shown again on respawn.
	/// </summary>
	public GameObject orig_player;
	/// <summary>
	/// Ragdoll used for crashes; its child "Bip01" is reset to its starting pose and pushed on
	/// every wall or fence death.
	/// </summary>
	public GameObject rackdoll_obj;
	public GameObject anim_obj;
	public GameObject position_calculator;
	public GameObject sound_obj;
	public GameObject[]ground_collider_objs;

	/// <summary>
	/// True from a crash until a respawn method clears it; it stops a second crash from starting
	/// while one is in progress.
	/// </summary>
	public bool death;
	/// <summary>
	/// Stays false for 5 seconds after Start. It gates only the crash and speed logic in
	/// OnCollisionEnter, not the fence and isColliding bookkeeping at its end.
	/// </summary>
	public bool can_collide;
	/// <summary>
	/// Filled in Start from this object's own colliders; indexes 0 and 1 are used throughout, so
	/// the object needs at least two.
	/// </summary>
	Collider[] colliders;
	Collider[] ground;
	/// <summary>
	/// Static flag, true while touching a "Collider" or "fence" object with player_movement.isbreak
	/// false; it is cleared on exit from such an object and on respawn.
	/// </summary>
	public static bool isColliding = false;

	/// <summary>
	/// Captured once in Start, so every ragdoll crash starts from the same local pose instead of
	/// wherever the last crash left the bones.
	/// </summary>
	Vector3 rackdoll_start_position;
	Vector3 rackdoll_start_rotation;

	public GameObject cam_handler;
	/// <summary>
	/// Debounce for the finish trigger. It is set on the first crossing and cleared 2 seconds later
	/// by can_collide_again, so one pass through the trigger counts once.
	/// </summary>
	bool trigger_event_called_once = false;

	/// <summary>
	/// Ranges from 1 (full) down to 0. OnCollisionStay drains 0.05 per second of wall contact, so
	/// going from full to empty takes about 20 seconds of grinding.
	/// </summary>
	float health = 1f;

	public Image health_bar;

	/// <summary>
	/// Last fence that was hit, kept so rendFalse can hide its renderer again.
	/// </summary>
	GameObject obj1;
	/// <summary>
	/// Static handle to this component, set in Start; if several instances start, the last one
	/// wins.
	/// </summary>
	public static colission colison;

	// Use this for initialization
	void Start () {
		// Static fields keep their values across scene loads, so the shared flag is reset here.
		isColliding = false;
		colison = this;

		colliders = gameObject.GetComponents<Collider> ();

		death = false;

		// Requires rackdoll_obj to have a child named "Bip01"; otherwise FindChild returns null
		// and Start throws.
		rackdoll_start_position = rackdoll_obj.transform.FindChild ("Bip01").transform.localPosition;
		rackdoll_start_rotation = rackdoll_obj.transform.FindChild ("Bip01").transform.localEulerAngles;
		// Keeps the object's own two colliders from hitting each other.
		Physics.IgnoreCollision (colliders [0], colliders [1]);
		trigger_event_called_once = false;
		health = 1f;
		can_collide = false;
		// Calls invoked by name after 5 seconds, which turns on crash handling.
		Invoke ("invoked", 5f);
	}
	void invoked()
	{
		can_collide = true;
	}
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Routes the camera animation tags first; then, independently, checks for the finish object.
	/// </summary>
	void OnTriggerEnter (Collider obj) {
		if (obj.transform.tag == "one") {
			camSwitchLevl1.instance.playAnimOne ();
		}
		else if (obj.transform.tag == "two") {
			camSwitchLevl1.instance.playAnimTwo ();
		}
		else if (obj.transform.tag == "three") {
			camSwitchLevl1.instance.playAnimThree ();
		}
		else if (obj.transform.tag == "four") {
			camSwitchLevl1.instance.playAnimFour ();
		}
		else if (obj.transform.tag == "five") {
			camSwitchLevl1.instance.playAnimFive ();
		}
		else if (obj.transform.tag == "six") {
			camSwitchLevl1.instance.playAnimSix ();
		}

		// The finish object is the lap line. Knock_out mode is checked before Race mode, so if
		// both prefs are 1 the knock-out branch runs.
		if (obj.transform.tag == "race_over_obj") {
			if (PlayerPrefs.GetInt ("Knock_out", 0) == 1) {
				// Ignores repeat trigger entries until can_collide_again runs 2 seconds later.
				if (!trigger_event_called_once) {
					trigger_event_called_once = true;
					Invoke ("can_collide_again", 2f);
					// Lap 0 means the race has not started, so the first crossing starts it. A
					// later crossing either completes a lap or, if the lap is not complete, is
					// reported as moving the wrong way.
					if (gameObject.GetComponent<distance_between_player_position_and_waypoints> ().return_current_lap () == 0) {
						gameObject.GetComponent<distance_between_player_position_and_waypoints> ().race_start ();
					} else if (gameObject.GetComponent<distance_between_player_position_and_waypoints> ().is_lap_completed ()) {
						gameObject.GetComponent<distance_between_player_position_and_waypoints> ().lap_completed ();
						if (gameObject.GetComponent<distance_between_player_position_and_waypoints> ().either_covered_all_laps ()) {
							gameObject.GetComponent<player_movement> ().race_complete ();


							// True when the player sits in the last slot of the sorted order; the
							// message then names that last bike.
							if (position_calculator.GetComponent<set_positions> ().either_player_eliminated_or_not ()) {
								string s = position_calculator.GetComponent<set_positions> ().get_eliminated_biker_name ();

								if (PlayerPrefs.GetString ("Language") == "Chinese") {
									s += " 你失败了";
								} else {
									s += " Got KnockOut";
								}
								print ("complete 1111111111");

								GameObject.FindWithTag ("canvas_handler").GetComponent<play_mode_canvas> ().Level_complete_function (true, s);
							} else if (position_calculator.GetComponent<set_positions> ().get_total_bikers_left () == 2) {
								string s;
								if (PlayerPrefs.GetString ("Language") == "Chinese") {
									s = "恭喜！ 你赢了";
								} else {
									s = "Congraligations !!! You Won";
								}
								GameObject.FindWithTag ("canvas_handler").GetComponent<play_mode_canvas> ().Level_complete_function (true, s);

							} else {
								string s = position_calculator.GetComponent<set_positions> ().get_eliminated_biker_name ();
								if (PlayerPrefs.GetString ("Language") == "Chinese") {
									s += " 你失败了";
								} else {
									s += " Got KnockOut";
								}
								print ("complete 2222222");


								GameObject.FindWithTag ("canvas_handler").GetComponent<play_mode_canvas> ().Level_complete_function (false, s);
								s = position_calculator.GetComponent<set_positions> ().get_ist_biker_name ();
								PlayerPrefs.SetString ("at_ist", s);
								PlayerPrefs.Save ();
								position_calculator.GetComponent<set_positions> ().set_eliminated_bike ();
							}

							// After the result panel is shown, position sorting, raycasting,
							// waypoint tracking and this component are switched off.
							position_calculator.GetComponent<set_positions> ().enabled = false;
							gameObject.GetComponent<regular_raycast> ().enabled = false;
							gameObject.GetComponent<distance_between_player_position_and_waypoints> ().enabled = false;
							gameObject.GetComponent<colission> ().enabled = false;

						}
					} else if (gameObject.GetComponent<distance_between_player_position_and_waypoints> ().return_current_lap () > 0) {
						gameObject.GetComponent<distance_between_player_position_and_waypoints> ().moving_wrong_way ();
					}
				}
			}
			else if (PlayerPrefs.GetInt ("Race", 0) == 1) {
				if (!trigger_event_called_once) {
					trigger_event_called_once = true;
					Invoke ("can_collide_again", 2f);
					if (gameObject.GetComponent<distance_between_player_position_and_waypoints> ().return_current_lap () == 0) {
						gameObject.GetComponent<distance_between_player_position_and_waypoints> ().race_start ();

					} else if (gameObject.GetComponent<distance_between_player_position_and_waypoints> ().is_lap_completed ()) {
						gameObject.GetComponent<distance_between_player_position_and_waypoints> ().lap_completed ();
						if (gameObject.GetComponent<distance_between_player_position_and_waypoints> ().either_covered_all_laps ()) {
							position_calculator.GetComponent<set_positions> ().enabled = false;
							gameObject.GetComponent<player_movement> ().race_complete ();
							gameObject.GetComponent<regular_raycast> ().enabled = false;
							gameObject.GetComponent<distance_between_player_position_and_waypoints> ().enabled = false;
							gameObject.GetComponent<colission> ().enabled = false;

							// The rank from the most recent once-per-second run of
							// set_positions_func.
							int pos = position_calculator.GetComponent<set_positions> ().get_player_position ();
							print ("complete 33333333");

							GameObject.FindWithTag ("canvas_handler").GetComponent<play_mode_canvas> ().Level_complete_function (true, "" + pos);
						}
					} else if (gameObject.GetComponent<distance_between_player_position_and_waypoints> ().return_current_lap () > 0) {
						gameObject.GetComponent<distance_between_player_position_and_waypoints> ().moving_wrong_way ();
					}
				}
			}
		}
	}
	/// <summary>
	/// Reopens the finish trigger after the 2-second debounce.
	/// </summary>
	void can_collide_again()
	{
		trigger_event_called_once = false;
	}

	/// <summary>
	/// Surfaces tagged "road", "stones " (with its trailing space, as written) and "grass" never
	/// trigger crash or speed logic.
	/// </summary>
	void OnCollisionEnter (Collision obj) {
		if (can_collide)
		{
			if (obj.transform.tag != "road" && obj.transform.tag != "stones " && obj.transform.tag != "grass") {
				// For walls and fences, player_movement decides between a full crash and a speed
				// loss; the crash path here always allows a respawn.
				if (obj.transform.tag == "Collider" || obj.transform.tag == "fence") {
					if (transform.GetComponent<player_movement> ().either_death_or_decrease_speed ()) {
						if (!death) {
							death_with_colission_or_zero_health (true);
						}
					}
					else {
						transform.GetComponent<player_movement> ().collision_decrease_speed ();
					}
				}
					else if (obj.transform.parent != null && obj.transform.parent.tag == "Opponents") {
					if (transform.GetComponent<player_movement> ().current_speed > 50) {
						if (!death) {
							if (gameObject.GetComponent<player_movement> ().current_speed > obj.transform.GetComponent<Show_turning_heavy> ().speed_now ()) {

								colliders [0].enabled = false;
								GetComponent<Rigidbody> ().isKinematic = true;
								cam_handler.GetComponent<camera_switch> ().colission (false);
								anim_obj.GetComponent<Animation> ().Play ("death");
								death = true;

								transform.GetComponent<player_movement> ().death_happned ();

								obj.transform.GetComponent<Show_turning_heavy> ().set_speed_as_hit_by_other_biker (15);

								Invoke ("alive_again", 3f);
								obj.gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll;
								obj.gameObject.GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 0);
								tempObj = obj.gameObject;
								Invoke ("unfreezeY", 0.25f);

							} else {
								obj.transform.FindChild ("heavy").GetComponent<Animation> ().Play ("death");
								obj.gameObject.GetComponent<Show_turning_heavy> ().death = true;
								obj.gameObject.GetComponent<Show_turning_heavy> ().play_anim_normal = true;

								transform.GetComponent<player_movement> ().set_speed_as_being_hit_by_opponent (20);
							}
						}
					}
					else {
						if (gameObject.GetComponent<player_movement> ().current_speed > obj.transform.GetComponent<Show_turning_heavy> ().speed_now ()) {
							
							transform.GetComponent<player_movement> ().set_speed_as_being_hit_by_opponent (-15);
							obj.transform.GetComponent<Show_turning_heavy> ().set_speed_as_hit_by_other_biker (25);

							obj.gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll;
							obj.gameObject.GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 0);

							tempObj=obj.gameObject;
							Invoke ("unfreezeY", 0.25f);

						} else {
							transform.GetComponent<player_movement> ().set_speed_as_being_hit_by_opponent (25);
							obj.transform.GetComponent<Show_turning_heavy> ().set_speed_as_hit_by_other_biker (-25);

							obj.gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll;
							obj.gameObject.GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 0);
							tempObj=obj.gameObject;
							Invoke ("unfreezeY", 0.25f);
						}
					}
				}
			}
		}

		// Shows the fence on impact. This runs even while can_collide is false.
		if (obj.collider.tag == "fence") {
			obj1 = obj.collider.gameObject;
			obj.collider.GetComponent<Renderer> ().enabled = true;
		}
		if (obj.transform.tag == "Collider" || obj.transform.tag == "fence") {
			if (!player_movement.isbreak) {
				isColliding = true;
			}
		}
	}

	/// <summary>
	/// Holds one body only; a second hit within 0.25 seconds replaces it before the first unfreezeY
	/// call runs.
	/// </summary>
	GameObject tempObj;
	void unfreezeY()
	{
		// Bitwise NOT sets every constraint flag except FreezePositionY: X and Z position and all
		// rotations stay frozen, and only vertical movement is released.
		tempObj.GetComponent<Rigidbody> ().constraints = ~RigidbodyConstraints.FreezePositionY;
	}

	/// <summary>
	/// Public crash without a ragdoll. Only collider 0 is disabled and the body is made kinematic,
	/// then alive_again respawns the player after 3 seconds without restoring health.
	/// </summary>
	public void playerDeathFtn()
	{
		colliders [0].enabled = false;
		GetComponent<Rigidbody> ().isKinematic = true;
		cam_handler.GetComponent<camera_switch> ().colission (false);
		anim_obj.GetComponent<Animation> ().Play ("death");
		death = true;

		transform.GetComponent<player_movement> ().death_happned ();
		Invoke ("alive_again", 3f);
	}
	void rendFalse()
	{
		obj1.GetComponent<Renderer> ().enabled = false;
	}
	/// <summary>
	/// Runs on each physics step while contact lasts. Health drains only while player_movement says
	/// speed should drop further; otherwise the grinding sound and guard state are stopped.
	/// </summary>
	void OnCollisionStay (Collision obj) {
		if (obj.transform.tag == "Collider" || obj.transform.tag == "fence") {
			if (health >= 0f) {
				if (transform.GetComponent<player_movement> ().decrease_morespeed_or_not ()) {
					sound_obj.GetComponent<sounds> ().play_colission_sound ();
					health -= 0.05f * Time.deltaTime;
					health_bar.fillAmount = health;
					// Health reaching zero uses the no-respawn crash, which opens the game-over
					// panel 2 seconds later.
					if (health <= 0f) {
						death_with_colission_or_zero_health (false);
					}
					transform.GetComponent<player_movement> ().colliding_with_safety_guard ();
				} else {
					sound_obj.GetComponent<sounds> ().stop_colission_sound ();
					transform.GetComponent<player_movement> ().no_more_colliding_with_safety_guard ();
				}
			} else {
				sound_obj.GetComponent<sounds> ().stop_colission_sound ();
			}
		}
		if (obj.transform.tag == "Collider" || obj.transform.tag == "fence") {
			if (!player_movement.isbreak) {
				isColliding = true;
			}

		}
	}
	/// <summary>
	/// Runs on leaving any collider, road included, so the grinding sound and guard state reset on
	/// every exit.
	/// </summary>
	void OnCollisionExit (Collision obj) {
		transform.GetComponent<player_movement> ().no_more_colliding_with_safety_guard ();
		sound_obj.GetComponent<sounds> ().stop_colission_sound ();
		if (obj.transform.tag == "Collider" || obj.transform.tag == "fence") {
			isColliding = false;
		}
	}

	/// <summary>
	/// Crash through the ragdoll. Both colliders are disabled, the rider is swapped for the reset
	/// ragdoll, time is slowed to 0.75 and the body is made kinematic. The ragdoll is pushed with
	/// force (0, speed×120, speed×180); at speed 40 that is (0, 4800, 7200). If can_alive is true,
	/// the player respawns after 4 seconds; if false, the death panel appears after 2 seconds.
	/// </summary>
	void death_with_colission_or_zero_health(bool can_alive)
	{
		health_bar.fillAmount = 0;
		colliders [0].enabled = false;
		colliders [1].enabled = false;
		cam_handler.GetComponent<camera_switch> ().colission (true);
		cam_handler.GetComponent<camera_switch>().uicamera.SetActive(true);
		death = true;
		anim_obj.GetComponent<Animation> ().Play ("death");
		rackdoll_obj.transform.FindChild ("Bip01").transform.localPosition = rackdoll_start_position;
		rackdoll_obj.transform.FindChild ("Bip01").transform.localEulerAngles = rackdoll_start_rotation;
		orig_player.SetActive (false);
		rackdoll_obj.SetActive (true);
		Time.timeScale = 0.75f;
		GetComponent<Rigidbody> ().isKinematic = true;
		float s=gameObject.GetComponent<player_movement> ().current_speed;
		rackdoll_obj.transform.FindChild ("Bip01").GetComponent<Rigidbody> ().AddForce (0, s*120, s*180);
		transform.GetComponent<player_movement> ().death_happned ();
		if (can_alive) {
			Invoke ("alive_again_from_new_position", 4f);
		} else {
			Invoke ("show_death_panel", 2f);
		}
	}

	void show_death_panel()
	{
		GameObject.FindWithTag ("canvas_handler").GetComponent<play_mode_canvas>().Game_over_function ();
	}
	/// <summary>
	/// Respawns at the waypoint position and rotation from
	/// distance_between_player_position_and_waypoints. Health is not reset here, unlike in
	/// alive_again_from_new_position.
	/// </summary>
	void alive_again()
	{
		death = false;
		transform.position = gameObject.GetComponent<distance_between_player_position_and_waypoints> ().get_position ();
		transform.eulerAngles= gameObject.GetComponent<distance_between_player_position_and_waypoints> ().get_rotation ();
		cam_handler.GetComponent<camera_switch> ().alive_again ();
		orig_player.SetActive (true);
		rackdoll_obj.SetActive (false);
		isColliding = false;
		// Calls player_movement.Start directly to reset its movement state.
		transform.GetComponent<player_movement> ().Start ();
		// A zero delay runs Collider_enable on a later frame instead of inside this call.
		Invoke ("Collider_enable", 0);
	}
		
	/// <summary>
	/// Same respawn as alive_again, but first refills health and the health bar to 1.
	/// </summary>
	void alive_again_from_new_position()
	{
		health = 1f;
		health_bar.fillAmount = health;
		death = false;
		transform.position = gameObject.GetComponent<distance_between_player_position_and_waypoints> ().get_position ();
		transform.eulerAngles= gameObject.GetComponent<distance_between_player_position_and_waypoints> ().get_rotation ();
		cam_handler.GetComponent<camera_switch> ().alive_again ();
		orig_player.SetActive (true);
		rackdoll_obj.SetActive (false);
		isColliding = false;
		transform.GetComponent<player_movement> ().Start ();
		Invoke ("Collider_enable", 0);
	}

	/// <summary>
	/// Re-enables both colliders, even when only collider 0 was turned off, as in playerDeathFtn.
	/// </summary>
	void Collider_enable()
	{
		
		colliders [0].enabled = true;
		colliders [1].enabled = true;
	}
}
