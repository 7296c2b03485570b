/*
 * Shows own_cat while remembering which panel opened it; back, also run by the Escape key, hides
 * own_cat and this object and reactivates that panel if one is set. Both call
 * ToGameMode.instance.clickFtn.
 */
using UnityEngine;
using UnityEngine.UI;

public class inap_cat : MonoBehaviour {
	public GameObject prev_bg;
	public GameObject own_cat;

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			back();
		}
	}

	public void enable_inap (GameObject prev) {
		prev_bg = prev;
		own_cat.SetActive (true);
        ToGameMode.instance.clickFtn();
    }

	public void back() {
		own_cat.SetActive (false);
		this.gameObject.SetActive (false);
		if (prev_bg != null) {
			prev_bg.SetActive (true);
		}
        ToGameMode.instance.clickFtn();
    }
}
