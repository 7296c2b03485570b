/*
 * Drives a camera parented under a player object, reading that parent's player_movement every
 * frame. When can_tilt is set, roll follows the device accelerometer; otherwise, and alongside it,
 * one of four pitch functions is chosen from the player's skid, brake and speed-up flags, and the
 * local position eases backward as speed grows. While at_strones is set and speed exceeds 3, pitch
 * (and roll when tilting is off) is driven by small random steps for a jerky view. After race_over
 * is set, the camera instead eases toward x_rot, y_rot, z_rot and a fixed offset.
 */
using UnityEngine;

public class Tilt_and_movement_of_cam : MonoBehaviour {
	public bool can_tilt;
	float accelerator_val;
	float distance;
	float distance_now,y_lerp_pos,x_lerp_pos;
	public float x_pos;
	public float y_pos;
	public float z_mean_pos;
	/// <summary>
	/// y_rot is also the yaw every pitch function eases toward during the race.
	/// </summary>
	public float x_rot,y_rot,z_rot;//target rotation.
	private player_movement pm;
	[HideInInspector] 
	public bool at_strones;
	public bool race_over;//check if the race is finished or not.
	[HideInInspector]
	public float val_x;// is the value to be incremented or decreased.
	[HideInInspector]
	public float decrease_x;//is the random value to decrease the character rotation for single jerk.
	
	
	[HideInInspector]
	public float val_z;
	[HideInInspector]
	public float decrease_z;
	
	
	
	
	/// <summary>
	/// Accumulated angles written straight into pitch and roll rather than lerped; jerky_x starts
	/// at 20 to sit in the 19.5–20 band.
	/// </summary>
	float jerky_x,jerky_z;// for jerky_view.

	public AudioClip clickStart;
	public AudioClip click;
	
	private AudioSource audio;

	/// <summary>
	/// Assigned in Start, so with several instances it holds whichever started last.
	/// </summary>
	public static Tilt_and_movement_of_cam instance;
	// Use this for initialization
	void Start () {
		distance = -0.95f;
	
	
		// The parent must carry player_movement; Update dereferences pm on every frame before
		// race_over is set.
		pm = transform.parent.GetComponent<player_movement> ();
	
	
	
		z_mean_pos = -2f;
		y_pos = 1.75f;
		x_pos = 0f;
		jerky_x = 20f;
	
		decrease_x = decrease_z = 1f;
	
	
		race_over = false;

		audio = GetComponent<AudioSource>();
		instance = this;

	}
	
	// Update is called once per frame

	void Update () {
		//tilting camera with phone.
		if (can_tilt) {

			accelerator_val = Input.acceleration.x;
			// Dead zone of ±0.01 so a flat phone leaves roll untouched.
			if (accelerator_val < -0.01f || accelerator_val > 0.01f) {
				// Target roll is the acceleration scaled by -70, e.g. 0.5 gives -35 degrees;
				// LerpAngle handles the wrap at 0/360.
				accelerator_val = Mathf.LerpAngle (transform.localEulerAngles.z, -accelerator_val * 70f, 3f * Time.deltaTime);
				transform.localEulerAngles = new Vector3 (transform.localEulerAngles.x, transform.localEulerAngles.y, accelerator_val);
			}

		}
		// Priority order: skid brake, then normal brake, then speed-up, then no input; only one
		// runs per frame.
		if (!race_over) {
			if (pm.skid_break) {
				skid_break_function ();
			} else if (pm.normal_breaks) {
				break_function ();
			} else if (pm.speed_up) {
					speed_function ();
			} else {
				no_input_function ();
			}
		// Speed 0 to max_speed/3 maps linearly onto z_mean_pos+1.5 down to z_mean_pos-1.5; with
		// z_mean_pos -2 and max_speed 30, speed 0 gives -0.5, 5 gives -2, 10 or more gives -3.5.
		distance = MapInterval (pm.current_speed, 0, pm.max_speed / 3f, z_mean_pos + 1.5f, z_mean_pos - 1.5f);
		// A factor of 0.5*deltaTime moves a small fraction of the remaining gap each frame, so
		// distance changes trail behind speed changes.
		distance_now = Mathf.Lerp (transform.localPosition.z, distance, 0.5f * Time.deltaTime);
		y_lerp_pos = Mathf.Lerp (transform.localPosition.y, y_pos, 0.5f * Time.deltaTime);
		x_lerp_pos = Mathf.Lerp (transform.localPosition.x, x_pos, 0.5f * Time.deltaTime);
		transform.localPosition = new Vector3 (x_lerp_pos, y_lerp_pos, distance_now);
		} else {
			transform.localEulerAngles = new Vector3 (Mathf.LerpAngle (transform.localEulerAngles.x, x_rot, 1f * Time.deltaTime)
			                                         , Mathf.LerpAngle (transform.localEulerAngles.y, y_rot, 1f * Time.deltaTime)
			                                         , Mathf.LerpAngle (transform.localEulerAngles.z, z_rot, 1f * Time.deltaTime));
			// After the race the camera settles at the same depth it uses when standing still.
			distance_now = Mathf.Lerp (transform.localPosition.z, z_mean_pos + 1.5f, 1f * Time.deltaTime);
			y_lerp_pos = Mathf.Lerp (transform.localPosition.y, y_pos, 1f * Time.deltaTime);
			x_lerp_pos = Mathf.Lerp (transform.localPosition.x, x_pos, 1f * Time.deltaTime);
			transform.localPosition = new Vector3 (x_lerp_pos, y_lerp_pos, distance_now);
		}
	}

	public void startClickFtn(){
		// Volume is the stored "Sound" setting times four; with no stored value it is 0.
		audio.PlayOneShot(clickStart, PlayerPrefs.GetFloat("Sound",0f)*4f );
	}

	public void clickFtn(){
		audio.PlayOneShot(click, PlayerPrefs.GetFloat("Sound",0f));
	}

		void speed_function ()
		{
				if (pm.current_speed > 3f) {
						if (at_strones) {
								// localEulerAngles.x reads back in 0–360, and the value just
								// written from jerky_x feeds this test on the next frame, making
								// pitch bounce around the 19.5–20 band.
								if (transform.localEulerAngles.x > 20) {
										val_x = -decrease_x;
								} else if (transform.localEulerAngles.x < 19.5f) {
					decrease_x = Random.Range(0.2f, 0.35f);
										val_x = decrease_x;
								}

								jerky_x += val_x;
								if (can_tilt) {
									transform.localEulerAngles = new Vector3 (jerky_x, Mathf.LerpAngle (transform.localEulerAngles.y, y_rot, 2f * Time.deltaTime), transform.localEulerAngles.z);
								} else {
									// Any roll reading above 1 steps down; anything else re-rolls
									// decrease_z in 0.2–0.5 and steps up.
									if (transform.localEulerAngles.z > 1f) {
										val_z = -decrease_z;
									} else if (transform.localEulerAngles.z < 359) {
										decrease_z = Random.Range(0.2f, 0.5f);
										val_z = decrease_z;
									}
									
									jerky_z += val_z;
									transform.localEulerAngles = new Vector3 (jerky_x, Mathf.LerpAngle (transform.localEulerAngles.y, y_rot, 2f * Time.deltaTime), jerky_z);
								
								}
						} else  {
								// Off the stones, accelerating eases pitch toward 12 degrees; no
								// input uses 20, braking 25 and skidding 32.
								transform.localEulerAngles = new Vector3 (Mathf.LerpAngle (transform.localEulerAngles.x, 12f, 2f * Time.deltaTime), 
			                                          Mathf.LerpAngle (transform.localEulerAngles.y, y_rot, 2f * Time.deltaTime), transform.localEulerAngles.z);
						}
				}
		}
		void no_input_function ()
		{
				if (pm.current_speed > 3f) {
						if (at_strones) {
								if (transform.localEulerAngles.x > 20f) {
										val_x = -decrease_x;
								} else if (transform.localEulerAngles.x < 19.5f) {
					decrease_x = Random.Range(0.2f, 0.35f);
										val_x = decrease_x;
								}

								jerky_x += val_x;

						
						if (can_tilt) {
							transform.localEulerAngles = new Vector3 (jerky_x, Mathf.LerpAngle (transform.localEulerAngles.y, y_rot, 2f * Time.deltaTime), transform.localEulerAngles.z);
						} else {
							if (transform.localEulerAngles.z > 1f) {
								val_z = -decrease_z;
							} else if (transform.localEulerAngles.z < 359f) {
								decrease_z = Random.Range(0.2f, 0.5f);
								val_z = decrease_z;
							}
							
							jerky_z += val_z;
									transform.localEulerAngles = new Vector3 (jerky_x, Mathf.LerpAngle (transform.localEulerAngles.y, y_rot, 2f * Time.deltaTime), jerky_z);
						
						}
				} else {
						transform.localEulerAngles = new Vector3 (Mathf.LerpAngle (transform.localEulerAngles.x, 20f, 1.5f * Time.deltaTime), 
			                                          Mathf.LerpAngle (transform.localEulerAngles.y, y_rot, 2f * Time.deltaTime), transform.localEulerAngles.z);
				}
				} else {
			// At speed 3 or below every input state eases pitch toward 20 at rate 1.5.
			transform.localEulerAngles = new Vector3 (Mathf.LerpAngle (transform.localEulerAngles.x, 20f, 1.5f * Time.deltaTime), 
			                                          Mathf.LerpAngle (transform.localEulerAngles.y, y_rot, 2f * Time.deltaTime), transform.localEulerAngles.z);
				}
		}
		void break_function ()
		{
				if (pm.current_speed > 3f) {
						if (at_strones) {
								if (transform.localEulerAngles.x > 20f) {
										val_x = -decrease_x;
								} else if (transform.localEulerAngles.x < 19.5f) {
										decrease_x = Random.Range (0.2f, 0.35f);
										val_x = decrease_x;
								}

								jerky_x += val_x;
							if (can_tilt) {
								transform.localEulerAngles = new Vector3 (jerky_x, Mathf.LerpAngle (transform.localEulerAngles.y, y_rot, 2f * Time.deltaTime), transform.localEulerAngles.z);
							} else {
								if (transform.localEulerAngles.z > 1f) {
									val_z = -decrease_z;
								} else if (transform.localEulerAngles.z < 359f) {
									decrease_z = Random.Range(0.2f, 0.5f);
									val_z = decrease_z;
								}
								
								jerky_z += val_z;
								transform.localEulerAngles = new Vector3 (jerky_x, Mathf.LerpAngle (transform.localEulerAngles.y, y_rot, 2f * Time.deltaTime), jerky_z);
							
							}
						} else {
								transform.localEulerAngles = new Vector3 (Mathf.LerpAngle (transform.localEulerAngles.x, 25f, 2f * Time.deltaTime), 
			                                          Mathf.LerpAngle (transform.localEulerAngles.y, y_rot, 2f * Time.deltaTime), transform.localEulerAngles.z);
						}
				} else {
						transform.localEulerAngles = new Vector3 (Mathf.LerpAngle (transform.localEulerAngles.x, 20f, 1.5f * Time.deltaTime), 
			                                          Mathf.LerpAngle (transform.localEulerAngles.y, y_rot, 2f * Time.deltaTime), transform.localEulerAngles.z);
				}
		}

		void skid_break_function ()
		{
		
				if (pm.current_speed > 3f) {
						if (at_strones) {
								if (transform.localEulerAngles.x > 20f) {
										val_x = -decrease_x;
								} else if (transform.localEulerAngles.x < 19.5f) {
					decrease_x = Random.Range (0.2f, 0.35f);
										val_x = decrease_x;
								}

								jerky_x += val_x;
						if (can_tilt) {
							transform.localEulerAngles = new Vector3 (jerky_x, Mathf.LerpAngle (transform.localEulerAngles.y, y_rot, 2f * Time.deltaTime), transform.localEulerAngles.z);
						} else {
							if (transform.localEulerAngles.z > 1f) {
								val_z = -decrease_z;
							} else if (transform.localEulerAngles.z < 359f) {
								decrease_z = Random.Range(0.2f, 0.5f);
								val_z = decrease_z;
							}
							
							jerky_z += val_z;
									transform.localEulerAngles = new Vector3 (jerky_x, Mathf.LerpAngle (transform.localEulerAngles.y, y_rot, 2f * Time.deltaTime), jerky_z);
						
						}
				} else {
						// Skidding uses a faster rate of 3 so the nose-down pitch arrives quicker
						// than other states.
						transform.localEulerAngles = new Vector3 (Mathf.LerpAngle (transform.localEulerAngles.x, 32f, 3f * Time.deltaTime),
			                                          Mathf.LerpAngle (transform.localEulerAngles.y, y_rot, 2f * Time.deltaTime), transform.localEulerAngles.z);
				}
				} else {
			transform.localEulerAngles = new Vector3 (Mathf.LerpAngle (transform.localEulerAngles.x, 20f, 1.5f * Time.deltaTime), 
			                                          Mathf.LerpAngle (transform.localEulerAngles.y, y_rot, 2f * Time.deltaTime), transform.localEulerAngles.z);
				}
		}
		/// <summary>
		/// Clamps to the destination ends outside the source range; because val &gt;= srcMax is
		/// tested first, equal srcMin and srcMax return dstMax without dividing by zero.
		/// </summary>
		float MapInterval (float val, float srcMin, float srcMax, float dstMin, float dstMax)
		{
				if (val >= srcMax) {
						return dstMax;
				} else if (val <= srcMin) {
						return dstMin;
				} else {
					
						// Example: val 5 in 0..10 onto -0.5..-3.5 gives -0.5 + 0.5 * -3 = -2.
						return dstMin + (val - srcMin) / (srcMax - srcMin) * (dstMax - dstMin);
				}
		}
}
