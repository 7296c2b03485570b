/*
 * Lowers the camera's local height at a random rate until it is at or below 0.25. It then jumps
 * back to a random height between 0.5 and 0.86 with a new rate, while easing local z toward -5.5.
 */
using UnityEngine;

public class road_cam : MonoBehaviour {

	public float decrease;
	public float y_pos;

	public float ist,snd;
	// Use this for initialization
	void Start () {
		decrease = Random.Range(ist,snd);
		y_pos = transform.localPosition.y;
	}
	
	// Update is called once per frame
	void Update () {
		if (y_pos > 0.25) {
			y_pos -= decrease * Time.deltaTime;
		} else {
			decrease = Random.Range (ist, snd);
			y_pos = Random.Range (0.5f, 0.86f);
		}
		transform.localPosition = new Vector3 (transform.localPosition.x, y_pos, Mathf.LerpAngle(transform.localPosition.z,-5.5f,3f * Time.deltaTime));
	}
}
