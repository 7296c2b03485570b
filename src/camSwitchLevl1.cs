using UnityEngine;

/// <summary>
/// Level_1's camera shots: colission plays one when the player enters the zone tagged "one" to
/// "six". Each shot is an Animation clip on the camera held here.
/// </summary>
public class camSwitchLevl1 : MonoBehaviour {

	public static camSwitchLevl1 instance;
	public GameObject cam;

	void Awake () {
		instance = this;
	}

	public void playAnimOne() { cam.GetComponent<Animation> ().Play ("shot1"); }
	public void playAnimTwo() { cam.GetComponent<Animation> ().Play ("shot2"); }
	public void playAnimThree() { cam.GetComponent<Animation> ().Play ("shot3"); }
	public void playAnimFour() { cam.GetComponent<Animation> ().Play ("shot4"); }
	public void playAnimFive() { cam.GetComponent<Animation> ().Play ("shot5"); }
	public void playAnimSix() { cam.GetComponent<Animation> ().Play ("shot6"); }
}
