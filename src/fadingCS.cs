using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Menu fade: fadeoutFtn fades this object's Image to opaque. Show_turning_heavy calls it once
/// when the demo rider passes waypoint 100-101; fadeOUT keeps it from being called again.
/// </summary>
public class fadingCS : MonoBehaviour {

	public static fadingCS instance;
	public bool fadeOUT;
	public float speed = 1f;

	void Awake () {
		instance = this;
	}

	void Update () {
		if (fadeOUT && GetComponent<Image> ().color.a < 1f)
		{
			Color c = GetComponent<Image> ().color;
			c.a = Mathf.Clamp (c.a + speed * Time.deltaTime, 0f, 1f);
			GetComponent<Image> ().color = c;
		}
	}

	public void fadeoutFtn()
	{
		fadeOUT = true;
	}
}
