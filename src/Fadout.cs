/*
 * Lowers the alpha of this object's white Image by change per second from the first frame, and
 * stops once it reaches 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class fadout : MonoBehaviour {

	float a;
	public float change;
	bool reqq_update;

	// Use this for initialization
	void Start () {
		reqq_update = true;
	}
	
	// Update is called once per frame
	void Update () {
		if (reqq_update) {
			a = gameObject.GetComponent<Image> ().color.a;
			if (a > 0)
				a -= change * Time.deltaTime;
			else
				disable ();
			gameObject.GetComponent<Image> ().color = new Color (1, 1, 1, a);
		}
	}

	/// <summary>
	/// Turns off the fadout component so Update stops. An object named brake then gets its Blinking
	/// component enabled.
	/// </summary>
	void disable()
	{
		gameObject.GetComponent<fadout> ().enabled = false;
		if (gameObject.name == "brake")
			gameObject.GetComponent<Blinking> ().enabled = true;
	}
}
