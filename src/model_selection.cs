/*
 * Runs the bike selection screen: it shows the bike chosen in bike_at_model_selection with its
 * stat bars and either a play button or a lock panel. It also handles buying a bike with stored
 * Cash or unlocking it through a rewarded ad. OnEnable builds the screen, and next_biker,
 * prev_biker and RewardCheck repeat the same lock-state refresh whenever the choice or unlock
 * state changes. Escape, back, next and move_to_inap leave for the menu scene, mode selection or
 * the in-app panel. The static storeFirstEntry makes the light intro play only once per process.
 */
using UnityEngine;
using UnityEngine.UI;

public class model_selection : MonoBehaviour {
	public GameObject own_category;
	public GameObject mode_selection_bg;
	public GameObject main_menu_bg;
	public GameObject inap_bg;
	public GameObject bike_parent;
    public GameObject bikeSounObj;
    public GameObject smokeStorm;

    public GameObject leftLight;
    public GameObject rightLight;
    public GameObject centerLight;
    public GameObject floodLight;
    public GameObject backGroundBright;
    public GameObject bottonStrip;
    public GameObject leftButton;
    public GameObject rightButton;
    public GameObject Grids;
    public GameObject Cash;
    public GameObject statsPanel;

    /// <summary>
    /// Static, so it survives scene loads: the intro animation runs on the first OnEnable only.
    /// </summary>
    public static bool storeFirstEntry;

    public Text cash_to_unlock;
	public Text total_cash;
	public Image acc_filer;
	public Image speed_filer;
	public Image handle_filler;
	public GameObject lock_panel;
	public GameObject lockGuitext;
	public GameObject purchase_btn;
	public GameObject play_btn;
	public GameObject inap_dia;
	public GameObject purchaseEffect;
	public GameObject[] Acceleration;
	public GameObject[] topSpeed;
	public GameObject[] cornering;
	public static model_selection instance;
    public GameObject FreeButton;
    public GameObject Noad;

    void Awake(){
        // Bike 0 is marked unlocked on every Awake, so it can always be played.
        PlayerPrefs.SetInt("Biker_0_unlocked", 1);
    }

	void OnEnable(){
		instance = this;
		own_category.SetActive (true);

        if (!bike_parent.activeInHierarchy)
        {
            bike_parent.SetActive(true);
        }
		bike_parent.GetComponent<bike_at_model_selection> ().enabled = true;

		total_cash.text =  "" + PlayerPrefs.GetInt ("Cash", 0);

		play_btn.SetActive (true);
		purchase_btn.SetActive (false);
        FreeButton.SetActive(false);
        lock_panel.SetActive (false);
		lockGuitext.SetActive (false);
		inap_dia.SetActive (false);
		// One value feeds all three fill bars.
		float value = bike_parent.GetComponent <bike_at_model_selection> ().get_filler_amount();
		acc_filer.fillAmount = value;
		speed_filer.fillAmount = value;
		handle_filler.fillAmount = value;

        // The first entry plays the light animations and reveals the buttons a second later
        // through StoreBtns; later entries turn everything on at once.
        if (!storeFirstEntry)
        {
            leftLight.GetComponent<Animation>().Play("leftTubblinkAnim");
            rightLight.GetComponent<Animation>().Play("righttubeAnim");
            centerLight.GetComponent<Animation>().Play("centerTubAnim");
            floodLight.GetComponent<Animation>().Play("floodLightsAnim");
            backGroundBright.GetComponent<Animation>().Play("lightsOnAnim");
            storeFirstEntry = true;
            Invoke("StoreBtns", 1);


        }
        else
        {
            leftLight.GetComponent<Image>().enabled = true;
            rightLight.GetComponent<Image>().enabled = true;
            centerLight.GetComponent<Image>().enabled = true;
            floodLight.GetComponent<Image>().enabled = true;
            backGroundBright.GetComponent<GUITexture>().enabled = true;
            bottonStrip.SetActive(true);
            leftButton.SetActive(true);
            rightButton.SetActive(true);
            Grids.SetActive(true);
            Cash.SetActive(true);
            statsPanel.SetActive(true);
            ToGameMode.instance.wooshSoundFtn();
           
        }
        // Clears the first 10 stat segments, then lights bike_num+6 acceleration segments and
        // bike_num+5 top speed and cornering segments: bike_num 2 lights 8, 7 and 7. Each array
        // needs at least 10 elements and at least bike_num+6.
        for (int i =0; i < 10; i++){
			Acceleration [i].SetActive (false);
			topSpeed [i].SetActive (false);
			cornering [i].SetActive (false);
		}
		for (int i =0; i < bike_parent.GetComponent<bike_at_model_selection> ().bike_num + 6; i++){
			Acceleration [i].SetActive (true);
		}
		for (int i =0; i < bike_parent.GetComponent<bike_at_model_selection> ().bike_num + 5; i++){
			topSpeed [i].SetActive (true);
		}
		for (int i =0; i < bike_parent.GetComponent<bike_at_model_selection> ().bike_num + 5; i++){
			cornering [i].SetActive (true);
		}

        smokeStorm.SetActive(true);
    }

    void StoreBtns()
    {
        bottonStrip.SetActive(true);
        leftButton.SetActive(true);
        rightButton.SetActive(true);
        statsPanel.SetActive(true);
        Grids.SetActive(true);
        Cash.SetActive(true);
        ToGameMode.instance.wooshSoundFtn();
       
    }
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Escape closes the topmost layer: it goes back to the menu when no dialog is open, else
		// closes the no-ad panel, else the in-app dialog, and the click sound plays in all three
		// cases.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (!inap_dia.activeSelf && !Noad.activeInHierarchy) {
				back ();
			}else if(Noad.activeInHierarchy){
                CloseNoad();
            }else {
				inap_dia.SetActive (false);
			}
			ToGameMode.instance.clickFtn ();
		}
	}

	public void next_biker(){
		bike_parent.GetComponent<bike_at_model_selection> ().next_biker ();
		float value = bike_parent.GetComponent <bike_at_model_selection> ().get_filler_amount();
		acc_filer.fillAmount = value;
		speed_filer.fillAmount = value;
		handle_filler.fillAmount = value;
		inap_dia.SetActive(false);
        // A locked bike hides play. Bike 1 always offers the free ad unlock, and bikes 2 to 4
        // offer it only when their PlayerPrefs key b2, b3 or b4 is 2; otherwise the purchase
        // button shows. Either way the price is shown.
        if (bike_parent.GetComponent<bike_at_model_selection>().is_biker_locked()) {
			play_btn.SetActive (false);
            if(bike_parent.GetComponent<bike_at_model_selection>().bike_num == 1)
            {
                FreeButton.SetActive(true);
            }else if (bike_parent.GetComponent<bike_at_model_selection>().bike_num == 2 && PlayerPrefs.GetInt("b2") == 2)
            {
                FreeButton.SetActive(true);
            }else if (bike_parent.GetComponent<bike_at_model_selection>().bike_num == 3 && PlayerPrefs.GetInt("b3") == 2)
            {
                FreeButton.SetActive(true);
            }else if (bike_parent.GetComponent<bike_at_model_selection>().bike_num == 4 && PlayerPrefs.GetInt("b4") == 2)
            {
                FreeButton.SetActive(true);
            }
            else
            {
                purchase_btn.SetActive(true);
                FreeButton.SetActive(false);
            }
			lock_panel.SetActive (true);
			lockGuitext.SetActive (true);
			int value1 = bike_parent.GetComponent<bike_at_model_selection> ().cash_to_unlock ();
			cash_to_unlock.text = "$ " + value1;
		} else {
			play_btn.SetActive (true);
			purchase_btn.SetActive (false);
            FreeButton.SetActive(false);
            lock_panel.SetActive (false);
			lockGuitext.SetActive (false);
		}
		ToGameMode.instance.clickFtn();
		// Same stat-segment refresh as OnEnable, for the newly chosen bike.
		for (int i =0; i < 10; i++){
			Acceleration [i].SetActive (false);
			topSpeed [i].SetActive (false);
			cornering [i].SetActive (false);
		}
		for (int i =0; i < bike_parent.GetComponent<bike_at_model_selection> ().bike_num + 6; i++){
			Acceleration [i].SetActive (true);
		}
		for (int i =0; i < bike_parent.GetComponent<bike_at_model_selection> ().bike_num + 5; i++){
			topSpeed [i].SetActive (true);
		}
		for (int i =0; i < bike_parent.GetComponent<bike_at_model_selection> ().bike_num + 5; i++){
			cornering [i].SetActive (true);
		}
	}

	public void prev_biker(){
		bike_parent.GetComponent<bike_at_model_selection> ().prev_biker ();
		float value = bike_parent.GetComponent <bike_at_model_selection> ().get_filler_amount();
		acc_filer.fillAmount = value;
		speed_filer.fillAmount = value;
		handle_filler.fillAmount = value;
		inap_dia.SetActive(false);
        // Same lock-state refresh as next_biker, but it also hides the purchase button whenever
        // the free button shows.
        if (bike_parent.GetComponent<bike_at_model_selection>().is_biker_locked()) {
			play_btn.SetActive (false);

            if (bike_parent.GetComponent<bike_at_model_selection>().bike_num == 1)
            {
                FreeButton.SetActive(true);
                purchase_btn.SetActive(false);
            }
            else if (bike_parent.GetComponent<bike_at_model_selection>().bike_num == 2 && PlayerPrefs.GetInt("b2") == 2)
            {
                FreeButton.SetActive(true);
                purchase_btn.SetActive(false);
            }
            else if (bike_parent.GetComponent<bike_at_model_selection>().bike_num == 3 && PlayerPrefs.GetInt("b3") == 2)
            {
                FreeButton.SetActive(true);
                purchase_btn.SetActive(false);
            }
            else if (bike_parent.GetComponent<bike_at_model_selection>().bike_num == 4 && PlayerPrefs.GetInt("b4") == 2)
            {
                FreeButton.SetActive(true);
                purchase_btn.SetActive(false);
            }
            else
            {
                purchase_btn.SetActive(true);
                FreeButton.SetActive(false);
            }
            lock_panel.SetActive (true);
			lockGuitext.SetActive (true);
			int value1 = bike_parent.GetComponent<bike_at_model_selection> ().cash_to_unlock ();
			cash_to_unlock.text = "" + value1;
		} else {
			play_btn.SetActive (true);
            FreeButton.SetActive(false);
            purchase_btn.SetActive (false);
			lock_panel.SetActive (false);
			lockGuitext.SetActive (false);
		}
		ToGameMode.instance.clickFtn();
		for (int i =0; i < 10; i++){
			Acceleration [i].SetActive (false);
			topSpeed [i].SetActive (false);
			cornering [i].SetActive (false);
		}
		for (int i =0; i < bike_parent.GetComponent<bike_at_model_selection> ().bike_num + 6; i++){
			Acceleration [i].SetActive (true);
		}
		for (int i =0; i < bike_parent.GetComponent<bike_at_model_selection> ().bike_num + 5; i++){
			topSpeed [i].SetActive (true);
		}
		for (int i =0; i < bike_parent.GetComponent<bike_at_model_selection> ().bike_num + 5; i++){
			cornering [i].SetActive (true);
		}

	}

	public void purchase(){
		int tcash = PlayerPrefs.GetInt ("Cash", 0);
		int cash_to_unlock = bike_parent.GetComponent<bike_at_model_selection> ().cash_to_unlock ();
		// Buys only when stored cash covers the price: 20000 with a price of 15000 leaves 5000,
		// which is saved before the label reads it back. Too little cash opens the in-app dialog
		// instead.
		if (tcash >= cash_to_unlock) {
			tcash = tcash - cash_to_unlock;
			bike_parent.GetComponent<bike_at_model_selection> ().unlock_bike ();
			play_btn.SetActive (true);
			purchase_btn.SetActive (false);
			lock_panel.SetActive (false);
			lockGuitext.SetActive (false);
			PlayerPrefs.SetInt ("Cash", tcash);
			total_cash.text = "" + PlayerPrefs.GetInt ("Cash", 0);
            // The unlock effect spawns 1 unit up and 1 forward of the bike's local position and is
            // destroyed after 4 seconds.
            GameObject effect = (GameObject)Instantiate(purchaseEffect, bike_parent.transform.localPosition + new Vector3(0, 1 , 1), bike_parent.transform.localRotation);
			Destroy (effect, 4);
			ToGameMode.instance.purchSoundFtn();
		} else {
			inap_dia.SetActive (true);
		}
		ToGameMode.instance.clickFtn();
	}

	public void close_inap(){
		inap_dia.SetActive (false);
		ToGameMode.instance.clickFtn();
	}

	public void back(){
		Application.LoadLevel ("newMENU");
		ToGameMode.instance.clickFtn();
	}

	public void next(){
		// Tells bike_at_model_selection which bike to play before hiding this screen and opening
		// mode selection.
		bike_parent.GetComponent<bike_at_model_selection> ().play_with_bike_num ();
		own_category.SetActive (false);
		gameObject.SetActive (false);
		mode_selection_bg.SetActive (true);
		bike_parent.SetActive (false);
        smokeStorm.SetActive(false);
		ToGameMode.instance.clickFtn();
	}

	public void move_to_inap(){
		bike_parent.SetActive (false);
		own_category.SetActive (false);
		gameObject.SetActive (false);
		inap_bg.SetActive (true);
		// Passes this screen's own object to the in-app panel.
		inap_bg.GetComponent<inap_cat> ().enable_inap (gameObject);
		ToGameMode.instance.clickFtn();
	}

	public void cash_to_check(){
		// Adds 15000 to the stored total only; the total_cash label isn't refreshed here.
		PlayerPrefs.SetInt ("Cash", PlayerPrefs.GetInt ("Cash", 0) + 15000); 
	}

    public void FreeBike()
    {
        // delayRewarded is the reward callback. When ShowRewardedVideo returns false, the no-ad
        // panel replaces the selection UI until CloseNoad runs.
        if (!AdsManager.Instance.ShowRewardedVideo(delayRewarded))
        {
            own_category.SetActive(false);
            Noad.SetActive(true);
        }
    }

    void OnApplicationPause(bool pauseStatus)
    {
        // On resume from pause, refreshes the lock UI after 0.75 s.
        if (!pauseStatus)
        {
            Invoke("RewardCheck", 0.75f);
        }
    }
    public void delayRewarded()
    {
        // The refresh is delayed 0.25 s, so it runs after unlock_bike below has taken effect.
        Invoke("RewardCheck", 0.25f);
        bike_parent.GetComponent<bike_at_model_selection>().unlock_bike();
        GameObject effect = (GameObject)Instantiate(purchaseEffect, bike_parent.transform.localPosition + new Vector3(0, 1, 1), bike_parent.transform.localRotation);
        Destroy(effect, 4);
        ToGameMode.instance.purchSoundFtn();
    }
    public void RewardCheck()
    {
        // Same lock-state refresh as next_biker.
        if (bike_parent.GetComponent<bike_at_model_selection>().is_biker_locked())
        {
            play_btn.SetActive(false);
            if (bike_parent.GetComponent<bike_at_model_selection>().bike_num == 1)
            {
                FreeButton.SetActive(true);
            }
            else if (bike_parent.GetComponent<bike_at_model_selection>().bike_num == 2 && PlayerPrefs.GetInt("b2") == 2)
            {
                FreeButton.SetActive(true);
            }
            else if (bike_parent.GetComponent<bike_at_model_selection>().bike_num == 3 && PlayerPrefs.GetInt("b3") == 2)
            {
                FreeButton.SetActive(true);
            }
            else if (bike_parent.GetComponent<bike_at_model_selection>().bike_num == 4 && PlayerPrefs.GetInt("b4") == 2)
            {
                FreeButton.SetActive(true);
            }
            else
            {
                purchase_btn.SetActive(true);
                FreeButton.SetActive(false);
            }
            lock_panel.SetActive(true);
            lockGuitext.SetActive(true);
            int value1 = bike_parent.GetComponent<bike_at_model_selection>().cash_to_unlock();
            cash_to_unlock.text = "" + value1;
        }
        
        else
        {
            play_btn.SetActive(true);
            purchase_btn.SetActive(false);
            FreeButton.SetActive(false);
            lock_panel.SetActive(false);
            lockGuitext.SetActive(false);
            // b2, b3 and b4 become 1 when Biker_1_unlocked, Biker_2_unlocked or Biker_3_unlocked
            // is 1; since the free button needs a value of 2, this stops it showing for bikes 2 to
            // 4.
            if (PlayerPrefs.GetInt("Biker_1_unlocked", 0) == 1)
            {
                PlayerPrefs.SetInt("b2", 1);
            }

            if (PlayerPrefs.GetInt("Biker_2_unlocked", 0) == 1)
            {
                PlayerPrefs.SetInt("b3", 1);
            }

            if (PlayerPrefs.GetInt("Biker_3_unlocked", 0) == 1)
            {
                PlayerPrefs.SetInt("b4", 1);
            }
        }
    }

    public void CloseNoad()
    {
        // Undoes FreeBike's panel swap when the no-ad panel closes.
        Noad.SetActive(false);
        own_category.SetActive(true);
    }
}
