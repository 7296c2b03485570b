/*
 * Ranks all bikes once per second by their covered-waypoint score. It updates the player's
 * position text and shows a popup for 5 seconds whenever that rank changes. Setup must call
 * initialize_arrays first, then register each bike through set_positions_at_start_through_func.
 * The pos array, sorted best first, answers the knock-out queries for the last bike, the leader
 * and the bike count.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;
using UnityEngine.UI;
public class set_positions : MonoBehaviour {

	//positions determined by counting how much distance each covered,
	//if dostance is more , rank is higher
	public Transform center;
	public Transform start;//start point
	public GameObject[] all_bikes;
	public GameObject[] eleminated_bikes;
	public Text player_pos;
	public GameObject pos_popup;

	/// <summary>
	/// Scratch map of bike to score, rebuilt and cleared on every sorting run.
	/// </summary>
	private  Dictionary<GameObject, float> dic;
	public GameObject[] pos;
	float angle;
	float factor;
	public bool check;
	public bool pos_popup_enable ;
	public static set_positions instance;
	public int index;
	public int player_position;
	public int index_for_eleminated_bikes;
	public int prev_pos;
	public int Curr_pos;
	Vector3 start_direction;
	Vector3 other_direction;

	// Use this for initialization
	void Start () {
		instance = this;
		start_direction = start.position - center.position;
		index = 0;
		index_for_eleminated_bikes = 0;
		dic = new Dictionary<GameObject, float> ();
		pos_popup_enable = true;
		pos_popup.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
			
	}

	public void set_positions_func()
	{
		// Reschedules itself first, so one call starts a repeating cycle every second.
		Invoke ("set_positions_func", 1);
		for (int i = 0; i < all_bikes.Length; i++) {
			float a;
			if (all_bikes [i].transform.tag == "Player") {
				a = all_bikes [i].GetComponent<distance_between_player_position_and_waypoints> ().get_points_covered ();
			} else {
				a = all_bikes [i].GetComponent<get_covered_waypoints> ().get_covered_points ();
			}
			// Add throws on a duplicate bike, so all_bikes must not list the same object twice.
			dic.Add (all_bikes[i], a);


		}

		// Highest score first, and ties keep array order. Example: player 12, A 15, B 9 gives A,
		// player, B, so the player is shown as 2.
		var items = from pair in dic
			  orderby pair.Value descending
					  select pair;
		int j = 0;
		foreach (KeyValuePair<GameObject, float> pair in items)
		{
			pos [j] = pair.Key;
			if (pair.Key.transform.tag == "Player") {
				player_pos.text = "" + (j + 1);
				Curr_pos = j + 1;
				pos_popup.GetComponent<Text> ().text = "" + Curr_pos;
				if (prev_pos != Curr_pos) {
					// Turning the popup off and on again re-shows it. Cancelling the old hide
					// timer gives the new rank a full 5 seconds.
					if (pos_popup.activeSelf) {
						pos_popup.SetActive (false);
					}
					pos_popup.SetActive (true);
					prev_pos = Curr_pos;
					CancelInvoke ("disablepopup");
					Invoke ("disablepopup",5);
				}
				player_position = (j + 1);
			}
			j++;
		}
		dic.Clear ();
	

	}

	public void disablepopup()
	{
		pos_popup.SetActive (false);
	}

	public void enablePOPup()
	{
		pos_popup_enable = true;	
	}

	public void set_positions_at_start_through_func(GameObject obj)
	{
		// Fills both arrays in call order; each bike registered goes into the next slot.
		pos [index] = obj;
		all_bikes [index] = obj;
		index++;
	}

	public void set_positions_of_eleminated_bikes_at_start_through_func(GameObject obj)
	{
		eleminated_bikes[index_for_eleminated_bikes]=obj;
		index_for_eleminated_bikes++;
	}
	public void initialize_arrays(int size)
	{
		pos = new GameObject[size];
		all_bikes = new GameObject[size];
	}

	public void initialize_eleminated_bike_array(int size)
	{
		eleminated_bikes = new GameObject[size];
	}

	public bool either_player_eliminated_or_not()
	{
		// The last slot holds the lowest score.
		if (pos [pos.Length - 1].transform.tag == "Player") {
			return true;
		}
		return false;
	}

	public string get_eliminated_biker_name()
	{
		return pos [pos.Length - 1].transform.name;
	}

	public string get_ist_biker_name()
	{
		// Returns the leader, or the runner-up when the player leads.
		if (pos [0].transform.tag == "Player") {
			return pos [1].transform.name;
		}
		return pos [0].transform.name;
	}

	public void set_eliminated_bike()
	{
		// The last-ranked bike must carry get_bike_num.
		int num=pos [pos.Length - 1].GetComponent<get_bike_num> ().return_bike_num();
		knock_out_markers.set_eliminated_bike (num);
	}

	public int get_total_bikers_left(){
		// Counts array slots, not bikes still racing.
		return pos.Length;
	}
	public int get_player_position(){
		return player_position;
	}
}
