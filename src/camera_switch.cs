/*
 * Runs the bike scene's cameras: a randomly chosen intro clip, the hand-over to gameplay, and
 * numbered camera presets applied for other scripts. Start picks one of clip indices 6 to 8 and
 * sets off an Invoke chain: the clip, then pos[0]'s lookAtCam, then pos[1]'s, then the fade panel.
 * counter counts those steps, and the panel schedules play_mode_cam and showStartupGrid itself
 * only once counter reaches 3. A tap or click during the intro jumps to the same end state. After
 * that, cam_num picks a preset that moves either cam (through Tilt_and_movement_of_cam fields or
 * its local position) or child_cam. active_cam records which of the two is live, so the stone
 * methods reach the right behaviour script.
 */
using UnityEngine;

/// <summary>
/// Most preset branches switch one of cam and child_cam on and the other off, and set active_cam to
/// match, so only one gameplay view is shown at a time.
/// </summary>
public class camera_switch : MonoBehaviour {
	
	/// <summary>
	/// Main gameplay camera: the presets write its Tilt_and_movement_of_cam fields, colission and
	/// alive_again toggle its SmoothFollowCSharp, and its Animation holds mainCammoveBack.
	/// </summary>
	public GameObject cam;
	/// <summary>
	/// Second camera, placed by local position and Euler angles; its own Animation holds
	/// backCamMovFront, while a nested object also named child_cam plays ChildCamAnimMovFront.
	/// </summary>
	public GameObject child_cam;
	/// <summary>
	/// Plays the intro clips; while it is active in the hierarchy, switch_cam_from_script only
	/// records the number it is given.
	/// </summary>
	public GameObject animated_cam_at_start;
	/// <summary>
	/// Switched off by most presets; the branches for 8, and case 5 of switch_cam_from_script and
	/// back_camera_exit, leave it as it is.
	/// </summary>
	public GameObject halmet_view_image;
	/// <summary>
	/// Only newCamSwitch touches this: it is turned on with cam in branch 0 and off in branch 4.
	/// </summary>
	public GameObject uicamera;
	public GameObject bike;
	public GameObject biker;

	/// <summary>
	/// Static, so every camera_switch shares one value; Start resets it to 5 and newCamSwitch
	/// advances it.
	/// </summary>
	public  static int newCamNum ;

	/// <summary>
	/// Carries two fade components, fadout and fade_inout; start_fading enables the first and
	/// show_fade_inout_panel the second, each turning the other off.
	/// </summary>
	public GameObject fade_in_out;
	/// <summary>
	/// Clip names on the intro camera's Animation; Start draws an index from 6 up to Length minus
	/// 1, and only 6, 7 and 8 start a clip.
	/// </summary>
	public string[] anim_names;
	public Sprite[] sketches;
	/// <summary>
	/// Seconds from Start until play_anim begins the intro clip.
	/// </summary>
	public float timer;

	/// <summary>
	/// Set when preset 4 plays ChildCamAnimMovFront; the next preset 0 then plays mainCammoveBack
	/// on cam instead of writing offsets, and clears it.
	/// </summary>
	bool ismove;


	/// <summary>
	/// Last number given to switch_cam_from_script; Start sets it to 8, and play_mode_cam,
	/// back_camera_exit and alive_again read it to rebuild the view.
	/// </summary>
	private int cam_num;

	/// <summary>
	/// True from play_anim until a tap, or until show_fade_inout_panel runs with counter at 3;
	/// Update reacts to input only while it is set.
	/// </summary>
	private bool in_animated_cam_mode;

	/// <summary>
	/// Intro progress: the clip method makes it 1, atFirstBike 2, atPlayerBike 3.
	/// </summary>
	private int counter;

	/// <summary>
	/// Whichever of cam or child_cam the last preset made live; the stone methods look up
	/// components on it.
	/// </summary>
	private GameObject active_cam;

	public GameObject enterName;
	private int anim_to_play;

	/// <summary>
	/// Assigned in Start, so it stays null until this object's Start has run, and a later
	/// instance's Start overwrites it.
	/// </summary>
	public static camera_switch instance;

	/// <summary>
	/// Starts the intro: the animated camera is on and both gameplay cameras are off, a fade
	/// begins, and play_anim is queued after timer seconds.
	/// </summary>
	void Start(){
		instance = this;

		ismove = false;
		animated_cam_at_start.SetActive (true);
		in_animated_cam_mode = false;

		counter = 0;
		// The int overload excludes its upper bound, so with nine names this yields 6, 7 or 8.
		anim_to_play = Random.Range (6, anim_names.Length);
		fade_in_out.SetActive (true);
		Invoke ("start_fading", 0f);
		Invoke ("play_anim", timer);
		// active_cam begins as cam even though cam is switched off, so the stone methods address
		// cam's component until a preset changes it.
		active_cam = cam;
		cam.SetActive (false);
		child_cam.SetActive (false);

		// Preset 8 is what play_mode_cam applies if no other number arrives during the intro.
		cam_num = 8;
		newCamNum = 5;
	}

	void Awake()
	{

	
	}

	/// <summary>
	/// Stops by name only the clip chosen in Start.
	/// </summary>
	void stop_anim_instantally(){
		
		animated_cam_at_start.GetComponent<Animation> ().Stop (anim_names [anim_to_play]);
	}

	/// <summary>
	/// Enables fadout and disables fade_inout on the same object, the reverse of
	/// show_fade_inout_panel.
	/// </summary>
	void start_fading(){
		fade_in_out.GetComponent<fadout> ().enabled = true;
		fade_in_out.GetComponent<fade_inout> ().enabled = false;
	}

	/// <summary>
	/// Setting the flag first lets Update accept a skip from this point on; an index outside 6 to 8
	/// leaves the flag set but starts no clip.
	/// </summary>
	void play_anim(){
		in_animated_cam_mode = true;

		if (anim_to_play == 6) {
			atBridgeAnim ();
		} else if (anim_to_play == 7) {
			atTunnelAnim ();
		} else if (anim_to_play == 8) {
			atEdgeAnim ();
		} 
	}


	/// <summary>
	/// First intro step; atFirstBike is queued two seconds before the clip ends, so a 10-second
	/// clip hands over at 8 seconds.
	/// </summary>
	void atBridgeAnim(){
		counter++;

		animated_cam_at_start.GetComponent<Animation> ().Play (anim_names[6]);
		start_fading();
		Invoke ("atFirstBike", (animated_cam_at_start.GetComponent<Animation> () [anim_names [6]].length - 2f));
	}

	/// <summary>
	/// Same sequence as atBridgeAnim, with clip index 7.
	/// </summary>
	void atTunnelAnim(){
		counter++;

		animated_cam_at_start.GetComponent<Animation> ().Play (anim_names[7]);
		start_fading();
		Invoke ("atFirstBike", (animated_cam_at_start.GetComponent<Animation> () [anim_names [7]].length - 2f));
	}

	/// <summary>
	/// Same sequence again, with clip index 8.
	/// </summary>
	void atEdgeAnim(){
		counter++;

		animated_cam_at_start.GetComponent<Animation> ().Play (anim_names[8]);
		start_fading();
		Invoke ("atFirstBike", (animated_cam_at_start.GetComponent<Animation> () [anim_names [8]].length - 2f));
	}

	/// <summary>
	/// Second step: turns the animated camera off, shows pos[0]'s lookAtCam and cross-fades its
	/// heavy bike into start over 0.2 s with all other clips stopped; atPlayerBike follows 2 s
	/// later.
	/// </summary>
	void atFirstBike(){
		counter++;

		animated_cam_at_start.SetActive (false);
		start_fading();
		Invoke ("atPlayerBike", 2f);
		// Find with a path walks down the hierarchy, so each pos entry needs lookAtCam and
		// Bike/heavy children, or the chained call fails on null.
		set_positions.instance.pos[0].transform.Find("lookAtCam").gameObject.SetActive(true);
		set_positions.instance.pos[0].transform.Find("Bike/heavy").GetComponent<Animation>().CrossFade("start", 0.2f, PlayMode.StopAll);
	}

	/// <summary>
	/// Third step: moves the view to pos[1]'s lookAtCam, plays RacingHand on that bike, switches
	/// pos[0]'s look camera off, and leaves counter at 3 so the panel 2 s later schedules gameplay.
	/// </summary>
	void atPlayerBike(){
		counter++;

		 
		start_fading();
		Invoke ("show_fade_inout_panel", 2f);
		set_positions.instance.pos[1].transform.Find("lookAtCam").gameObject.SetActive(true);
		set_positions.instance.pos[1].transform.Find("Bike/heavy").gameObject.GetComponent<Animation>().CrossFade("RacingHand", 0.2f, PlayMode.StopAll);
		set_positions.instance.pos[0].transform.Find("lookAtCam").gameObject.SetActive(false);
	}

	/// <summary>
	/// Any touch or left click during the intro skips it; a held touch counts on every frame, so
	/// clearing the flag first keeps the skip from repeating.
	/// </summary>
	void Update(){
		if (Input.touchCount > 0 || Input.GetMouseButtonDown(0)) {
			if (in_animated_cam_mode) {
				in_animated_cam_mode = false;
				CancelInvoke ("play_mode_cam");
				// The pending panel call is cancelled before calling it directly, so it cannot run
				// a second time. With counter at 3 the direct call queues play_mode_cam and
				// showStartupGrid itself, so those are cancelled and queued once below.
				CancelInvoke ("show_fade_inout_panel");
				show_fade_inout_panel ();
				CancelInvoke ("play_mode_cam");
				CancelInvoke ("showStartupGrid");
				Invoke ("play_mode_cam", 3f);
				// The remaining intro steps are cancelled so no late callback turns look cameras
				// on or replays a bike clip after the skip.
				CancelInvoke ("atEdgeAnim");
				CancelInvoke ("atBridgeAnim");
				CancelInvoke ("atTunnelAnim");
				CancelInvoke ("atFirstBike");
				CancelInvoke ("atPlayerBike");
				// The startup grid comes 3 s after the gameplay camera, 6 s after the tap.
				Invoke ("showStartupGrid", 6f);
			}
		}
	}

	/// <summary>
	/// Turns the panel on with fade_inout running instead of fadout.
	/// </summary>
	void show_fade_inout_panel(){
		fade_in_out.SetActive (true);
		fade_in_out.GetComponent<fadout> ().enabled = false;
		fade_in_out.GetComponent<fade_inout> ().enabled = true;
		// Only after all three intro steps does the panel schedule gameplay itself; a tap at
		// counter 1 or 2 relies on the Invokes Update queues.
		if (counter == 3) {
			Invoke ("play_mode_cam", 3f);
			Invoke ("showStartupGrid", 6f);
			CancelInvoke ("atEdgeAnim");
			CancelInvoke ("atBridgeAnim");
			CancelInvoke ("atTunnelAnim");
			in_animated_cam_mode = false;
		}
	}

	/// <summary>
	/// Looks up by tag on each call; without an active object tagged canvas_handler, FindWithTag
	/// returns null and the chained GetComponent throws.
	/// </summary>
	void showStartupGrid(){
		GameObject.FindWithTag ("canvas_handler").GetComponent<play_mode_canvas> ().show_position_before_game_start ();
	}

	/// <summary>
	/// Hand-over from the intro to gameplay: it hides the bike and biker renderers, turns off both
	/// look cameras and the intro camera, then places the camera for cam_num by local transform.
	/// Numbers outside 0 to 8 leave both gameplay cameras switched off, as Start left them.
	/// </summary>
	void play_mode_cam(){
		bike.GetComponent<Renderer> ().enabled = false;
		biker.GetComponent<Renderer> ().enabled = false;

		set_positions.instance.pos[1].transform.FindChild("lookAtCam").gameObject.SetActive(false);
		set_positions.instance.pos[0].transform.FindChild("lookAtCam").gameObject.SetActive(false);




		animated_cam_at_start.SetActive (false);	
		// Cases 0 to 3 all turn cam on and differ only in position: 1 sits higher and further back
		// at (0, 2, -2.5), the rest at (0, 1.75, -0.5).
		if (cam_num == 0) {
			active_cam = cam;
			halmet_view_image.SetActive (false);
			cam.SetActive (true);
			child_cam.SetActive (false);

			cam.transform.localPosition = new Vector3 (0, 1.75f, -0.5f);

		} else if (cam_num == 1) {
			active_cam = cam;
			halmet_view_image.SetActive (false);
			cam.SetActive (true);
			child_cam.SetActive (false);

			cam.transform.localPosition = new Vector3 (0, 2f, -2.5f);
		} else if (cam_num == 2) {
			active_cam = cam;
			halmet_view_image.SetActive (false);
			cam.SetActive (true);
			child_cam.SetActive (false);

			cam.transform.localPosition = new Vector3 (0, 1.75f, -0.5f);
		} else if (cam_num == 3) {
			active_cam = cam;
			halmet_view_image.SetActive (false);
			cam.SetActive (true);
			child_cam.SetActive (false);

			cam.transform.localPosition = new Vector3 (0, 1.75f, -0.5f);
		
		} else if (cam_num == 4) {
			// From case 4 on, child_cam is used; its pitch (x) is kept and only yaw and roll are
			// reset.
			active_cam = child_cam;
			halmet_view_image.SetActive (false);
			cam.SetActive (false);
			child_cam.SetActive (true);

			child_cam.transform.localPosition = new Vector3 (0, 1.25f, 1);

			child_cam.transform.localEulerAngles = new Vector3 (child_cam.transform.localEulerAngles.x, 0, 0);
		} else if (cam_num == 5) {
			active_cam = child_cam;
			halmet_view_image.SetActive (false);
			cam.SetActive (false);
			child_cam.SetActive (true);

			child_cam.transform.localPosition = new Vector3 (0.45f, 0.5f, 0.5f);

			child_cam.transform.localEulerAngles = new Vector3 (child_cam.transform.localEulerAngles.x, 0, 0);
		} else if (cam_num == 6) {
			active_cam = child_cam;
			halmet_view_image.SetActive (false);
			cam.SetActive (false);
			child_cam.SetActive (true);

			child_cam.transform.localPosition = new Vector3 (-0.45f, 0.5f, 0.5f);

			child_cam.transform.localEulerAngles = new Vector3 (child_cam.transform.localEulerAngles.x, 0, 0);
		} else if (cam_num == 7) {
			active_cam = child_cam;
			halmet_view_image.SetActive (false);
			cam.SetActive (false);
			child_cam.SetActive (true);

			child_cam.transform.localPosition = new Vector3 (0f, 1.65f, 1.45f);

			// Yaw 180 turns child_cam to face the opposite way from the other child presets.
			child_cam.transform.localEulerAngles = new Vector3 (child_cam.transform.localEulerAngles.x, 180, 0);


	
		} else if (cam_num == 8) {
			// Case 8, the value Start sets, does not touch halmet_view_image.
			active_cam = child_cam;
			cam.SetActive (false);
			child_cam.SetActive (true);
	
			child_cam.transform.localPosition = new Vector3 (0f, 1.3f, 0.55f);
	
			child_cam.transform.localEulerAngles = new Vector3 (child_cam.transform.localEulerAngles.x, 0, 0);
		}
	}

	/// <summary>
	/// Passing the current number does nothing. A new number is stored at once but applied only
	/// while the intro camera is inactive; during the intro, play_mode_cam applies it at the
	/// hand-over. Presets for cam write Tilt_and_movement_of_cam targets rather than moving cam
	/// directly.
	/// </summary>
	public void switch_cam_from_script(int camera_num){

		if (cam_num == camera_num) {
		} else {
			cam_num = camera_num;
			//we will get a camera num as a parameter when we enter a collider
			//this function will set the position of the camera according to the position of the collider.
			//which means that if we are entering the collider from the right side then this function will use 
			// the cam_num to set the position of the camera having num = 1 on right side.
			//also if we exit the collider then another collider will set the camera to its default position to left.
			//just like a toggle.

			if (! animated_cam_at_start.activeInHierarchy) {
				
				// Numbers 6 to 9, or any other without a branch, are stored in cam_num but change
				// nothing here.
				if (camera_num == 0) {
					//back cam 
					active_cam = cam;
					halmet_view_image.SetActive (false);
					cam.SetActive (true);
					child_cam.SetActive (false);
					
					// Returning to 0 right after preset 4 plays cam's mainCammoveBack clip instead
					// of writing the offsets; clearing the flag makes the next 0 write them.
					if (ismove) {
						cam.GetComponent<Animation> ().Play ("mainCammoveBack");
						ismove = false;
					} else {
						cam.transform.GetComponent<Tilt_and_movement_of_cam> ().z_mean_pos = -2;
						cam.transform.GetComponent<Tilt_and_movement_of_cam> ().x_pos = 0;
						cam.transform.GetComponent<Tilt_and_movement_of_cam> ().y_pos = 1.75f;
						cam.transform.GetComponent<Tilt_and_movement_of_cam> ().y_rot = 0f;
					}
				
				
				
				} else if (camera_num == 1) {
					//back camera left down
					active_cam = cam;
					halmet_view_image.SetActive (false);
					cam.SetActive (true);
					child_cam.SetActive (false);
				
					// Preset 1 also resets x_pos and y_rot, so values left by 2 or 3 do not carry
					// over.
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().x_pos = 0;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().y_rot = 0;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().z_mean_pos = -4;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().y_pos = 2;
				} 

				else if (camera_num == 2) {
					//back camera right down
					active_cam = cam;
					halmet_view_image.SetActive (false);
					cam.SetActive (true);
					child_cam.SetActive (false);
				
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().z_mean_pos = -2.5f;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().x_pos = 1.5f;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().y_pos = 1.5f;
					// 335 equals -25, so presets 2 and 3 mirror each other in yaw just as their
					// x_pos mirrors at 1.5 and -1.5.
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().y_rot = 335;
				} else if (camera_num == 3) {
					//back camera left down steering tilt
					active_cam = cam;
					halmet_view_image.SetActive (false);
					cam.SetActive (true);
					child_cam.SetActive (false);
				
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().z_mean_pos = -2.5f;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().x_pos = -1.5f;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().y_pos = 1.5f;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().y_rot = 25;
				
				
				} else if (camera_num == 4) {
					//back camera child right mov
					active_cam = child_cam;
					halmet_view_image.SetActive (false);
					cam.SetActive (false);
					child_cam.SetActive (true);
		
		
					// Plays on the nested object named child_cam, not on the Animation of
					// child_cam itself that back_camera_enter uses.
					child_cam.transform.FindChild ("child_cam").GetComponent<Animation> ().Play ("ChildCamAnimMovFront");
					ismove = true;
					child_cam.transform.localEulerAngles = new Vector3 (child_cam.transform.localEulerAngles.x, 0, 0);
				} else if (camera_num == 5) {
					//back camera child left
					active_cam = child_cam;
					cam.SetActive (false);
					child_cam.SetActive (true);
		
					// Case 5 gives child_cam the same pose play_mode_cam uses for 8, and leaves
					// halmet_view_image as it is.
					child_cam.transform.localPosition = new Vector3 (0f, 1.3f, 0.55f);
		
					child_cam.transform.localEulerAngles = new Vector3 (child_cam.transform.localEulerAngles.x, 0, 0);
				} else if (camera_num == 10) {
					active_cam = cam;
					halmet_view_image.SetActive (false);
					cam.SetActive (true);
					child_cam.SetActive (false);
		
		
					// Cases 10 to 16 also set race_over and write x_rot and z_rot; the lower
					// presets in this class never write those two, so the values set here stay.
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().race_over = true;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().x_pos = -0.75f;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().y_pos = 0.35f;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().z_mean_pos = -2;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().x_rot = 0;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().y_rot = 90;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().z_rot = 0;
		
		
		
		
				} else if (camera_num == 11) {
					active_cam = cam;
					halmet_view_image.SetActive (false);
					cam.SetActive (true);
					child_cam.SetActive (false);
		
		
					// Same as 10 but moved forward, z_mean_pos -0.5 instead of -2, still yawed 90.
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().race_over = true;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().x_pos = -0.75f;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().y_pos = 0.35f;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().z_mean_pos = -0.5f;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().x_rot = 0;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().y_rot = 90;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().z_rot = 0;
		
		
		
		
				} else if (camera_num == 12) {
					active_cam = cam;
					halmet_view_image.SetActive (false);
					cam.SetActive (true);
					child_cam.SetActive (false);
		
		
					// 12 and 13 sit on either side at x -1.75 and 1.75, z 2, with roll 13 and 347,
					// which is -13.
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().race_over = true;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().x_pos = -1.75f;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().y_pos = 0.35f;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().z_mean_pos = 2;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().x_rot = 0;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().y_rot = 150;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().z_rot = 13;
		
		
		
		
				} else if (camera_num == 13) {
					active_cam = cam;
					halmet_view_image.SetActive (false);
					cam.SetActive (true);
					child_cam.SetActive (false);
		
		
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().race_over = true;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().x_pos = 1.75f;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().y_pos = 0.35f;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().z_mean_pos = 2;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().x_rot = 0;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().y_rot = 190;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().z_rot = 347;
		
		
		
		
				} else if (camera_num == 14) {
					active_cam = cam;
					halmet_view_image.SetActive (false);
					cam.SetActive (true);
					child_cam.SetActive (false);
		
		
					// Higher and further ahead: x 3, y 1.75, z 4, yaw 200.
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().race_over = true;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().x_pos = 3;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().y_pos = 1.75f;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().z_mean_pos = 4;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().x_rot = 0;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().y_rot = 200;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().z_rot = 0;
		
		
		
		
				} else if (camera_num == 15) {
					active_cam = cam;
					halmet_view_image.SetActive (false);
					cam.SetActive (true);
					child_cam.SetActive (false);
		
		
					// 15 and 16 are high rear views on opposite sides, x 3 and -3 at z -5.5, with
					// yaw 315 and 35 and roll 15 and 345.
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().race_over = true;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().x_pos = 3;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().y_pos = 2;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().z_mean_pos = -5.5f;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().x_rot = 10;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().y_rot = 315;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().z_rot = 15;
		
		
		
		
				} else if (camera_num == 16) {
					active_cam = cam;
					halmet_view_image.SetActive (false);
					cam.SetActive (true);
					child_cam.SetActive (false);
		
		
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().race_over = true;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().x_pos = -3;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().y_pos = 2.5f;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().z_mean_pos = -5.5f;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().x_rot = 15f;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().y_rot = 35;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().z_rot = 345;
		
		
		
		
				}
			}

		}

	}


	/// <summary>
	/// Advances the static newCamNum, applies the matching preset, then calls clickFtn on
	/// Tilt_and_movement_of_cam's static instance, which must already be set.
	/// </summary>
	public void  newCamSwitch (){
	

	newCamNum++;
	
	// Every int passes this test, so newCamNum is set to 5 whatever the increment gave, and the
	// branch for 5 is the one that runs.
	if(newCamNum>=5  || newCamNum<= 5 )
	
	{
	newCamNum=5;
	}
	

	if (newCamNum == 0) {
		//back cam 
		active_cam = cam;
		halmet_view_image.SetActive (false);
		cam.SetActive (true);
		uicamera.SetActive(true);
		child_cam.SetActive (false);
		
		
		cam.transform.GetComponent<Tilt_and_movement_of_cam> ().z_mean_pos = -2;
		cam.transform.GetComponent<Tilt_and_movement_of_cam> ().x_pos = 0;
		cam.transform.GetComponent<Tilt_and_movement_of_cam> ().y_pos = 1.75f;
		cam.transform.GetComponent<Tilt_and_movement_of_cam> ().y_rot = 0f;
	} else if (newCamNum == 1) {
		//back camera left down
		 cam.transform.GetComponent<Tilt_and_movement_of_cam> ().z_mean_pos = -4;
		cam.transform.GetComponent<Tilt_and_movement_of_cam> ().y_pos = 2;
	} 
	
	else if (newCamNum == 2) {
		//back camera right down
		cam.transform.GetComponent<Tilt_and_movement_of_cam> ().z_mean_pos = -2.5f;
		cam.transform.GetComponent<Tilt_and_movement_of_cam> ().x_pos = 1.5f;
		cam.transform.GetComponent<Tilt_and_movement_of_cam> ().y_pos = 1.5f;
		cam.transform.GetComponent<Tilt_and_movement_of_cam> ().y_rot = 335;
	} else if (newCamNum == 3) {
		//back camera left down steering tilt
		cam.transform.GetComponent<Tilt_and_movement_of_cam> ().z_mean_pos = -2.5f;
		cam.transform.GetComponent<Tilt_and_movement_of_cam> ().x_pos = -1.5f;
		cam.transform.GetComponent<Tilt_and_movement_of_cam> ().y_pos = 1.5f;
		cam.transform.GetComponent<Tilt_and_movement_of_cam> ().y_rot = 25;
	} else if (newCamNum == 4) {
		//back camera child right mov
		active_cam = child_cam;
		cam.SetActive (false);
                 uicamera.SetActive(false);
		child_cam.SetActive (true);
		
		
		child_cam.transform.localPosition = new Vector3 (0, 1.25f, 1);
		
		child_cam.transform.localEulerAngles = new Vector3 (child_cam.transform.localEulerAngles.x, 0, 0);
	
	} else if (newCamNum == 5) {
		//back camera child left
		child_cam.transform.localPosition = new Vector3 (0f, 1.3f, 0.55f);
		
		// Branch 5 only moves child_cam to (0, 1.3, 0.55) and resets yaw and roll, without
		// activating it or changing active_cam.
		child_cam.transform.localEulerAngles = new Vector3 (child_cam.transform.localEulerAngles.x, 0, 0);
	}

	// Runs whichever branch was taken.
	Tilt_and_movement_of_cam.instance.clickFtn ();
	} 

	/// <summary>
	/// Switches to child_cam, and plays backCamMovFront on it only while the static
	/// player_movement.isbreak is set.
	/// </summary>
	public void back_camera_enter(){
		
		//enter from the right of the back camera backCamMovFront
		
		
		active_cam = child_cam;
		halmet_view_image.SetActive (false);
		cam.SetActive (false);
		child_cam.SetActive (true);


		// ClampForever keeps sampling the clip's last frame after it ends, so the camera holds its
		// moved pose until back_camera_exit stops the clip.
		child_cam.GetComponent<Animation>().wrapMode = WrapMode.ClampForever;

	
		if (player_movement.isbreak) {
			child_cam.GetComponent<Animation> ().Play ("backCamMovFront");
		}

	}

	public void backTyreCamEnter(){
	}

	public void backTyreCamExit(){
	}
	/// <summary>
	/// Stops the clip and rebuilds the view for the stored cam_num with the same values as
	/// switch_cam_from_script, but without the intro check or ismove. Case 4 places child_cam
	/// directly instead of replaying its animation, and numbers 6 to 9 change nothing.
	/// </summary>
	public void back_camera_exit(){
		child_cam.GetComponent<Animation> ().Stop ("backCamMovFront");

		if (cam_num == 0) {
				//back cam 
				active_cam = cam;
				halmet_view_image.SetActive (false);
				cam.SetActive (true);
				child_cam.SetActive (false);

					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().z_mean_pos = -2;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().x_pos = 0;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().y_pos = 1.75f;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().y_rot = 0f;



			} else if (cam_num == 1) {
				//back camera left down
				active_cam = cam;
				halmet_view_image.SetActive (false);
				cam.SetActive (true);
				child_cam.SetActive (false);
				
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().x_pos = 0;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().y_rot = 0;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().z_mean_pos = -4;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().y_pos = 2;
			} 
			
			else if (cam_num == 2) {
				//back camera right down
				active_cam = cam;
				halmet_view_image.SetActive (false);
				cam.SetActive (true);
				child_cam.SetActive (false);
				
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().z_mean_pos = -2.5f;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().x_pos = 1.5f;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().y_pos = 1.5f;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().y_rot = 335;
			} else if (cam_num == 3) {
				//back camera left down steering tilt
				active_cam = cam;
				halmet_view_image.SetActive (false);
				cam.SetActive (true);
				child_cam.SetActive (false);
				
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().z_mean_pos = -2.5f;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().x_pos = -1.5f;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().y_pos = 1.5f;
					cam.transform.GetComponent<Tilt_and_movement_of_cam> ().y_rot = 25;
			
			
			} else if (cam_num == 4) {
				//back camera child right mov
				active_cam = child_cam;
				halmet_view_image.SetActive (false);
				cam.SetActive (false);
				child_cam.SetActive (true);
				
				
				child_cam.transform.localPosition = new Vector3 (0, 1.25f, 1);
				
				child_cam.transform.localEulerAngles = new Vector3 (child_cam.transform.localEulerAngles.x, 0, 0);
			} else if (cam_num == 5) {
				//back camera child left
				active_cam = child_cam;
				cam.SetActive (false);
				child_cam.SetActive (true);
				
				child_cam.transform.localPosition = new Vector3 (0f, 1.3f, 0.55f);
				
				child_cam.transform.localEulerAngles = new Vector3 (child_cam.transform.localEulerAngles.x, 0, 0);
			} else if (cam_num == 10) {
				active_cam = cam;
				halmet_view_image.SetActive (false);
				cam.SetActive (true);
				child_cam.SetActive (false);
				
				
				cam.transform.GetComponent<Tilt_and_movement_of_cam> ().race_over = true;
				cam.transform.GetComponent<Tilt_and_movement_of_cam> ().x_pos = -0.75f;
				cam.transform.GetComponent<Tilt_and_movement_of_cam> ().y_pos = 0.35f;
				cam.transform.GetComponent<Tilt_and_movement_of_cam> ().z_mean_pos = -2;
				cam.transform.GetComponent<Tilt_and_movement_of_cam> ().x_rot = 0;
				cam.transform.GetComponent<Tilt_and_movement_of_cam> ().y_rot = 90;
				cam.transform.GetComponent<Tilt_and_movement_of_cam> ().z_rot = 0;
				
				
				
				
			} else if (cam_num == 11) {
				active_cam = cam;
				halmet_view_image.SetActive (false);
				cam.SetActive (true);
				child_cam.SetActive (false);
				
				
				cam.transform.GetComponent<Tilt_and_movement_of_cam> ().race_over = true;
				cam.transform.GetComponent<Tilt_and_movement_of_cam> ().x_pos = -0.75f;
				cam.transform.GetComponent<Tilt_and_movement_of_cam> ().y_pos = 0.35f;
				cam.transform.GetComponent<Tilt_and_movement_of_cam> ().z_mean_pos = -0.5f;
				cam.transform.GetComponent<Tilt_and_movement_of_cam> ().x_rot = 0;
				cam.transform.GetComponent<Tilt_and_movement_of_cam> ().y_rot = 90;
				cam.transform.GetComponent<Tilt_and_movement_of_cam> ().z_rot = 0;
				
				
				
				
			} else if (cam_num == 12) {
				active_cam = cam;
				halmet_view_image.SetActive (false);
				cam.SetActive (true);
				child_cam.SetActive (false);
				
				
				cam.transform.GetComponent<Tilt_and_movement_of_cam> ().race_over = true;
				cam.transform.GetComponent<Tilt_and_movement_of_cam> ().x_pos = -1.75f;
				cam.transform.GetComponent<Tilt_and_movement_of_cam> ().y_pos = 0.35f;
				cam.transform.GetComponent<Tilt_and_movement_of_cam> ().z_mean_pos = 2f;
				cam.transform.GetComponent<Tilt_and_movement_of_cam> ().x_rot = 0;
				cam.transform.GetComponent<Tilt_and_movement_of_cam> ().y_rot = 150;
				cam.transform.GetComponent<Tilt_and_movement_of_cam> ().z_rot = 13;
				
				
				
				
			} else if (cam_num == 13) {
				active_cam = cam;
				halmet_view_image.SetActive (false);
				cam.SetActive (true);
				child_cam.SetActive (false);
				
				
				cam.transform.GetComponent<Tilt_and_movement_of_cam> ().race_over = true;
				cam.transform.GetComponent<Tilt_and_movement_of_cam> ().x_pos = 1.75f;
				cam.transform.GetComponent<Tilt_and_movement_of_cam> ().y_pos = 0.35f;
				cam.transform.GetComponent<Tilt_and_movement_of_cam> ().z_mean_pos = 2f;
				cam.transform.GetComponent<Tilt_and_movement_of_cam> ().x_rot = 0;
				cam.transform.GetComponent<Tilt_and_movement_of_cam> ().y_rot = 190;
				cam.transform.GetComponent<Tilt_and_movement_of_cam> ().z_rot = 347;
				
				
				
				
			} else if (cam_num == 14) {
				active_cam = cam;
				halmet_view_image.SetActive (false);
				cam.SetActive (true);
				child_cam.SetActive (false);
				
				
				cam.transform.GetComponent<Tilt_and_movement_of_cam> ().race_over = true;
				cam.transform.GetComponent<Tilt_and_movement_of_cam> ().x_pos = 3;
				cam.transform.GetComponent<Tilt_and_movement_of_cam> ().y_pos = 1.75f;
				cam.transform.GetComponent<Tilt_and_movement_of_cam> ().z_mean_pos = 4;
				cam.transform.GetComponent<Tilt_and_movement_of_cam> ().x_rot = 0;
				cam.transform.GetComponent<Tilt_and_movement_of_cam> ().y_rot = 200;
				cam.transform.GetComponent<Tilt_and_movement_of_cam> ().z_rot = 0;
				
				
				
				
			} else if (cam_num == 15) {
				active_cam = cam;
				halmet_view_image.SetActive (false);
				cam.SetActive (true);
				child_cam.SetActive (false);
				
				
				cam.transform.GetComponent<Tilt_and_movement_of_cam> ().race_over = true;
				cam.transform.GetComponent<Tilt_and_movement_of_cam> ().x_pos = 3;
				cam.transform.GetComponent<Tilt_and_movement_of_cam> ().y_pos = 2;
				cam.transform.GetComponent<Tilt_and_movement_of_cam> ().z_mean_pos = -5.5f;
				cam.transform.GetComponent<Tilt_and_movement_of_cam> ().x_rot = 10;
				cam.transform.GetComponent<Tilt_and_movement_of_cam> ().y_rot = 315;
				cam.transform.GetComponent<Tilt_and_movement_of_cam> ().z_rot = 15;
				
				
				
				
			} else if (cam_num == 16) {
				active_cam = cam;
				halmet_view_image.SetActive (false);
				cam.SetActive (true);
				child_cam.SetActive (false);
				
				
				cam.transform.GetComponent<Tilt_and_movement_of_cam> ().race_over = true;
				cam.transform.GetComponent<Tilt_and_movement_of_cam> ().x_pos = -3;
				cam.transform.GetComponent<Tilt_and_movement_of_cam> ().y_pos = 2.5f;
				cam.transform.GetComponent<Tilt_and_movement_of_cam> ().z_mean_pos = -5.5f;
				cam.transform.GetComponent<Tilt_and_movement_of_cam> ().x_rot = 15f;
				cam.transform.GetComponent<Tilt_and_movement_of_cam> ().y_rot = 35;
				cam.transform.GetComponent<Tilt_and_movement_of_cam> ().z_rot = 345;
				
				
				
				
			}
		

		
	}

	/// <summary>
	/// A Unity object tests false when the component is missing, so a camera without
	/// Tilt_and_movement_of_cam is expected to carry child_cam_behavior, or the else branch fails
	/// on null.
	/// </summary>
	public void at_stones(){
		// if the script is attached to the main camera
		if (active_cam.GetComponent<Tilt_and_movement_of_cam> ()) {
			active_cam.GetComponent<Tilt_and_movement_of_cam> ().at_strones = true;
		} else {
			active_cam.GetComponent<child_cam_behavior> ().at_strones = true;
		}
	}

	/// <summary>
	/// Clears the flag on the same component at_stones set, as long as active_cam has not changed
	/// in between.
	/// </summary>
	public void exit_from_stones(){
		// if the script is attached to the main camera
		if (active_cam.GetComponent<Tilt_and_movement_of_cam> ()) {
			active_cam.GetComponent<Tilt_and_movement_of_cam> ().at_strones = false;
		} else {
			active_cam.GetComponent<child_cam_behavior> ().at_strones = false;
		}
	}

	/// <summary>
	/// Reads the flag from the camera live now, so after a preset switch it can differ from what
	/// at_stones set on the other camera.
	/// </summary>
	public bool previously_at_stones_or_not(){
		if (active_cam.GetComponent<Tilt_and_movement_of_cam> ()) {
			return active_cam.GetComponent<Tilt_and_movement_of_cam> ().at_strones;
		} else {
			return active_cam.GetComponent<child_cam_behavior> ().at_strones;
		}
	}

	/// <summary>
	/// Passing false leaves following as it is; alive_again is what turns SmoothFollowCSharp off.
	/// </summary>
	public void colission(bool follow_rackdoll){
		if (follow_rackdoll) {
			cam.GetComponent<SmoothFollowCSharp> ().enabled = true;

		}
	}

	/// <summary>
	/// Stops following, then puts the camera for cam_num back at the local poses play_mode_cam
	/// uses; 10 to 16 have no branch here, so for them only following is switched off.
	/// </summary>
	public void alive_again(){
		//after some time of collision
		cam.GetComponent<SmoothFollowCSharp> ().enabled = false;

		if (cam_num == 0) {
			//back cam 
			active_cam = cam;
			halmet_view_image.SetActive (false);
			cam.SetActive (true);
			child_cam.SetActive (false);
			
			cam.transform.localPosition = new Vector3 (0, 1.75f, -0.5f);
			
		} else if (cam_num == 1) {
			//back camera left down
			active_cam = cam;
			halmet_view_image.SetActive (false);
			cam.SetActive (true);
			child_cam.SetActive (false);
			
			cam.transform.localPosition = new Vector3 (0, 2f, -2.5f);
		} else if (cam_num == 2) {
			//back camera right down
			active_cam = cam;
			halmet_view_image.SetActive (false);
			cam.SetActive (true);
			child_cam.SetActive (false);
			
			cam.transform.localPosition = new Vector3 (0, 1.75f, -0.5f);
		} else if (cam_num == 3) {
			//back camera left down steering tilt
			active_cam = cam;
			halmet_view_image.SetActive (false);
			cam.SetActive (true);
			child_cam.SetActive (false);
			
			cam.transform.localPosition = new Vector3 (0, 1.75f, -0.5f);
			
			
		} else if (cam_num == 4) {
			//back camera child right mov
			active_cam = child_cam;
			halmet_view_image.SetActive (false);
			cam.SetActive (false);
			child_cam.SetActive (true);
			
			child_cam.transform.localPosition = new Vector3 (0, 1.25f, 1);
			
			child_cam.transform.localEulerAngles = new Vector3 (child_cam.transform.localEulerAngles.x, 0, 0);
		} else if (cam_num == 5) {
			//back camera child left
			active_cam = child_cam;
			halmet_view_image.SetActive (false);
			cam.SetActive (false);
			child_cam.SetActive (true);
			
			// Presets 5 and 6 mirror each other across x, at 0.45 and -0.45.
			child_cam.transform.localPosition = new Vector3 (0.45f, 0.5f, 0.5f);
			
			child_cam.transform.localEulerAngles = new Vector3 (child_cam.transform.localEulerAngles.x, 0, 0);
		} else if (cam_num == 6) {
			//back camera child right
			active_cam = child_cam;
			halmet_view_image.SetActive (false);
			cam.SetActive (false);
			child_cam.SetActive (true);
			
			child_cam.transform.localPosition = new Vector3 (-0.45f, 0.5f, 0.5f);
			
			child_cam.transform.localEulerAngles = new Vector3 (child_cam.transform.localEulerAngles.x, 0, 0);
		} else if (cam_num == 7) {
			active_cam = child_cam;
			halmet_view_image.SetActive (false);
			cam.SetActive (false);
			child_cam.SetActive (true);
			
			child_cam.transform.localPosition = new Vector3 (0f, 1.65f, 1.45f);
			
			child_cam.transform.localEulerAngles = new Vector3 (child_cam.transform.localEulerAngles.x, 180, 0);


			
			
		} else if (cam_num == 8) {
			// As in play_mode_cam, case 8 leaves halmet_view_image as it is.
			active_cam = child_cam;
			cam.SetActive (false);
			child_cam.SetActive (true);
			
			child_cam.transform.localPosition = new Vector3 (0f, 1.3f, 0.55f);
			
			child_cam.transform.localEulerAngles = new Vector3 (child_cam.transform.localEulerAngles.x, 0, 0);
		}
		

	}
}
