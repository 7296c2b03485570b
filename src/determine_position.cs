/*
 * Each bike, the player or an opponent, keeps its own race rank by watching the other bikes within
 * 100 units. When another bike falls behind this bike's forward direction, the rank number drops
 * by one and that bike is flagged as passed. When it gets more than 5 units ahead, the number
 * rises and the flag clears. The per-bike flags stop one overtake from being counted twice. The
 * starting rank arrives through set_position_at_start, and only the player writes its rank to the
 * canvas.
 */
using UnityEngine;
using UnityEngine.UI;

public class determine_position : MonoBehaviour {

	public GameObject[] bike;
	/// <summary>
	/// Indexed in parallel with bike, so it must be at least as long.
	/// </summary>
	public bool[]  i_am_fd_to_bike;
	/// <summary>
	/// This bike's own index in bike, skipped when comparing.
	/// </summary>
	public int this_gameobject_at;
	/// <summary>
	/// Rank number, where lower is better. It is 0 until set_position_at_start gives it a value.
	/// </summary>
	int pos;
	Vector3 forward,toOther;
	public GameObject gameobjest_with_position_determiner_script;
	how_many_enemies hme;
	distance_between_player_position_and_waypoints right_way_or_not;
	bool set_position_at_parent_object;
	GameObject player;
	public bool is_player;
	public Text Determine_player_position_in_canvas;
	/// <summary>
	/// When true, each overtake spawns a Cross_Status_report entry under live_update_prefeb_parent.
	/// </summary>
	public bool live_update_reqq;
	public GameObject live_update_prefeb, live_update_prefeb_parent;
	bool call_wrong_way_position_invertor_function_once;
	// Use this for initialization
	void Start () {
		if (!is_player) {
			// An opponent needs a how_many_enemies component on its parent.
			hme = gameObject.transform.parent.GetComponent<how_many_enemies> ();
		} else {
			hme = gameobjest_with_position_determiner_script.transform.GetComponent<how_many_enemies> ();
			right_way_or_not = gameObject.GetComponent<distance_between_player_position_and_waypoints> ();
		}
		set_position_at_parent_object = false;
		player = GameObject.FindWithTag ("Player");
		call_wrong_way_position_invertor_function_once = false;
	}
	
	// Update is called once per frame
	void Update () {
		for (int i = 0; i < bike.Length; i++) {
			// Inactive bikes and bikes more than 100 units away leave their flags untouched until
			// they come back in range.
			if (bike[i].activeInHierarchy && this_gameobject_at!=i && Vector3.Distance(transform.position,bike[i].transform.position)<=100f) {
				forward = transform.TransformDirection(Vector3.forward);
				toOther = bike[i].transform.position - transform.position;
				if (is_player) {
					if (right_way_or_not.direction ()) {
						call_wrong_way_position_invertor_function_once = false;
						// Forward has length 1, so the dot product is the signed distance along
						// the heading. For example, a bike 3 units directly behind gives -3 and
						// counts as passed.
						if (Vector3.Dot (forward, toOther) < 0) {
							if (i_am_fd_to_bike [i] == false) {
								pos--;
								i_am_fd_to_bike [i] = true;
								#region instatiate
								if (live_update_reqq) {
									GameObject live;
									live = Instantiate (live_update_prefeb);
									live.transform.SetParent(live_update_prefeb_parent.transform,false);
									if (this.gameObject.tag != "Player"&&bike [i].transform.tag != "Player") {
										// The report carries the distance from the player, and is
										// left empty when either bike is the player.
										int val = (int)Vector3.Distance (player.transform.position, this.gameObject.transform.position);
										live.GetComponent<Cross_Status_report> ().set_param (this.gameObject.name, bike [i].transform.name, val + "");
									}else{
										live.GetComponent<Cross_Status_report> ().set_param (this.gameObject.name, bike [i].transform.name, "");
									}

								}
								#endregion
							}
						} else {
							// Requires more than 5 units ahead rather than more than 0; the gap
							// from 0 to 5 keeps side-by-side bikes from flipping rank every frame.
							if (Vector3.Dot (forward, toOther) > 5) {
								if (i_am_fd_to_bike [i] == true) {
									pos++;
									i_am_fd_to_bike [i] = false;
								}
							}
						}
					} else {//if player moving wrong
						// While the player faces the wrong way, ranks can only be lost, and a
						// one-time correction runs until the player faces the right way again.
						if (Vector3.Dot (forward, toOther) > 5) {
							if (i_am_fd_to_bike [i] == true) {
								pos++;
								i_am_fd_to_bike [i] = false;
							}
						}
						if (!call_wrong_way_position_invertor_function_once) {
							call_wrong_way_position_invertor_function_once = true;
							call_once_after_wrongway();
						}
					}
				}else{
					if (Vector3.Dot (forward, toOther) < 0) {
						if (i_am_fd_to_bike [i] == false) {
							pos--;
							i_am_fd_to_bike [i] = true;
							#region instatiate
							if (live_update_reqq) {
								GameObject live;
								live = Instantiate (live_update_prefeb);
								live.transform.SetParent (live_update_prefeb_parent.transform, false);
								if (this.gameObject.tag != "Player" && bike [i].transform.tag != "Player") {
									int val = (int)Vector3.Distance (player.transform.position, this.gameObject.transform.position);
									live.GetComponent<Cross_Status_report> ().set_param (this.gameObject.name, bike [i].transform.name, val + "");
								} else {
									live.GetComponent<Cross_Status_report> ().set_param (this.gameObject.name, bike [i].transform.name, "");
								}
							}
							#endregion
						}
					} else {
						if (Vector3.Dot (forward, toOther) > 5) {
							if (i_am_fd_to_bike [i] == true) {
								pos++;
								i_am_fd_to_bike [i] = false;
							}
						}
					}
				}
			}
		}
		if (set_position_at_parent_object&&is_player) {
			Determine_player_position_in_canvas.text = pos + "";
		}
	}

	public void set_position_at_start(int position)
	{
		set_position_at_parent_object = true;
		pos = position;
	}

	/// <summary>
	/// Skipped when pos is 12. Any bike flagged as passed that now lies behind the reversed heading
	/// is unflagged, and the rank number rises by one for each.
	/// </summary>
	void call_once_after_wrongway()
	{
		if (pos != 12) {
			for (int i = 0; i < bike.Length; i++) {
				if (this_gameobject_at != i && i_am_fd_to_bike [i]) {
					forward = transform.TransformDirection (Vector3.forward);
					toOther = bike [i].transform.position - transform.position;
					if (Vector3.Dot (forward, toOther) < 0) {
						pos++;
						i_am_fd_to_bike [i] = false;
					}
				}
			}
		}
	}
}
