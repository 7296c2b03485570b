/*
 * Runs a three-step countdown on an Image: ist_invoke seconds after enabling, each step adds 0.33
 * to the fill and plays a starting sound, then schedules the next step one second later. Tracing
 * from fill 0: 0.33 with argument 1.20, then 0.66 with 1.19, then 0.99 with 0.80, and the play
 * mode starts, ending the chain.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class decrease_fill_amount_in_321 : MonoBehaviour {
    public float ist_invoke;
    public GameObject sound_obj;
    public GameObject canvas_handler;

	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnEnable()
    {
        Invoke("decreace",ist_invoke);
    }
    void decreace()
    {
        // A fill already at 0.7 or more does nothing.
        if (gameObject.GetComponent<Image>().fillAmount < 0.7f)
        {
            gameObject.GetComponent<Image>().fillAmount += 0.33f;
            if (gameObject.GetComponent<Image>().fillAmount <= 0.33f)
            {
                sound_obj.GetComponent<sounds>().play_starting_sound(1.20f);
                Invoke("decreace", 1f);
            }
            else if(gameObject.GetComponent<Image>().fillAmount <= 0.66f)
            {
                sound_obj.GetComponent<sounds>().play_starting_sound(1.19f);
                Invoke("decreace", 1f);
            }
            else
            {
                sound_obj.GetComponent<sounds>().play_starting_sound(0.80f);
                canvas_handler.GetComponent<play_mode_canvas>().activate_play_mode();
            }
        }
    }
}
