/*
 * Menu button handlers: the two mode buttons store Knock_out, Race and Laps in PlayerPrefs, then
 * swap the mode panel for the level panel; each level button loads its scene by name.
 */
using UnityEngine;

public class loading_script : MonoBehaviour {
	public GameObject mode, level;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Writes Laps 1 here and 2 in load_race; the waypoint tracker reads it in Start as total_laps.
	/// </summary>
	public void load_lnock_out(){
		PlayerPrefs.SetInt ("Knock_out", 1);
		PlayerPrefs.SetInt ("Race", 0);
		PlayerPrefs.SetInt ("Laps", 1);
		mode.SetActive (false);
		level.SetActive (true);
	}

	public void load_race(){
		PlayerPrefs.SetInt ("Knock_out", 0);
		PlayerPrefs.SetInt ("Race", 1);
		PlayerPrefs.SetInt ("Laps", 2);
		mode.SetActive (false);
		level.SetActive (true);
	}

	//------------------ Level loading functions -------------------//

	public void load_l_1(){
		Application.LoadLevel ("Level_1");
	}

	public void load_l_2(){
		Application.LoadLevel ("Level_2");
	}

	public void load_l_3(){
		Application.LoadLevel ("Level_3");
	}

	public void load_l_4(){
		Application.LoadLevel ("Level_4");
	}
}
