/*
 * Counts a bike's laps when enemy_colission_detection reports a finish-trigger pass, and levels
 * the bike's z rotation at that moment.
 */
using UnityEngine;

public class get_covered_laps : MonoBehaviour
{

    public int laps_covered;

    // Use this for initialization
    void Start()
    {

        laps_covered = 0;

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void lap_completed()
    {

        laps_covered++;

        // Vector3.Lerp clamps t, so 30 acts as 1 and z is set straight to 0.
        gameObject.transform.localEulerAngles = Vector3.Lerp(new Vector3(gameObject.transform.localEulerAngles.x, gameObject.transform.localEulerAngles.y, gameObject.transform.localEulerAngles.z), new Vector3(gameObject.transform.localEulerAngles.x, gameObject.transform.localEulerAngles.y, 0f), 30f);
    }


    public int get_lap_completed()
    {

        return laps_covered;
    }
}
