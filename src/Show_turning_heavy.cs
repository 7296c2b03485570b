/*
 * Runs one AI opponent bike that rides the hoMove path on its parent. Each frame it reads the
 * parent's current waypoint and speed, then brakes or speeds up through hoMove.ChangeSpeed and
 * slides and leans the bike in local space to suit the waypoint's name. Start rolls per-bike
 * limits from the random_ ranges, boosting a capped number of bikes, plays the start clip, and
 * turns the collider on only when that clip ends. enemy_colission_detection pauses steering
 * through onOppBack and changes speed on hits through set_speed_as_hit_by_other_biker.
 */
using UnityEngine;
using UnityEngine.UI;

public class Show_turning_heavy : MonoBehaviour
{

    public Light brakeLight;


    public GameObject anim_obj;

    /// <summary>
    /// While true, Update runs the waypoint steering. onOppBack clears it, and
    /// enemy_colission_detection sets it again each physics step when its ray finds no opponent
    /// within 10 units.
    /// </summary>
    public bool onOppBackBool;

    public bool death;

    public bool play_anim_normal;

    private GameObject way_point;

    private hoMove hm;
    /// <summary>
    /// Copy of hoMove.speed taken at the top of each Update; braking and acceleration work on this
    /// copy and push it back with ChangeSpeed.
    /// </summary>
    private float current_speed;

    public float max_speed;

    public float accelration;

    public float sharp_turn_speed;
    public float sharp_turn_de_acceleration;

    public float light_turn_speed;
    public float light_turn_de_acceleration;

    /// <summary>
    /// Added to the positive turn targets and subtracted from the negative ones, so it widens every
    /// turn by the same amount on both sides.
    /// </summary>
    public float percent_error;

    public float maxSpeed, maxAcc, sharpSpeed;

    /// <summary>
    /// Min/max ranges, x to y, for the values rolled in Start; only element 0 of each array is
    /// read, so each needs at least one element.
    /// </summary>
    public Vector2[] random_speed, random_acc, random_sharp_speed, random_sharp_de_acc, random_light_speed, random_light_acc, random_error;

    private float move_x;



    /// <summary>
    /// Static, so it counts across all bikes and scene loads; once it reaches 7, later bikes get no
    /// fast-biker boost.
    /// </summary>
    public static int set_2_fast_biker = 0;

    void Start()
    {
        onOppBackBool = true;
        instance = this;

        hm = transform.parent.GetComponent<hoMove>();
        cc = GetComponent<CharacterController>();

        movement_in_x = 0f;

        // Starting local x, the value the bike eases back to on straights.
        move_x = transform.localPosition.x;


        // In knockout mode the bike whose parent name equals the stored at_ist value gets its own
        // boost without taking one of the seven slots; the others compete for the slots as in a
        // normal race.
        if (PlayerPrefs.GetInt("Knock_out") == 1)
        {
            if (PlayerPrefs.GetString("at_ist") == gameObject.transform.parent.name)
            {
                // y is raised twice, so this range grows by 10 at the low end and 30 at the high
                // end; e.g. 40–50 becomes 50–80.
                random_speed[0].x += 10f;
                random_speed[0].y += 15f;

                random_speed[0].y += 15f;

                random_acc[0].x += 8f;
                random_acc[0].y += 10f;

                random_sharp_speed[0].x += 12f;
                random_sharp_speed[0].y += 15f;
             



            }
            else if (set_2_fast_biker < 7)
            {
                // In the newMENU scene the counter does not advance, so every bike there gets the
                // boost.
                if (Application.loadedLevelName != "newMENU")
                {
                    set_2_fast_biker++;
                }

                random_speed[0].x += 25f;
                random_speed[0].y += 30f;

                random_acc[0].x += 6f;
                random_acc[0].y += 8f;

                random_sharp_speed[0].x += 15f;
                random_sharp_speed[0].y += 25f;

                random_light_speed[0].x += 15f;
                random_light_speed[0].y += 25f;

                // These two are assigned, not added, so the light-turn deceleration range becomes
                // exactly 10 to 15 whatever it held before.
                random_light_acc[0].x = 10f;
                random_light_acc[0].y = 15f;
            }
        }
        else if (set_2_fast_biker < 7)
        {


            if (Application.loadedLevelName != "newMENU")
            {
                set_2_fast_biker++;
            }

            random_speed[0].x += 25f;
            random_speed[0].y += 30f;

            random_acc[0].x += 6f;
            random_acc[0].y += 8f;

            random_sharp_speed[0].x += 10f;
            random_sharp_speed[0].y += 12f;

            random_light_speed[0].x += 12f;
            random_light_speed[0].y += 15f;

        

            random_light_acc[0].x = 10f;
            random_light_acc[0].y = 15f;
        }






        max_speed = Random.Range(random_speed[0].x, random_speed[0].y);

        accelration = Random.Range(random_acc[0].x, random_acc[0].y);

        // The low bound is raised by 7 here and by 6 for the light turn below; e.g. a 20–30 range
        // rolls from 27 to 30.
        sharp_turn_speed = Random.Range(random_sharp_speed[0].x + 7f, random_sharp_speed[0].y);

        sharp_turn_de_acceleration = Random.Range(random_sharp_de_acc[0].x, random_sharp_de_acc[0].y);

        light_turn_speed = Random.Range(random_light_speed[0].x+6f, random_light_speed[0].y);

        light_turn_de_acceleration = Random.Range(random_light_acc[0].x, random_light_acc[0].y);

        percent_error = Random.Range(random_error[0].x, random_error[0].y);


        anim_obj.GetComponent<Animation>().Play("start_run");
        Invoke("play_slow_run_anim", anim_obj.GetComponent<Animation>()["start_run"].length);




    }



    /// <summary>
    /// Clears death so Update resumes control, plays slow_run and turns on the BoxCollider; it runs
    /// after the start clip and after back_to_bike.
    /// </summary>
    void play_slow_run_anim()
    {

        death = false;

    
            anim_obj.GetComponent<Animation>().Play("slow_run");
     
        gameObject.GetComponent<BoxCollider>().enabled = true;
    }



    // Update is called once per frame
    void Update()
    {

        // Both values are re-read every frame, even while steering is paused, so speed_now follows
        // hoMove from frame to frame.
        way_point = hm.get_current_way_point();
        current_speed = hm.speed;


        if (!death)
        {

            if (onOppBackBool)
            {
                // l_l and l_r cap speed at light_turn_speed and steer to ±1.25; s_l and s_r cap at
                // sharp_turn_speed and steer to ±3.5; any other name counts as a straight.
                if (way_point.transform.name == "l_l")
                {

                    if (current_speed > light_turn_speed)
                    {

                        // E.g. speed 40 over a light cap of 30, with deceleration 10 at
                        // Time.deltaTime 0.02, drops to 39.8 this frame; at or under the cap the
                        // else branch accelerates at twice accelration, so speed hovers near the
                        // cap.
                        current_speed -= light_turn_de_acceleration * 1f * Time.deltaTime;

                        // The light moves a fixed quarter of the gap each frame, not per second:
                        // from 0 toward 4 it reads 1, then 1.75, then about 2.31.
                        brakeLight.intensity = Mathf.Lerp(brakeLight.intensity, 4f, 0.25f);

                        hm.ChangeSpeed(current_speed);

                    }
                    else
                    {
                        current_speed += accelration * 2f * Time.deltaTime;

                        hm.ChangeSpeed(current_speed);

                    }


                    movement_in_x = Mathf.Lerp(transform.localPosition.x, 1.25f + percent_error, 1.25f * Time.deltaTime);

                    rotation_in_z = Mathf.LerpAngle(transform.localEulerAngles.z, 25f, 4f * Time.deltaTime);
                }
                else if (way_point.transform.name == "l_r")
                {

                    if (current_speed > light_turn_speed)
                    {

                        current_speed -= light_turn_de_acceleration * 1f * Time.deltaTime;

                        brakeLight.intensity = Mathf.Lerp(brakeLight.intensity, 4f, 0.25f);

                        hm.ChangeSpeed(current_speed);

                    }
                    else
                    {
                        current_speed += accelration * 2f * Time.deltaTime;

                        hm.ChangeSpeed(current_speed);

                    }

                    movement_in_x = Mathf.Lerp(transform.localPosition.x, -1.25f - percent_error, 1.25f * Time.deltaTime);

                    // 335 degrees is −25; LerpAngle takes the shorter way round, so the bike leans
                    // the other way by the same amount.
                    rotation_in_z = Mathf.LerpAngle(transform.localEulerAngles.z, 335f, 4f * Time.deltaTime);
                }


                else if (way_point.transform.name == "s_l")
                {


                    if (current_speed > sharp_turn_speed)
                    {

                        // Sharp turns brake at twice sharp_turn_de_acceleration and push the brake
                        // light toward 8 instead of 4.
                        current_speed -= sharp_turn_de_acceleration * 2f * Time.deltaTime;

                        brakeLight.intensity = Mathf.Lerp(brakeLight.intensity, 8f, 0.25f);

                        hm.ChangeSpeed(current_speed);

                    }
                    else
                    {
                        current_speed += accelration * 2f * Time.deltaTime;

                        hm.ChangeSpeed(current_speed);

                    }

                    movement_in_x = Mathf.Lerp(transform.localPosition.x, 3.5f + percent_error, 1.25f * Time.deltaTime);

                    rotation_in_z = Mathf.LerpAngle(transform.localEulerAngles.z, 45f, 4f * Time.deltaTime);
                }
                else if (way_point.transform.name == "s_r")
                {




                    if (current_speed > sharp_turn_speed)
                    {


                        current_speed -= sharp_turn_de_acceleration * 2f * Time.deltaTime;

                        brakeLight.intensity = Mathf.Lerp(brakeLight.intensity, 8f, 0.25f);

                        hm.ChangeSpeed(current_speed);

                    }
                    else
                    {
                        current_speed += accelration * 2f * Time.deltaTime;

                        hm.ChangeSpeed(current_speed);

                    }
                    movement_in_x = Mathf.Lerp(transform.localPosition.x, -3.5f - percent_error, 1.25f * Time.deltaTime);

                    rotation_in_z = Mathf.LerpAngle(transform.localEulerAngles.z, 330f, 4f * Time.deltaTime);
                }
                else
                {

                    // On straights the bike only speeds up; a speed already over max_speed, e.g.
                    // after a +25 hit, is left as it is.
                    if (current_speed < max_speed)
                    {

                        current_speed += accelration * 2f * Time.deltaTime;

                        hm.ChangeSpeed(current_speed);
                    }

                    brakeLight.intensity = Mathf.Lerp(brakeLight.intensity, 0f, 0.1f);


                    // Returns to the starting x at 0.5×deltaTime, slower than the 1.25×deltaTime
                    // the turns use.
                    movement_in_x = Mathf.Lerp(transform.localPosition.x, move_x, 0.5f * Time.deltaTime);

                    rotation_in_z = Mathf.LerpAngle(transform.localEulerAngles.z, 0f, 4f * Time.deltaTime);

                 

                }

                // Both writes happen only in the steering branch, so while onOppBackBool is false
                // the transform is moved only by onOppBack.
                transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, rotation_in_z);

                transform.localPosition = new Vector3(movement_in_x, transform.localPosition.y, transform.localPosition.z);
            }

        }

        if (Application.loadedLevelName == "newMENU")
        {

            // In newMENU, reaching path point 100 or 101 starts the fade; the fadeOUT check stops
            // it from starting again on the next frame.
            if (hm.currentPoint > 99 && hm.currentPoint < 102 && !fadingCS.instance.fadeOUT)
            {
                fadingCS.instance.fadeoutFtn();

            }
        }

    }







    /// <summary>
    /// Called each physics step while an opponent is under 10 units ahead. It stops waypoint
    /// steering, brakes at the light-turn rate and edges the bike toward x = 3.5 + percent_error
    /// with a 25-degree lean.
    /// </summary>
    public void onOppBack()
    {

        onOppBackBool = false;

        if (current_speed > 0)
        {
            current_speed -= light_turn_de_acceleration * 1f * Time.deltaTime;

            brakeLight.intensity = Mathf.Lerp(brakeLight.intensity, 4f, 0.25f);

            hm.ChangeSpeed(current_speed);


            movement_in_x = Mathf.Lerp(transform.localPosition.x, 3.5f + percent_error, 1.25f * Time.deltaTime);



            rotation_in_z = Mathf.LerpAngle(transform.localEulerAngles.z, 25f, 4f * Time.deltaTime);
            transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, rotation_in_z);
            transform.localPosition = new Vector3(movement_in_x, transform.localPosition.y, transform.localPosition.z);
           

        }
    }







    /// <summary>
    /// While speed is above zero, each call brakes at twice sharp_turn_de_acceleration. At zero it
    /// stops hoMove and, unless back_to_bike is already playing, starts that clip and schedules
    /// play_slow_run_anim for when it ends.
    /// </summary>
    void death_happned()
    {





        if (current_speed > 0f)
        {



            current_speed -= sharp_turn_de_acceleration * 2f * Time.deltaTime;



            hm.ChangeSpeed(current_speed);
        }
        else
        {

            hm.ChangeSpeed(0f);


            if (!anim_obj.GetComponent<Animation>()["back_to_bike"].enabled)
            {


                {

                    if (play_anim_normal)
                    {
                        anim_obj.GetComponent<Animation>()["back_to_bike"].speed = 1f;
                        anim_obj.GetComponent<Animation>().Play("back_to_bike");
                        Invoke("play_slow_run_anim", anim_obj.GetComponent<Animation>()["back_to_bike"].length);
                    }
                    else
                    {
                        anim_obj.GetComponent<Animation>()["back_to_bike"].speed = 1f;
                        anim_obj.GetComponent<Animation>().Play("back_to_bike");
                        Invoke("play_slow_run_anim", anim_obj.GetComponent<Animation>()["back_to_bike"].length);



                    }




                }

            }




        }


    }



    /// <summary>
    /// Returns the cached copy, not hoMove.speed, so changes made by
    /// set_speed_as_hit_by_other_biker show only after the next Update re-reads it.
    /// </summary>
    public float speed_now()
    {

        return current_speed;

    }








    private float movement_in_x;

    private float rotation_in_z;

    private CharacterController cc;
    private Vector3 velacity;





    /// <summary>
    /// Each bike's Start overwrites it, so with several bikes it holds whichever bike started last.
    /// </summary>
    public static Show_turning_heavy instance;

    /// <summary>
    /// Adds s to hoMove speed, but a hit that does not add and would leave 5 or less sets the speed
    /// to 5 instead. E.g. speed 20 and s = -25 gives 5; speed 10 and s = 25 gives 35.
    /// </summary>
    public void set_speed_as_hit_by_other_biker(int s)
    {

        

        if ((hm.speed - Mathf.Abs(s)) > 5f || s > 0)
        {

            hm.speed += s;

        }
        else
        {
            hm.speed = 5f;
        }

    }

}
