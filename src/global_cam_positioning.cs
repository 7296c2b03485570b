/*
 * Moves a camera object through positions, with ranges[index] giving the trigger distance for the
 * current spot. When the player comes within range at a speed above 25, the camera is activated
 * and time runs at half speed. Leaving the range, or being in range at a lower speed, restores
 * normal time, advances index and hides the camera at the next spot.
 */
using UnityEngine;

public class global_cam_positioning : MonoBehaviour {

	public Vector3[] positions;
	/// <summary>
	/// Indexed with the same index as positions, so it needs at least as many entries.
	/// </summary>
	public int[] ranges;

	public Transform player_position,cam_position;

	int index;
	bool in_range;
	player_movement pm;

	// Use this for initialization
	void Start () {
		index = 0;
		in_range = false;
		cam_position.position = positions [index];
		pm = player_position.gameObject.GetComponent<player_movement> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (Vector3.Distance (cam_position.position, player_position.position) < ranges [index]) {
			if (pm.current_speed > 25) {
				if (!cam_position.gameObject.activeInHierarchy) {
					Time.timeScale = 0.5f;
					in_range = true;
					cam_position.gameObject.SetActive (true);
				}
			} else {

				Time.timeScale = 1f;
				in_range = false;

				index++;
				// Wraps around. For example, with three positions index 2 becomes 3 % 3 = 0.
				index %= positions.Length;
				cam_position.position = positions [index];
				cam_position.gameObject.SetActive (false);
			}
		} else {			
			if (in_range) {
				Time.timeScale = 1f;
				in_range = false;

				index++;
				index %= positions.Length;
				cam_position.position = positions [index];
				cam_position.gameObject.SetActive (false);
			}
		}
	}
}
