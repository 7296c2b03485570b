/*
 * Tracks whether a gamepad is attached, publishes the result through a static flag that other
 * screens read, and keeps a touch-controls preference in PlayerPrefs. Enabling the component
 * registers it as the static instance, shows the gamepad dialog at most once per run and reloads
 * the preference.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerControlsSwitch : MonoBehaviour
{

	public static PlayerControlsSwitch instance;
	public bool jsConnectionStatus = false;
	private bool lastJsConnectionStatus = false;
	bool varIsTouchControlsOnly = true;
	public Text statusText;
	public Text gamepad_status;
	string IsTouchControlsString = "GameControls";
	public GameObject gamepad_dialogue;
	/// <summary>
	/// Static, so clearing it in OnEnable stops the dialog from reappearing when the component is
	/// enabled again in the same run.
	/// </summary>
	public static bool is_gamePad_dialogue=true;

	public static bool isGamePadStatus;

	public bool isTouchControls
	{
		get
		{
			return varIsTouchControlsOnly;
           }
		set
		{
			varIsTouchControlsOnly = value;
			UpdateIntoPrefs ();
			
		}
		
	}

	void OnEnable ()
	{
		instance = this;
		 
		if (is_gamePad_dialogue)
		{
			if (gamepad_dialogue)
			{
				is_gamePad_dialogue=false;
				gamepad_dialogue.SetActive(true);
			}
		}
		UpdateFromPrefs ();
	}

	void Update ()
	{

		int count = 0;
		for (int i = 0; i < Input.GetJoystickNames().Length; i++)
		{

			if (Input.GetJoystickNames()[i].Equals(""))
			{
				count++;
			}
		}

		// True only when at least one reported joystick name is non-empty; two empty names give
		// count 2 and false.
		jsConnectionStatus = (Input.GetJoystickNames().Length > 0 && count < Input.GetJoystickNames().Length);

		if (jsConnectionStatus != lastJsConnectionStatus)
		{
			lastJsConnectionStatus = jsConnectionStatus;
		}

		if (Input.GetJoystickNames().Length > 0)
		{
			// The labels use only the array length, so those two empty names still show Connected,
			// and isGamePadStatus changes only when statusText is assigned.
			if (statusText) {
				statusText.text = "Connected!";
				isGamePadStatus = true;
			}
							if (gamepad_status) {
									gamepad_status.text = "Gamepad : Connected!";
							}
			

		}
		else
		{
			if (statusText) {
								statusText.text = "Disonnected!";
								isGamePadStatus = false;
						}
			if (gamepad_status) {
								gamepad_status.text = "Gamepad : Disonnected!";
						}
		}

	}
	
	

	void UpdateIntoPrefs ()
	{
		PlayerPrefs.SetInt (IsTouchControlsString, varIsTouchControlsOnly ? 1 : 0);
		PlayerPrefs.Save ();
	}
	
	void UpdateFromPrefs ()
	{
		// A missing key defaults to 1, so touch controls start enabled.
		varIsTouchControlsOnly = PlayerPrefs.GetInt (IsTouchControlsString, 1) == 1;
	}
}
