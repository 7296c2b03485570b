/*
 * Shakes the camera's local pitch up and down near 20 degrees while the player's vehicle is faster
 * than 3 and at_strones is set, and eases the pitch back to 20 once speed is 3 or less. Update
 * picks one of four handlers from the player_movement flags each frame. All four run the same
 * shake, and only the speed-up handler has no ease-back step.
 */
using UnityEngine;

public class child_cam_behavior : MonoBehaviour {

	/// <summary>
	/// Found on the root of this object's hierarchy in Start, so the camera must sit under the
	/// object that carries player_movement.
	/// </summary>
	player_movement pm;
	/// <summary>
	/// Gates the pitch shake; this class only reads it.
	/// </summary>
	[HideInInspector]
	public bool at_strones;

	/// <summary>
	/// val_x is the pitch step added each frame. decrease_x is its current size, redrawn from 0.2
	/// to 0.35 each time the pitch drops below 19.5.
	/// </summary>
	[HideInInspector]
	public float val_x,decrease_x;
	[HideInInspector]
	public float val_z,decrease_z;

	/// <summary>
	/// Running pitch that is written back to the transform. It starts at 20, so the first shake
	/// frame continues from the resting angle.
	/// </summary>
	float jerky_x,jerky_z;

	bool can_tilt;

	float accelerator_val;

	// Use this for initialization
	void Start () {
		pm = gameObject.transform.root.GetComponent<player_movement> ();
		jerky_x = 20f;
		decrease_x = decrease_z = 1f;
		can_tilt = false;
	}
	
	// Update is called once per frame
	void Update () {

		// The first flag that is set wins: skid braking overrides normal braking, which overrides
		// speeding up.
		if (pm.skid_break) {
			skid_break_function ();
		} else if (pm.normal_breaks) {
			break_function ();
		} else if (pm.speed_up) {
			speed_function ();
		} else
			no_input_function ();
	}

	void speed_function()
	{
		if (pm.current_speed > 3 && at_strones) {
			// Example: a pitch of 19.4 draws a step of 0.3 and climbs 19.7, 20.0, 20.3. Above 20
			// the step turns to -0.3 until the pitch falls under 19.5 again.
			if (transform.localEulerAngles.x > 20f)
				val_x = -decrease_x;
			else if (transform.localEulerAngles.x < 19.5f) {
				decrease_x = Random.Range (0.2f, 0.35f);
				val_x = decrease_x;
			}
			jerky_x = jerky_x + val_x;
			transform.localEulerAngles = new Vector3 (jerky_x, transform.localEulerAngles.y, transform.localEulerAngles.z);
		}
	}

	void no_input_function()
	{
		if (pm.current_speed > 3) {			
			if (at_strones) {
				if (transform.localEulerAngles.x > 20f)
					val_x = -decrease_x;
				else if (transform.localEulerAngles.x < 19.5f) {
					decrease_x = Random.Range (0.2f, 0.35f);
					val_x = decrease_x;
				}
				jerky_x = jerky_x + val_x;
				
				transform.localEulerAngles = new Vector3 (jerky_x, transform.localEulerAngles.y, transform.localEulerAngles.z);
			}
		} else {
			transform.localEulerAngles = new Vector3 (Mathf.LerpAngle (transform.localEulerAngles.x, 20, 1.5f * Time.deltaTime), transform.localEulerAngles.y, transform.localEulerAngles.z);
		}
	}

	void break_function()
	{
		if (pm.current_speed > 3) {			
			if (at_strones) {
				if (transform.localEulerAngles.x > 20f)
					val_x = -decrease_x;
				else if (transform.localEulerAngles.x < 19.5f) {
					decrease_x = Random.Range (0.2f, 0.35f);
					val_x = decrease_x;
				}
				jerky_x = jerky_x + val_x;
				
				transform.localEulerAngles = new Vector3 (jerky_x, transform.localEulerAngles.y, transform.localEulerAngles.z);
			}
		} else {
			transform.localEulerAngles = new Vector3 (Mathf.LerpAngle (transform.localEulerAngles.x, 20, 1.5f * Time.deltaTime), transform.localEulerAngles.y, transform.localEulerAngles.z);
		}
	}

	void skid_break_function()
	{
		if (pm.current_speed > 3) {			
			if (at_strones) {
				if (transform.localEulerAngles.x > 20f)
					val_x = -decrease_x;
				else if (transform.localEulerAngles.x < 19.5f) {
					decrease_x = Random.Range (0.2f, 0.35f);
					val_x = decrease_x;
				}
				jerky_x = jerky_x + val_x;
				
				transform.localEulerAngles = new Vector3 (jerky_x, transform.localEulerAngles.y, transform.localEulerAngles.z);
			}
		} else {
			transform.localEulerAngles = new Vector3 (Mathf.LerpAngle (transform.localEulerAngles.x, 20, 1.5f * Time.deltaTime), transform.localEulerAngles.y, transform.localEulerAngles.z);
		}
	}
}
