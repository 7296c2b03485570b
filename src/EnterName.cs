/*
 * Keeps the player's name and country in PlayerPrefs and shows them in the UI. A name panel opens
 * on first run. Empty values are replaced with a language-dependent default name and country. Text
 * is formatted one way in the scene named "newMENU" (a greeting, plus a summary line with the high
 * score) and another way in other scenes (the bare name). Start stores a static instance and
 * schedules delay one second later. Name and Country store input strings. Escape, justForActive
 * and cancelFtn open or close the panel and call into newMenu.instance, which must be set by then.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnterName : MonoBehaviour {
	/// <summary>
	/// Name and country entry panel. It opens on first run and through justForActive. It closes on
	/// Escape, through cancelFtn, and on the newMENU path of delay.
	/// </summary>
	public GameObject nameField;
	public Text playername;
	/// <summary>
	/// nameAtStart and playername always receive the same text through chained assignment.
	/// </summary>
	public Text nameAtStart;
	/// <summary>
	/// Set in Start. It stays null until an EnterName has started, and each one that starts
	/// overwrites it.
	/// </summary>
	public static EnterName instance;
	/// <summary>
	/// Summary of name, country and high score. delay writes it only in "newMENU"; cancelFtn writes
	/// it in every scene.
	/// </summary>
	public Text CountryName;
	// Use this for initialization
	void Start () {
		instance = this;
		// delay is invoked by name as a string, so renaming the method without updating this
		// string stops it being called.
		this.Invoke("delay",1f);
	
	}
	void delay()
	{
		// First run: "once" is unset, so the panel opens and the flag is saved. No name or country
		// defaults are written on this pass.
		if (PlayerPrefs.GetString ("once") != ("yes")) {


			nameField.SetActive (true);
			PlayerPrefs.SetString ("once", ("yes"));
			PlayerPrefs.Save ();
		}
		else{
			// Outside "newMENU" the stored name is shown bare. A missing name is replaced by the
			// language's guest default, which is also stored.
			if(Application.loadedLevelName!= ("newMENU")){

				if (PlayerPrefs.GetString ("playerNamee").Length != 0) {


					nameAtStart.text =  playername.text = PlayerPrefs.GetString ("playerNamee");
				} else {
					if (PlayerPrefs.GetString ("Language") == "Chinese") 
					{
						nameAtStart.text = playername.text = "客人";
						PlayerPrefs.SetString ("playerNamee", ("客人"));
					} 
					else 
					{
						nameAtStart.text = playername.text = "Guest";
						PlayerPrefs.SetString ("playerNamee", ("Guest"));
					}

				}
				PlayerPrefs.Save ();
			}else{
				
				// In "newMENU" the name is wrapped in a greeting. For example, stored "Li" in
				// English shows "Hi Li...!". The panel is closed afterwards.
				if (PlayerPrefs.GetString ("playerNamee").Length != 0) {

					if (PlayerPrefs.GetString ("Language") == "Chinese") 
					{
						nameAtStart.text = playername.text = ("你好 ")+PlayerPrefs.GetString ("playerNamee")+("...!");
					} 
					else 
					{
						nameAtStart.text = playername.text = "Hi "+PlayerPrefs.GetString ("playerNamee")+"...!";
					}

				} else {
					if (PlayerPrefs.GetString ("Language") == "Chinese") 
					{
						nameAtStart.text = playername.text = "嗨遊客...！";
						PlayerPrefs.SetString ("playerNamee", ("客人")); 
					}else{
						nameAtStart.text = playername.text = "Hi Guest...!";
					PlayerPrefs.SetString ("playerNamee", ("Guest")); 
					}
				}
				PlayerPrefs.Save ();
				nameField.SetActive (false);
			}
			// Both branches write the same country default; only the "newMENU" branch also hides
			// the panel.
			if(Application.loadedLevelName != ("newMENU")){
				if (PlayerPrefs.GetString ("countryNamee").Length != 0) {
				} else {
					if (PlayerPrefs.GetString ("Language") == "Chinese") 
					{
						PlayerPrefs.SetString ("countryNamee", "中國");
					} 
					else 
					{
						PlayerPrefs.SetString ("countryNamee", "America");
					}
				}
				PlayerPrefs.Save ();
			}else{
				if (PlayerPrefs.GetString ("countryNamee").Length != 0) {
				} else {
					if (PlayerPrefs.GetString ("Language") == "Chinese") 
					{
						PlayerPrefs.SetString ("countryNamee", "中國");
					} 
					else 
					{
						PlayerPrefs.SetString ("countryNamee", "America");
					}
				}
				PlayerPrefs.Save ();

				nameField.SetActive (false);
			}
		}
		// This also runs on the first-run pass, so the GetString defaults fill in anything not yet
		// stored. The English fallback name here is lowercase "guest", and the high score falls
		// back to 0.
		if(Application.loadedLevelName== ("newMENU")){

			if (PlayerPrefs.GetString ("Language") == "Chinese") 
			{
				CountryName.text = string.Empty+PlayerPrefs.GetString ("playerNamee","客人") + (" 从 ") + PlayerPrefs.GetString ("countryNamee","中國") + (" 高分 ") + PlayerPrefs.GetInt ("highScore", 0);
			} 
			else 
			{
				CountryName.text = string.Empty+PlayerPrefs.GetString ("playerNamee","guest") + " from " + PlayerPrefs.GetString ("countryNamee","America") + " HighScore " + PlayerPrefs.GetInt ("highScore", 0);
			}
		}
	}
 	
	// Update is called once per frame
	void Update () {
		// If the panel is open, Escape closes it and shows the greeting form whatever the scene.
		// The country default is written on every Escape press, panel open or not, and clickFtn is
		// always called.
		if(Input.GetKeyUp(KeyCode.Escape)){
			if(nameField.activeSelf){
				nameField.SetActive(false);
				if (PlayerPrefs.GetString ("playerNamee").Length != 0) {

					if (PlayerPrefs.GetString ("Language") == "Chinese") 
					{
						nameAtStart.text = playername.text = ("你好 ")+PlayerPrefs.GetString ("playerNamee")+("...!");
					} 
					else 
					{
						nameAtStart.text = playername.text = "Hi "+PlayerPrefs.GetString ("playerNamee")+"...!";
					}

				} else {
					if (PlayerPrefs.GetString ("Language") == "Chinese") 
					{
						nameAtStart.text = playername.text = "嗨遊客...！";
						PlayerPrefs.SetString ("playerNamee", ("客人")); 
					}else{
						nameAtStart.text = playername.text = "Hi Guest...!";
						PlayerPrefs.SetString ("playerNamee", ("Guest")); 
					}

				}

			}

			if (PlayerPrefs.GetString ("countryNamee").Length != 0) {
			} else {
				if (PlayerPrefs.GetString ("Language") == "Chinese") 
				{
					PlayerPrefs.SetString ("countryNamee", "中國");
				} 
				else 
				{
					PlayerPrefs.SetString ("countryNamee", "America");
				}
			}

			newMenu.instance.clickFtn ();

		}
	}
	/// <summary>
	/// name must not be null, since its Length is read.
	/// </summary>
	public void Name(string name)
	{
		// Outside "newMENU" the text shows the bare name. An empty string stores and shows the
		// language's guest default.
		if(Application.loadedLevelName!= ("newMENU")){
			if (name.Length != 0) {

				PlayerPrefs.SetString ("playerNamee", name);	
				nameAtStart.text = playername.text = name;
			} else {
				if (PlayerPrefs.GetString ("Language") == "Chinese") 
				{
					nameAtStart.text = playername.text = "客人";
					PlayerPrefs.SetString ("playerNamee", ("客人"));
				} 
				else 
				{
					nameAtStart.text = playername.text = "Guest";
					PlayerPrefs.SetString ("playerNamee", ("Guest"));
				}

			}
			PlayerPrefs.Save ();
		}else{
			// In "newMENU" the greeting form is shown. For example, Name("Li") in English stores
			// "Li" and shows "Hi Li...!". An empty string stores the guest default.
			if (name.Length != 0) {

				PlayerPrefs.SetString ("playerNamee", name);	
				if (PlayerPrefs.GetString ("Language") == "Chinese") 
				{
					nameAtStart.text = playername.text = (" 你好 ")+name+("...!");
				} 
				else 
				{
					nameAtStart.text = playername.text = "Hi "+name+"...!";
				}

			} else {
				if (PlayerPrefs.GetString ("Language") == "Chinese") 
				{
					nameAtStart.text = playername.text = "嗨遊客...！";
					PlayerPrefs.SetString ("playerNamee", ("客人")); 
				}else{
					nameAtStart.text = playername.text = "Hi Guest...!";
					PlayerPrefs.SetString ("playerNamee", ("Guest")); 
				}
			}
			PlayerPrefs.Save ();

		}
	}

	/// <summary>
	/// Both scene branches behave the same. A non-empty string is stored as given, and an empty one
	/// is replaced by the language's default country. For example, Country("") with Language
	/// "Chinese" stores "中國". The result is saved at once.
	/// </summary>
	public void Country(string namee)
	{
		if(Application.loadedLevelName!= ("newMENU")){
			if (namee.Length != 0) {
				PlayerPrefs.SetString ("countryNamee", namee);
			} else {
				if (PlayerPrefs.GetString ("Language") == "Chinese") 
				{
					PlayerPrefs.SetString ("countryNamee", "中國");
				} 
				else 
				{
					PlayerPrefs.SetString ("countryNamee", "America");
				}
			}
			PlayerPrefs.Save ();
		}else{
			if (namee.Length != 0) {
				PlayerPrefs.SetString ("countryNamee", namee);
			} else {
				if (PlayerPrefs.GetString ("Language") == "Chinese") 
				{
					PlayerPrefs.SetString ("countryNamee", "中國");
				} 
				else 
				{
					PlayerPrefs.SetString ("countryNamee", "America");
				}
			}
			PlayerPrefs.Save ();
		}
	}
	/// <summary>
	/// Reopens the panel and calls two newMenu methods, so newMenu.instance must already be set.
	/// </summary>
	public void justForActive()
	{
		nameField.SetActive(true);
		newMenu.instance.clickFtn ();
		newMenu.instance.wooshAudioFtn ();
	}
	/// <summary>
	/// Fills any missing name or country with defaults, closes the panel and rebuilds the summary
	/// line. An existing name is shown with "...!" appended and no greeting prefix.
	/// </summary>
	public void cancelFtn()
	{
		if (PlayerPrefs.GetString ("playerNamee").Length != 0) {

			nameAtStart.text = playername.text = PlayerPrefs.GetString ("playerNamee")+"...!";
				
		} else {
			if (PlayerPrefs.GetString ("Language") == "Chinese") 
			{
				nameAtStart.text = playername.text = "客人";
				PlayerPrefs.SetString ("playerNamee", ("客人")); 
			}else{
				nameAtStart.text = playername.text = "Guest";
				PlayerPrefs.SetString ("playerNamee", ("Guest")); 
			}

		}
		if (PlayerPrefs.GetString ("countryNamee").Length != 0) {
		} else
		{
			if (PlayerPrefs.GetString ("Language") == "Chinese") 
			{
				PlayerPrefs.SetString ("countryNamee", "中國");
			} 
			else 
			{
				PlayerPrefs.SetString ("countryNamee", "America");
			}
		}

		nameField.SetActive (false);
		// Same summary format as in delay, so both paths produce identical text for the same
		// stored values.
		if (PlayerPrefs.GetString ("Language") == "Chinese") 
		{
			CountryName.text = string.Empty+PlayerPrefs.GetString ("playerNamee","客人") + (" 从 ") + PlayerPrefs.GetString ("countryNamee","中國") + (" 高分 ") + PlayerPrefs.GetInt ("highScore", 0);
		} 
		else 
		{
			CountryName.text = string.Empty+PlayerPrefs.GetString ("playerNamee","guest") + " from " + PlayerPrefs.GetString ("countryNamee","America") + " HighScore " + PlayerPrefs.GetInt ("highScore", 0);
		}
		newMenu.instance.clickFtn ();

	}
}
