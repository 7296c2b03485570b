using UnityEngine;

/// <summary>
/// Counts waypoint changes on hoMove as progress for ranking; prev of -1 makes the first frame
/// count one.
/// </summary>
public class get_covered_waypoints : MonoBehaviour {
    public int prev;
    public int covered_points;
    hoMove hm;
	// Use this for initialization
	void Start () {


        hm = GetComponent<hoMove>();
        prev = -1;
        covered_points = 0;

	}
	
	// Update is called once per frame
	void Update () {
		if(prev != hm.currentPoint)
        {

            prev = hm.currentPoint;

            // Counts every change of currentPoint, including a wrap back to 0 at a new lap, so the
            // total keeps growing.
            covered_points++;


        }
	}


    public int get_covered_points()
    {


        return covered_points;
    }
}
