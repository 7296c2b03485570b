using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// White overlay that pulses between clear and about 0.95 alpha for as long as it stays active.
/// </summary>
public class fade_inout_const : MonoBehaviour {

	float a;
	public float val;
	float change;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		a = gameObject.GetComponent<Image> ().color.a;
		// change starts at zero, so a starting alpha between 0 and 0.95 never moves.
		if (a > 0.95f)
			change = -val;
		else if (a < 0)
			change = val;

		a += change * Time.deltaTime;
		gameObject.GetComponent<Image> ().color = new Color(1,1,1,a);


	}
}
