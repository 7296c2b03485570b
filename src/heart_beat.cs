/*
 * Pulses an Image's alpha up and down at one unit per second, reversing once the alpha passes
 * above 1 or below 0; the RGB is forced to white each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class heart_beat : MonoBehaviour {

    Image i;
    float val,alpha;
    Color c;
	// Use this for initialization
	void Start () {
        i = gameObject.GetComponent<Image>();
        c = i.color;
        val = 1;
        alpha = 0;
    }
	
	// Update is called once per frame
	void Update () {
        c = i.color;
        if (c.a > 1)
        {
            val = -1;
        }
        else if (c.a < 0)
        {
            val = 1;
        }
        alpha += val*Time.deltaTime;
        i.color = new Color(1f, 1f, 1f,alpha);
	}
}
