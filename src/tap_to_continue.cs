using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Dark blue image whose alpha swings up and down for a tap-to-continue prompt.
/// </summary>
public class tap_to_continue : MonoBehaviour {

	float a;
	public float val;
	float change;

	// Use this for initialization
	void Start () {
		change = val;
	}
	
	// Update is called once per frame
	void Update () {
		a = gameObject.GetComponent<Image> ().color.a;
		// The turn points are just beyond 0 and 1, so alpha goes a little past each end.
		if (a > 1)
			change = -val;
		else if (a < 0)
			change = val;

		a += change * Time.deltaTime;
		gameObject.GetComponent<Image> ().color = new Color(0,0,0.45f,a);
	}

}
