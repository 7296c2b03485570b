/*
 * Drives a screen for choosing between VR only and VR with gamepad, storing the choice as a pair
 * of string flags in PlayerPrefs; Escape or the back button returns to track selection.
 */
using UnityEngine;
using UnityEngine.UI;

public class myGamePadselection : MonoBehaviour {

	public GameObject splashImg;
	public GameObject trackSelection;
	public GameObject GpScreen;
	public GameObject onlyVrMode;
	public GameObject VrWithGpMode;
	public GameObject vrTick;
	public GameObject GpTick;

	void Start () {

		if (PlayerControlsSwitch.isGamePadStatus) {
			onlyVrMode.SetActive(true);
			VrWithGpMode.SetActive(true);
			vrTick.SetActive(true);
			GpTick.SetActive(false);
		}
		else {
			onlyVrMode.SetActive(true);
			VrWithGpMode.SetActive(true);
			vrTick.SetActive(true);
			GpTick.SetActive(false);
			// Without a gamepad the VR-with-gamepad button is made half transparent, and vrGpClick
			// checks that alpha to ignore taps on it.
			VrWithGpMode.GetComponent<Image>().color=new Color(VrWithGpMode.GetComponent<Image>().color.r,VrWithGpMode.GetComponent<Image>().color.g,VrWithGpMode.GetComponent<Image>().color.b,0.5f);
		}
	}

	void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			backClick();
		}
	}

	public void vrOnlyClick ()
	{
		vrTick.SetActive(true);
		GpTick.SetActive(false);
		// Both keys are written together, so one reads true and the other false.
		PlayerPrefs.SetString("onlyVR","true");
		PlayerPrefs.SetString("VRwithGP","false");

	}


	public void vrGpClick ()
	{
		// Exact comparison holds because Start sets the alpha to exactly 0.5f.
		if (VrWithGpMode.GetComponent<Image>().color.a == 0.5)
				return;
	
		vrTick.SetActive(false);
		GpTick.SetActive(true);
		PlayerPrefs.SetString("onlyVR","false");
		PlayerPrefs.SetString("VRwithGP","true");


	}

	public void nextClick ()
	{
		GpScreen.SetActive(false);
	}

	public void backClick ()
	{
		GpScreen.SetActive(false);
		trackSelection.SetActive (true);
	}



}
