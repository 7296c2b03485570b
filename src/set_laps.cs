using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the lap total beside the current lap, with 1 when no Laps value is stored.
/// </summary>
public class set_laps : MonoBehaviour {

	// Use this for initialization
	void Start () {
		gameObject.GetComponent<Text> ().text = "/ " + PlayerPrefs.GetInt ("Laps",1);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
