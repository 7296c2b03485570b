using UnityEngine;

public class all_caterogy_handler : MonoBehaviour {
    public GameObject main_cat;
    public GameObject track_Selection;
    public GameObject music_obj;
    static bool ist_time = true;
	// Use this for initialization
	void Start () {
	
        // The static flag keeps its value across scene loads, so it chooses the main category or
        // track selection for the whole process.
        if (ist_time)
        {
            main_cat.SetActive(true);
        }
        else
        {
            track_Selection.SetActive(true);
        }

        // Music key 0 means on. The volume is the main menu's saved float; the on/off int reads
        // as full.
        if (PlayerPrefs.GetInt("Music", 0) == 0)
        {
            music_obj.GetComponent<AudioSource>().Play();
            music_obj.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("Music", 1);
        }
        Time.timeScale = 1;
        if (PlayerPrefs.GetInt("ads_free", 0) == 0)
        {
            
        }
	}
    void show_Ads()
    {
        
    }
}
