/*
 * Stops its hoMove once, when local x crosses greater_this_this. With in_negative_values true it
 * stops when x rises above the value, otherwise when x falls below it. After that update_needed
 * stays false and Update does nothing.
 */
using UnityEngine;

public class set_bike_to_start_move : MonoBehaviour {


    public float greater_this_this;
    private bool update_needed;

    public bool in_negative_values;
	// Use this for initialization
	void Start () {

        update_needed = true;

	}
	
	// Update is called once per frame
	void Update () {

        if (update_needed)
        {
            if (in_negative_values)
            {
                if (transform.localPosition.x > greater_this_this)
                {
                    update_needed = false;
                    GetComponent<hoMove>().ChangeSpeed(0f);

                }
            }
            else
            {
                if (transform.localPosition.x < greater_this_this)
                {
                    update_needed = false;
                    GetComponent<hoMove>().ChangeSpeed(0f);

                }
            }
        }
	}
}
