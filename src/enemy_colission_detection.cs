/*
 * Handles an opponent bike's physics contacts next to its Show_turning_heavy. Each physics step, a
 * forward ray from raycastOBJ pauses or resumes that script's steering, and the bike's local
 * height is capped per scene. A pass through the finish trigger adds a lap on the parent. After a
 * 5 s grace period, hits freeze the rigidbody, take speed from the bike or trade it with the other
 * bike, and release all but vertical motion 0.25 s later.
 */
using UnityEngine;

public class enemy_colission_detection : MonoBehaviour
{

    /// <summary>
    /// Blocks repeat lap counts: it is cleared when a lap counts and set again 2 s later by
    /// can_collide_again.
    /// </summary>
    private bool trigger_once;


    /// <summary>
    /// False for the first 5 s after Start, so no collision response runs during that time.
    /// </summary>
    private bool can_collide;

    /// <summary>
    /// The opponent frozen in the last bike-to-bike hit, kept so unfreezeY can release it too.
    /// </summary>
    private GameObject tempObj;
    void Start()
    {

        trigger_once = true;
        can_collide = false;

        Invoke("invoked", 5f);

    }

    void Update()
    {

    }


    public Transform raycastOBJ;
    private float dist;
    void FixedUpdate()
    {

        if (raycastOBJ != null)
        {
            RaycastHit hit;
            // The return value is ignored; on a miss, hit stays default with a null collider,
            // which takes the else branch.
            Physics.Raycast(raycastOBJ.position, raycastOBJ.forward, out hit);
            if (hit.collider != null && hit.collider.transform.parent != null && hit.collider.transform.parent.tag == "Opponents")
            {
                dist = Vector3.Distance(raycastOBJ.position, hit.point);

                // An opponent less than 10 units ahead pauses steering through onOppBack; a
                // farther opponent, or none, turns steering back on.
                if (dist < 10f)
                {
                    gameObject.GetComponent<Show_turning_heavy>().onOppBack();
                }
                else
                {
                    gameObject.GetComponent<Show_turning_heavy>().onOppBackBool = true;
                }

            }
            else
            {
                gameObject.GetComponent<Show_turning_heavy>().onOppBackBool = true;
            }
        }





        // The scene names differ, so at most one cap applies; e.g. in Level_1 a y of 2.5 is set to
        // 2, while Level_4 drops anything over 0.2 straight to 0.
        if (Application.loadedLevelName == "Level_4")
        {

            if (gameObject.transform.localPosition.y > 0.2f)
            {
                gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, 0f, gameObject.transform.localPosition.z);
                return;
            }

        }

        if (Application.loadedLevelName == "Level_1")
        {

            if (gameObject.transform.localPosition.y > 2.3f)
            {
                gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, 2f, gameObject.transform.localPosition.z);
                return;
            }

        }


        if (Application.loadedLevelName == "Level_2")
        {

            if (gameObject.transform.localPosition.y > 1f)
            {
                gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, 1f, gameObject.transform.localPosition.z);
                return;
            }

        }

        if (Application.loadedLevelName == "Level_3")
        {

            if (gameObject.transform.localPosition.y > 1.8f)
            {
                gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, 1.8f, gameObject.transform.localPosition.z);
                return;
            }

        }




    }




    private void invoked()
    {

        can_collide = true;
    }



    void OnTriggerEnter(Collider obj)
    {

        if (obj.transform.tag == "race_over_obj" && trigger_once)
        {

            trigger_once = false;
            // The lap count lives on the parent object's get_covered_laps.
            gameObject.transform.parent.GetComponent<get_covered_laps>().lap_completed();

            Invoke("can_collide_again", 2f);


        

        }
    }


    /// <summary>
    /// Sets every constraint except Y position on this bike and the last opponent hit, so both can
    /// only move up and down.
    /// </summary>
    void unfreezeY()
    {

        gameObject.GetComponent<Rigidbody>().constraints = ~RigidbodyConstraints.FreezePositionY;

        if(tempObj!=null)
            tempObj.GetComponent<Rigidbody>().constraints = ~RigidbodyConstraints.FreezePositionY;
    }



    void can_collide_again()
    {

        trigger_once = true;
    }


    void OnCollisionEnter(Collision obj)
    {

        if (can_collide)
        {


            // Only a bike whose cached speed is above zero reacts to the player; it loses 25, with
            // the floor of 5 from set_speed_as_hit_by_other_biker, e.g. 40 becomes 15.
            if (obj.transform.tag == "Player" && gameObject.GetComponent<Show_turning_heavy>().speed_now() > 0f)
            {

                gameObject.GetComponent<Show_turning_heavy>().set_speed_as_hit_by_other_biker(-25);

                if (gameObject.GetComponent<Show_turning_heavy>().speed_now() <= 0f)
                {

                    gameObject.GetComponent<Show_turning_heavy>().set_speed_as_hit_by_other_biker(0);
                }




                // Freezing everything and zeroing velocity stops the physics push; 0.25 s later
                // unfreezeY leaves only vertical motion free.
                gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                gameObject.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);


                Invoke("unfreezeY", .25f);










            }

            // The faster of the two riders loses 25 and the slower gains 25, so the one behind is
            // pushed on past. Both riders get this callback; the first freezes both, so the second
            // finds itself frozen and leaves the trade done once.
            if (obj.transform.tag != "Player" && obj.transform.tag != "road" && obj.transform.tag != "stones " && obj.transform.tag != "grass" && obj.transform.parent != null && obj.transform.parent.tag == "Opponents" && gameObject.GetComponent<Rigidbody>().constraints != RigidbodyConstraints.FreezeAll)
            {



                gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                gameObject.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);

                obj.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                obj.gameObject.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);

                // Kept so the delayed unfreezeY also releases the other bike.
                tempObj = obj.gameObject;

                Invoke("unfreezeY", .25f);


                if (gameObject.GetComponent<Show_turning_heavy>().speed_now() > 20f || obj.transform.GetComponent<Show_turning_heavy>().speed_now() > 20f)
                {





                    // Equal speeds take the else branch: with both at 30, this bike rises to 55
                    // and the other is set to 5, since 30 − 25 is not over 5.
                    if (gameObject.GetComponent<Show_turning_heavy>().speed_now() > obj.transform.GetComponent<Show_turning_heavy>().speed_now())
                    {


                        gameObject.GetComponent<Show_turning_heavy>().set_speed_as_hit_by_other_biker(-25);
                        obj.transform.GetComponent<Show_turning_heavy>().set_speed_as_hit_by_other_biker(25);
                    }
                    else
                    {

                        gameObject.GetComponent<Show_turning_heavy>().set_speed_as_hit_by_other_biker(25);
                        obj.transform.GetComponent<Show_turning_heavy>().set_speed_as_hit_by_other_biker(-25);
                    }
                }
                else
                {
                    if (gameObject.GetComponent<Show_turning_heavy>().speed_now() > obj.transform.GetComponent<Show_turning_heavy>().speed_now())
                    {


                        gameObject.GetComponent<Show_turning_heavy>().set_speed_as_hit_by_other_biker(-25);
                      obj.transform.GetComponent<Show_turning_heavy>().set_speed_as_hit_by_other_biker(25);
                    }
                    else
                    {
                        obj.transform.GetComponent<Show_turning_heavy>().set_speed_as_hit_by_other_biker(-25);
                        gameObject.GetComponent<Show_turning_heavy>().set_speed_as_hit_by_other_biker(25);
                    }


                }

            }
        }





    }






}
