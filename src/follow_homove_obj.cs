/*
 * Keeps a bike body trailing a separate hoMove path object. Nothing happens until that object's
 * world x passes this one's. Then, once, it sets the path's hoMove speed to 0 and enables
 * Show_turning_heavy on the child Bike. From then on, each frame eases this object's rotation at
 * rate 2 and its x and z at rate 3 toward the path object.
 */
using UnityEngine;

public class follow_homove_obj : MonoBehaviour
{


    public GameObject homove_to_follow;
    CharacterController cc;
    hoMove hm;
    // Use this for initialization
    void Start()
    {

        hm = homove_to_follow.GetComponent<hoMove>();
        start_move = false;

    }

    private bool start_move;

    public int bike_num;

    // Update is called once per frame
    void Update()
    {

        if (homove_to_follow.transform.position.x > transform.position.x && !start_move)
        {

            hm.ChangeSpeed(0f);
            start_move = true;
            transform.FindChild("Bike").GetComponent<Show_turning_heavy>().enabled = true;
        }



        if (start_move)
        {
            transform.eulerAngles = new Vector3(Mathf.LerpAngle(transform.eulerAngles.x, homove_to_follow.transform.eulerAngles.x, 2.0f * Time.deltaTime), Mathf.LerpAngle(transform.eulerAngles.y, homove_to_follow.transform.eulerAngles.y, 2.0f * Time.deltaTime), Mathf.LerpAngle(transform.eulerAngles.z, homove_to_follow.transform.eulerAngles.z, 2.0f * Time.deltaTime));



            // y is copied outright while x and z ease, so the bike always matches the path's
            // height.
            transform.position = new Vector3(Mathf.Lerp(transform.position.x, homove_to_follow.transform.position.x, 3f * Time.deltaTime), homove_to_follow.transform.position.y, Mathf.Lerp(transform.position.z, homove_to_follow.transform.position.z, 3f * Time.deltaTime));
        }


    }


    public int get_bike_num()
    {
        return bike_num;

    }
}
