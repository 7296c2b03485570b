/*
 * Drives the player's bike every frame. Update chooses a speed routine from current_state and the
 * brake and speed-up flags, moves the CharacterController through adopt_speed, steers from the
 * keyboard axis or from device tilt, and updates the speed text, needle and bar. FixedUpdate casts
 * a ray ahead, brakes on its own when an opponent is within 10 units, and otherwise goes back into
 * speed-up once the intro is over. UI and collision code steer behaviour only by setting flags or
 * current_state through the public methods, and the next Update acts on them. regular_raycast sets
 * at_grass and at_stones, which pick the speed caps and friction.
 */
using UnityEngine;
using UnityEngine.UI;
public class player_movement : MonoBehaviour {

    public enum state
    {
        alive,
        death,
        lap_complete,
        colliding_with_safety_rails
    }

    /// <summary>
    /// Picks which branch of Update runs. death is sticky, because
    /// no_more_colliding_with_safety_guard will not leave it.
    /// </summary>
    public state current_state;

    public camera_switch camSwitch;
    [HideInInspector] public float max_speed;
    [HideInInspector] public float max_speed_at_grass;
    [HideInInspector] public float max_speed_at_stones;
    [HideInInspector] public float break_power;
    [HideInInspector] public float skid_break_intensity;
    public float acceleration;
    public float max_acceleration;
    public float current_speed;
    public float turn_angle;
    public float bend_angle;
    public float max_turn_angle;

    public GameObject animation_obj;
    public GameObject hard_break_particle;
    public GameObject bike;

    public GameObject backlight1;
    public GameObject backlight2;
	
    public GameObject speedBar;

    public bool platform_is_unity;
    
    [HideInInspector] public bool normal_breaks;
    [HideInInspector] public bool skid_break;
    [HideInInspector] public bool speed_up;

    [HideInInspector] public bool at_grass;
    [HideInInspector] public bool at_stones;

    /// <summary>
    /// Set once the stop_run crossfade has been started, so standing does not restart it every
    /// frame. running clears it.
    /// </summary>
    private bool standing_flag;
    private bool boosted_flag;
    public static bool once=false;

    public Text speed;
    public Text speed1;
    public GameObject meterSpeed;
    public Image needle;
    public GameObject breaklightImg;
    public GameObject AcclightImg;


    /// <summary>
    /// Static copy of the normal brake state. FixedUpdate reads it so it does not call apply_break
    /// again on every physics step while an opponent stays close.
    /// </summary>
    public static bool isbreak;
    /// <summary>
    /// Whole-number speed shown on the meter, about 1.5 times current_speed (see Update).
    /// </summary>
    public int tempspeed;	
    /// <summary>
    /// Value shown while colission.isColliding is set. It follows tempspeed otherwise, so the
    /// countdown during a collision starts from the last shown speed.
    /// </summary>
    public int mytempSpeed;
    /// <summary>
    /// Points to whichever instance ran Start last.
    /// </summary>
    public static player_movement instance;
	// Use this for initialization
	public void Start () {
        instance = this;
        ToGameMode.once = true;
        isbreak = false;
        Time.timeScale = 1;
        GetComponent<Rigidbody>().isKinematic = false;
        current_state = state.alive;
        standing_flag = false;
        boosted_flag = false;

        animation_obj.GetComponent<Animation>().Play("slow_run");

        AdsManager.Instance.HideBanner();
    }

    private void FixedUpdate()
    {
        // The forward ray looks for an opponent ahead. A hit on a collider with no parent, such as
        // the ground or a rail, counts as a clear path.
        Physics.Raycast(raycastObj.position, raycastObj.forward, out hit);
        // Braking happens only when the hit collider's parent is tagged Opponents and the hit
        // point is under 10 units from raycastObj.
        if (hit.collider != null && hit.collider.transform.parent != null && hit.collider.transform.parent.tag == "Opponents")
        {

            dist = Vector3.Distance(raycastObj.position, hit.point);
            
            if (dist < 10)
            {
                // speed_up_exit comes before apply_break so the alive branch of Update stops
                // accelerating. There, normal_breaks also outranks speed_up.
                if (!isbreak)
                {
                    speed_up_exit();
                    apply_break();
                }
            }
        }
        else
        {
            // Re-enters speed-up only while play_mode_canvas.instance exists and is not in its
            // intro, so the bike waits at the start until the intro ends.
            if (!speed_up)
            {
                if (play_mode_canvas.instance != null && !play_mode_canvas.instance.in_intro)
                {
                    speed_up_enter();
                    release_break();
                }
            }
        }
        
    }
    
    void Update () {
        // Acceleration is full up to max_speed/2.5 and then drops linearly to 0 at max_speed. For
        // example, with max_speed 100 and max_acceleration 20: 40 or below gives 20, 70 gives 10,
        // and 100 or above gives 0. On road this taper is the only speed cap.
        acceleration = MapInterval(current_speed, max_speed / 2.5f, max_speed, max_acceleration, 0f);
        // Shown speed is round(speed) plus half the speed, taken as absolute value and truncated.
        // A speed of 20 gives 30, and 10.4 gives 10 + 5.2 = 15.
        tempspeed = (int)Mathf.Abs(Mathf.Round(current_speed) + current_speed / 2f);

        // During a collision the shown number counts down by 1 per frame from mytempSpeed and
        // stops at 0. After death it is forced to 0.
        if (colission.isColliding)
        {
            if (current_state != state.death)
            {
                speed1.text = mytempSpeed + "";
                speed.text = speed1.text;
                if (mytempSpeed > 0)
                {
                    mytempSpeed = mytempSpeed - 1;
                }
            }
            else
            {
                if (current_state == state.death)
                {
                    mytempSpeed = 0;
                    speed1.text = mytempSpeed + "";
                    speed.text = speed1.text;
                }
            }
        }
        else
        {
            if (!colission.isColliding)
            {
                mytempSpeed = tempspeed;
                speed1.text = tempspeed + "";
                speed.text = speed1.text;
            }
        }
        meterSpeed.GetComponent<TextMesh>().text = tempspeed + "";
        // The needle sits at 330 degrees for 0 and turns 1.5 degrees per unit, so a shown speed of
        // 100 points to 180 degrees.
        needle.transform.localEulerAngles = new Vector3(0f, 0f, 330f - tempspeed * 1.5f);
        // The bar is full once the shown speed reaches about 84, since 1.2 × 84 / 100 is just over
        // 1.
        speedBar.GetComponent<Image>().fillAmount = 1.2f * tempspeed / 100;
        if(current_state == state.alive)
        {
            // Only one speed routine runs per frame, in this order of priority: skid brake, normal
            // brake, speed-up, then friction.
            if(skid_break)
            {
                skid_break_function();
            }
            else if(normal_breaks)
            {
                break_function();
            }
            else if(speed_up)
            {
                speed_manager_function();
            }
            else
            {
                apply_friction_function();
            }

            // Thresholds on current_speed are checked from high to low and the first match wins:
            // above 150, 100, 74, 40, 25, 3 and 1. Branches that set only bend_angle keep the
            // turn_angle of an earlier frame. For example, with max_turn_angle 100, a speed of 120
            // gives turn_angle 40.
            if(current_speed > 75f * 2)
            {
                turn_angle = max_turn_angle - 70;
            }
            else if(current_speed > 50f * 2)
            {
                turn_angle = max_turn_angle - 60;
            }
                
            else if (current_speed > 37f * 2)
            {
                bend_angle = 10;
                turn_angle = max_turn_angle - 45;
            }
        

            
            else if(current_speed > 20f * 2)
            {
                turn_angle = max_turn_angle - 30;
            }

            else if (current_speed > 12.5f * 2)
            {
                bend_angle = 10;
                turn_angle = max_turn_angle - 20;
            }
            else if (current_speed > 1.5f * 2)
            {
                bend_angle = 10;
            }

            
            else if(current_speed > 0.5f * 2)
            {
                turn_angle = max_turn_angle;
            }

            
            else if(current_speed < 0)
            {
                turn_angle = 5;
            }
            
            else if(speed_up)
            {
                turn_angle = 20;
                bend_angle = 20;
            }
            else
            {
                turn_angle = 0;
                bend_angle = 0;
            }

            // platform_is_unity steers from the Horizontal input axis; otherwise it steers from
            // the accelerometer's x tilt.
            if(platform_is_unity)
            {
                
                if(Input.GetAxis("Horizontal") != 0)
                {
                    // Input is clamped to ±0.5 before scaling. With turn_angle 60 and full input,
                    // f is 30 and the yaw changes by 52.5 degrees per second.
                    float f = turn_angle * Mathf.Clamp(Input.GetAxis("Horizontal"), -0.5f, 0.5f);
                    transform.eulerAngles += new Vector3(0, f * 1.75f * Time.deltaTime, 0f);

                    // The visual lean is skipped while either back_walk animation plays.
                    if (animation_obj.GetComponent<Animation>().IsPlaying("back_walk") == false && animation_obj.GetComponent<Animation>().IsPlaying("back_walk2") == false)
                    {
                        if (Input.GetAxis("Horizontal") > 0.05f)
                        {
                            // Eases the bike model's local y toward 360 − input × 30, which is 330
                            // at full right input. LerpAngle takes the short way round the 0/360
                            // wrap.
                            bike.transform.localEulerAngles = new Vector3(bike.transform.localEulerAngles.x, Mathf.LerpAngle(bike.transform.localEulerAngles.y, 360f - Input.GetAxis("Horizontal") * 30f, (3f * Time.deltaTime)), bike.transform.localEulerAngles.z);
                        }
                        else if (Input.GetAxis("Horizontal") < -0.05f)
                        {
                            bike.transform.localEulerAngles = new Vector3(bike.transform.localEulerAngles.x, Mathf.LerpAngle(bike.transform.localEulerAngles.y, Mathf.Abs(Input.GetAxis("Horizontal") * 30f), (3f * Time.deltaTime)), bike.transform.localEulerAngles.z);
                        }
                        else
                        {
                            // Inside the ±0.05 dead zone the model eases back to 0.
                            bike.transform.localEulerAngles = new Vector3(bike.transform.localEulerAngles.x, Mathf.LerpAngle(bike.transform.localEulerAngles.y, 0, (2.5f * Time.deltaTime)), bike.transform.localEulerAngles.z);
                        }
                    }
                    else { }   
                }
                else
                {
                    // With no input, the model's roll (z) eases back to 0.
                    bike.transform.localEulerAngles = new Vector3(bike.transform.localEulerAngles.x, bike.transform.localEulerAngles.y, Mathf.LerpAngle(bike.transform.localEulerAngles.z, 0, (5 * Time.fixedDeltaTime)));
                }
            }
            else
            {
                // Tilt between −0.05 and 0.05 is a dead zone and gives no turn.
                if (Input.acceleration.x > 0.05f || Input.acceleration.x < -0.05f)
                {
                    float f = turn_angle * Mathf.Clamp(Input.acceleration.x, -0.5f, 0.5f);
                    transform.eulerAngles += new Vector3(0, f * 1.75f * Time.deltaTime, 0f);

                    if (Input.acceleration.x > 0.05f)
                    {
                        bike.transform.localEulerAngles = new Vector3(bike.transform.localEulerAngles.x, Mathf.LerpAngle(bike.transform.localEulerAngles.y, 360f - Input.acceleration.x * 30f, (3f * Time.deltaTime)), bike.transform.localEulerAngles.z);
                    }
                    else if (Input.acceleration.x < -0.05f)
                    {
                        bike.transform.localEulerAngles = new Vector3(bike.transform.localEulerAngles.x, Mathf.LerpAngle(bike.transform.localEulerAngles.y, Mathf.Abs(Input.acceleration.x * 30f), (3f * Time.deltaTime)), bike.transform.localEulerAngles.z);
                    }
                    else
                    {
                        bike.transform.localEulerAngles = new Vector3(bike.transform.localEulerAngles.x, Mathf.LerpAngle(bike.transform.localEulerAngles.y, 0, (2.5f * Time.deltaTime)), bike.transform.localEulerAngles.z);
                    }


                }
                else
                {
                    bike.transform.localEulerAngles = new Vector3(bike.transform.localEulerAngles.x, bike.transform.localEulerAngles.y, Mathf.LerpAngle(bike.transform.localEulerAngles.z, 0, (3 * Time.deltaTime)));
                }
            }

            if(current_speed > 75)
            {
                if(!boosted_flag)
                {
                    enter_in_boosted_state();
                }
            }
            else
            {
                if(boosted_flag)
                {
                    exit_from_boosted_state();
                }
            }

            // Below 0.25 the rider switches to the stop animation. standing can decline while
            // other animations play, so it is tried again on later frames.
            if(current_speed < 0.25f)
            {
                if(!standing_flag)
                {
                    standing();
                }
            }
            else
            {
                if(standing_flag)
                {
                    running();
                }
            }
        }

        else if(current_state == state.colliding_with_safety_rails)
        {
            // Against the rails, speed is handled only by collision_decrease_speed. Brakes,
            // friction and the turn-angle table do not run, but steering still uses the current
            // turn_angle.
            collision_decrease_speed();
            if(platform_is_unity)
            {
                
                if(Input.GetAxis("Horizontal") != 0)
                {
                    float f = turn_angle * Mathf.Clamp(Input.GetAxis("Horizontal"), -0.5f, 0.5f);
                    transform.eulerAngles += new Vector3(0, f * 1.75f * Time.deltaTime, 0f);

            
                    if (Input.GetAxis("Horizontal") > 0.05f)
                    {
                        bike.transform.localEulerAngles = new Vector3(bike.transform.localEulerAngles.x, Mathf.LerpAngle(bike.transform.localEulerAngles.y, 360f - Input.GetAxis("Horizontal") * 30f, (3f * Time.deltaTime)), bike.transform.localEulerAngles.z);
                    }
                    else if (Input.GetAxis("Horizontal") < -0.05f)
                    {
                        bike.transform.localEulerAngles = new Vector3(bike.transform.localEulerAngles.x, Mathf.LerpAngle(bike.transform.localEulerAngles.y, Mathf.Abs(Input.GetAxis("Horizontal") * 30f), (3f * Time.deltaTime)), bike.transform.localEulerAngles.z);
                    }
                    else
                    {
                        bike.transform.localEulerAngles = new Vector3(bike.transform.localEulerAngles.x, Mathf.LerpAngle(bike.transform.localEulerAngles.y, 0, (2.5f * Time.deltaTime)), bike.transform.localEulerAngles.z);
                    }
                }
                else
                {
                    bike.transform.localEulerAngles = new Vector3(bike.transform.localEulerAngles.x, bike.transform.localEulerAngles.y, Mathf.LerpAngle(bike.transform.localEulerAngles.z, 0, (5 * Time.deltaTime)));
                }
            }
            else
            {
                if (Input.acceleration.x > 0.05f || Input.acceleration.x < -0.05f)
                {
                    float f = turn_angle * Mathf.Clamp(Input.acceleration.x, -0.5f, 0.5f);
                    transform.eulerAngles += new Vector3(0, f * 1.75f * Time.deltaTime, 0f);

                    if (Input.acceleration.x > 0.05f)
                    {
                        bike.transform.localEulerAngles = new Vector3(bike.transform.localEulerAngles.x, Mathf.LerpAngle(bike.transform.localEulerAngles.y, 360f - Input.acceleration.x * 30f, (3f * Time.deltaTime)), bike.transform.localEulerAngles.z);
                    }
                    else if (Input.acceleration.x < -0.05f)
                    {
                        bike.transform.localEulerAngles = new Vector3(bike.transform.localEulerAngles.x, Mathf.LerpAngle(bike.transform.localEulerAngles.y, Mathf.Abs(Input.acceleration.x * 30f), (3f * Time.deltaTime)), bike.transform.localEulerAngles.z);
                    }
                    else
                    {
                        bike.transform.localEulerAngles = new Vector3(bike.transform.localEulerAngles.x, Mathf.LerpAngle(bike.transform.localEulerAngles.y, 0, (2.5f * Time.deltaTime)), bike.transform.localEulerAngles.z);
                    }
                }
                else
                {
                    bike.transform.localEulerAngles = new Vector3(bike.transform.localEulerAngles.x, bike.transform.localEulerAngles.y, Mathf.LerpAngle(bike.transform.localEulerAngles.z, 0, (3 * Time.deltaTime)));
                }
            }
        }
        else if(current_state == state.lap_complete)
        {
            // On lap completion the bike coasts to a stop with no steering, while the animation
            // switches still follow speed.
            race_complete_func();
            if(current_speed > 75)
            {
                if(!boosted_flag)
                {
                    enter_in_boosted_state();
                }
            }
            else
            {
                if(boosted_flag)
                {
                    exit_from_boosted_state();
                }
            }

            if(current_speed < 0.25f)
            {
                if(!standing_flag)
                {
                    standing();
                }
            }
            else
            {
                if(standing_flag)
                {
                    running();
                }
            }
        }
        else if(current_state == state.death)
        {
            // After death the bike brakes at twice break_power.
            apply_break_after_death();
        }
        // In any state, above speed 3 the backward-walk animations are stopped and the run
        // animation is faded in unless run or death is already playing.
        if(current_speed > 3f)
        {
            animation_obj.GetComponent<Animation>().Stop("back_walk2");
            animation_obj.GetComponent<Animation>().Stop("back_walk");
            if(!(animation_obj.GetComponent<Animation>().IsPlaying("slow_run")) && !(animation_obj.GetComponent<Animation>().IsPlaying("death")))
            {
                animation_obj.GetComponent<Animation>().CrossFade("slow_run", 0.2f, PlayMode.StopAll);
            }
        }
    }

    /// <summary>
    /// Called only from the alive branch while speed_up is set. Each surface has its own cap, and
    /// adopt_speed then moves the bike.
    /// </summary>
    void speed_manager_function()
    {
        if(at_grass)
        {
            if(current_speed < max_speed_at_grass)
            {
                current_speed += acceleration * Time.deltaTime;
            }
            else if(current_speed > max_speed_at_grass)
            {
                // Above the grass cap the bike slows at a fifth of break_power instead of stopping
                // at the cap.
                current_speed -= break_power * Time.deltaTime * 0.2f;
            }
        }
        else if(at_stones)
        {
            if(current_speed < max_speed_at_stones)
            {
                current_speed += acceleration * Time.deltaTime;
            }
            else if(current_speed > max_speed_at_stones + 10f)
            {
                current_speed -= break_power * Time.deltaTime * 0.2f;
            }
        }
        else
        {
            // Road has no explicit cap. The acceleration taper from Update reaches 0 at max_speed.
            current_speed += acceleration * Time.deltaTime;
        }
        adopt_speed();
    }

    void break_function()
    {
        // One frame can step slightly below 0, for example 0.1 − 0.5 = −0.4. The next frame then
        // sets it to 0.
        if(current_speed > 0)
        {
            current_speed -= break_power * Time.deltaTime * 0.5f;
        }
        else
        {
            current_speed = 0f;
        }
        adopt_speed();
    }

    void backCamSwitch()
    { 
    }
    void apply_break_after_death()
    {
        if(current_speed > 0)
        {
            current_speed -= break_power * 2f * Time.deltaTime;
        }
        else
        {
            current_speed = 0;
        }
        adopt_speed();
        bike.transform.localEulerAngles = new Vector3(bike.transform.localEulerAngles.x, bike.transform.localEulerAngles.y, 0);
    }
        
    void race_complete_func()
    {
        if(current_speed > 0)
        {
            current_speed -= (break_power/2) * Time.deltaTime;
        }
        else
        {
            current_speed = 0;
        }
        adopt_speed();
        bike.transform.localEulerAngles = new Vector3(bike.transform.localEulerAngles.x, bike.transform.localEulerAngles.y, 0);
    }

    void skid_break_function()
    {
        if(current_speed > 0)
        {
            current_speed -= skid_break_intensity * Time.deltaTime;
        }
        else
        {
            current_speed = 0;
        }
        adopt_speed();
        if(current_speed > 1f)
        {
            hard_break_particle.SetActive(true);
        }
        else
        {
            hard_break_particle.SetActive(false);
        }
    }

    void adopt_speed()
    {
        // Nothing moves while the CharacterController is disabled, even though speed still
        // changes.
        if(GetComponent<CharacterController>().enabled)
        {
            // The first Move pushes the bike down by 9.8 × deltaTime plus the y of its forward
            // direction. The second moves it along its facing by speed × deltaTime.
            float f = transform.forward.y - 9.8f * Time.deltaTime;
            GetComponent<CharacterController>().Move(new Vector3(0, f, 0));
            GetComponent<CharacterController>().Move(new Vector3(transform.forward.x, transform.forward.y, transform.forward.z) * current_speed * Time.deltaTime);
        }   
    }

    /// <summary>
    /// Coasting loss is a quarter of break_power on grass, half on stones, and a fixed 2 per second
    /// on road.
    /// </summary>
    public void apply_friction_function()
    {
        if(at_grass)
        {
            if(current_speed > 0)
            {
                current_speed -= (break_power * 0.25f) * Time.deltaTime;
            }
            else
            {
                current_speed = 0;
            }

        }
        else if(at_stones)
        {
            if(current_speed > 0)
            {
                current_speed -= (break_power * 0.5f) * Time.deltaTime;
            }
            else
            {
                current_speed = 0;
            }
        }
        else
        {
            if(current_speed > 0)
            {
                current_speed -= 2 * Time.deltaTime;
            }
            else
            {
                current_speed = 0;
            }
        }
        adopt_speed();
    }

    void standing()
    {
        // Will not interrupt stop_run or either backward-walk animation.
        if(!animation_obj.GetComponent<Animation>().IsPlaying("stop_run") && !animation_obj.GetComponent<Animation>().IsPlaying("back_walk") && !animation_obj.GetComponent<Animation>().IsPlaying("back_walk2"))
        {
            standing_flag = true;
            animation_obj.GetComponent<Animation>().CrossFade("stop_run", 0.3f, PlayMode.StopAll);
        }
    }

    void running()
    {
        if(!animation_obj.GetComponent<Animation>().IsPlaying("slow_run"))
        {
            standing_flag = false;
            animation_obj.GetComponent<Animation>().CrossFade("slow_run", 0.2f, PlayMode.StopAll);
        }
    }

    void enter_in_boosted_state()
    {
    }

    void invoked_in_boosted()
    {
        animation_obj.GetComponent<Animation>().Play("boost");
    }

    void exit_from_boosted_state()
    {
    }
    #region for UI
    public void apply_skid_break()
    {
        skid_break = true;
    }

    public void release_skid_break()
    {
        hard_break_particle.SetActive(false);
        skid_break = false;
    }

    /// <summary>
    /// At zero or lower speed it also clears speed-up and the standing flag. It always turns on the
    /// brake state and all three brake lights.
    /// </summary>
    public void apply_break()
    {
        if(current_speed <= 0)
        {
            speed_up = false;
            standing_flag = false;
        	
        }
        normal_breaks = true;
        isbreak = true;
        breaklightImg.SetActive(true);
        backlight1.SetActive(true);
        backlight2.SetActive(true);

    }
    public void release_break()
    {
        normal_breaks = false;
        isbreak = false;
        breaklightImg.SetActive(false);
        backlight1.SetActive(false);
        backlight2.SetActive(false);
        
    }
    /// <summary>
    /// Clears the brake state, turns on speed-up and its light, clears the static once flag,
    /// restarts the run animation unless run or death is playing, and cancels any pending
    /// backCamSwitch invoke.
    /// </summary>
    public void speed_up_enter()
    {
        
        normal_breaks = false;
        isbreak = false;
        AcclightImg.SetActive(true);
        speed_up = true;
    	once = false;
        animation_obj.GetComponent<Animation>().Stop("back_walk2");
        animation_obj.GetComponent<Animation>().Stop("back_walk");
        if (!(animation_obj.GetComponent<Animation>().IsPlaying("slow_run")) && !(animation_obj.GetComponent<Animation>().IsPlaying("death")))
        {
            animation_obj.GetComponent<Animation>().CrossFade("slow_run", 0.2f, PlayMode.StopAll);
        }
        CancelInvoke("backCamSwitch");
    }

    public void speed_up_exit()
    {
        speed_up = false;
        standing_flag = false;
        AcclightImg.SetActive(false);
    }
    #endregion
    public bool either_death_or_decrease_speed()
    {
        // Returns true at 70 or above and false below.
        if(current_speed >= 70f)
        {
            return true;
        }
        return false;
    }

    public bool decrease_morespeed_or_not()
    {
        if(current_speed > 0)
        {
            return true;
        }
        return false;
    }

    public void collision_decrease_speed()
    {
        // With speed-up held, speed settles around 9: it accelerates below 9 and loses 1.25 ×
        // break_power per second at 9 or more.
        if(speed_up)
        {
            if(current_speed < 9f)
            {
                current_speed += acceleration * Time.deltaTime;
            }
            else
            {
                current_speed -= break_power * 1.25f * Time.deltaTime;
            }
        }
        else
        {
            if(current_speed > 0)
            {
                current_speed -= break_power * 1.25f * Time.deltaTime;
            }
        }
        adopt_speed();
    }

    public bool is_player_dead()
    {
        if(current_state == state.death)
        {
            return true;
        }
        return false;
    }
    #region hit func
    public void race_complete()
    {
        current_state = state.lap_complete;
    }

    public void death_happned()
    {
        current_state = state.death;
    }

    public void colliding_with_safety_guard()
    {
        current_state = state.colliding_with_safety_rails;
    }

    /// <summary>
    /// Returns to alive unless the player has died.
    /// </summary>
    public void no_more_colliding_with_safety_guard()
    {
        if(current_state != state.death)
        {
            current_state = state.alive;
        }
    }
    #endregion

    /// <summary>
    /// Linear map of val from the source range to the destination range, clamped at both ends. The
    /// early returns also cover srcMin equal to srcMax, so the division never sees zero.
    /// </summary>
    float MapInterval(float val, float srcMin, float srcMax, float dstMin, float dstMax)
    {
        if (val >= srcMax) return dstMax;
        if (val <= srcMin) return dstMin;
        return dstMin + (val - srcMin) / (srcMax - srcMin) * (dstMax - dstMin);
    }

    public void set_speed_as_being_hit_by_opponent(int s)
    {
        // s can be negative. mytempSpeed is recomputed with the same formula as tempspeed so the
        // shown countdown starts from the new speed.
        current_speed += s;
        mytempSpeed = (int)Mathf.Abs(Mathf.Round(current_speed) + current_speed / 2f);
    }

    #region for raycast for surface
    /// <summary>
    /// Start point and direction of FixedUpdate's forward ray. hit and dist are kept between
    /// physics steps.
    /// </summary>
    public Transform raycastObj;
    private RaycastHit hit;
    private float dist;
    #endregion
}
