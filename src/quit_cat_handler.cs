using UnityEngine;

public class quit_cat_handler : MonoBehaviour {
	public GameObject own_cat, menu_bg;
	// Use this for initialization

	void OnEnable(){
		own_cat.SetActive (true);
	}

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			quit_no ();
		}
	}

	public void quit_yes(){
		Application.Quit ();
	}

	/// <summary>
	/// Escape and the No button both return to the menu the same way.
	/// </summary>
	public void quit_no(){
		own_cat.SetActive (false);
		gameObject.SetActive (false);
		menu_bg.SetActive (true);
	}
}
