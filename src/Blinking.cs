using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// While enabled, blinks this object's Image between opaque and clear every interval seconds.
/// fadout enables it on the object named "brake" once its fade is over.
/// </summary>
public class Blinking : MonoBehaviour {

	public float interval = 0.5f;
	float timer;

	void Update () {
		timer += Time.deltaTime;
		if (timer >= interval)
		{
			timer = 0f;
			Color c = GetComponent<Image> ().color;
			c.a = c.a > 0.5f ? 0f : 1f;
			GetComponent<Image> ().color = c;
		}
	}
}
