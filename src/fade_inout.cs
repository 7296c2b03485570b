/*
 * Fades this object's black Image in from alpha 0 at val per second each time the object is
 * enabled. It fades the Image back out once alpha passes 1, and deactivates the object when alpha
 * drops below 0.
 */
using UnityEngine;
using UnityEngine.UI;


public class fade_inout : MonoBehaviour {

	float a;
	public float val;
	float change;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		a = gameObject.GetComponent<Image> ().color.a;
		if (a > 1)
			change = -val;
		else if (a < 0)
			disable ();

		a += change * Time.deltaTime;
		gameObject.GetComponent<Image> ().color = new Color(0,0,0,a);


	}

	void OnEnable()
	{
		gameObject.GetComponent<Image> ().color = new Color(0,0,0,0);
		change = val;
	}

	void disable()
	{
		gameObject.SetActive(false);
	}
}
