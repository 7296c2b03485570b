/*
 * Raises the alpha of this object's white Image at change per second, starting invoke_timer
 * seconds after Start, and stops once alpha reaches 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class fadin : MonoBehaviour {

	float a;
	public float change,invoke_timer;

	/// <summary>
	/// Stays false until the Invoke in Start fires.
	/// </summary>
	bool reqq_update;

	// Use this for initialization
	void Start () {
		reqq_update = false;
		Invoke ("invoke_func",invoke_timer);
	}
	
	// Update is called once per frame
	void Update () {
		if (reqq_update) {
			a = gameObject.GetComponent<Image>().color.a;
			if(a < 1)
				a += change * Time.deltaTime;
			else
				disable();
			gameObject.GetComponent<Image>().color = new Color(1,1,1,a);
		}
	}

	void disable()
	{
		reqq_update = false;
	}

	void invoke_func()
	{
		reqq_update = true;
	}
}
