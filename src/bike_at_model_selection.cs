/*
 * Lets the player step through five bikes, indices 0 to 4, showing each one's bike and rider
 * textures and moving a highlight onto the matching thumbnail. Enabling resets to bike 0.
 * next_biker and prev_biker wrap around and ignore input until show_biker has run, which sets
 * can_touch_again again. Unlock state, price and the stored choice are keyed by bike_num, and bike
 * 0 needs no unlock.
 */
using UnityEngine;
using UnityEngine.UI;

public class bike_at_model_selection : MonoBehaviour
{

    public GameObject anim_obj;
    public GameObject bike_obj;
    public GameObject biker_obj;
    public GameObject bikeSelectImg;
    public GameObject img1;
    public GameObject img2;
    public GameObject img3;
    public GameObject img4;
    public GameObject img5;

    public float timer_to_stop;
    public Texture[] bike;
    public Texture[] biker;
    /// <summary>
    /// It stays false until OnEnable runs show_biker, so taps before then are ignored.
    /// </summary>
    bool can_touch_again;
    public int bike_num;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnEnable()
    {
        bike_num = 0;
        show_biker();
    }

    public void show_biker()
    {
        // Both texture arrays must hold at least five entries, since bike_num reaches 4.
        bike_obj.GetComponent<Renderer>().material.mainTexture = bike[bike_num];
        biker_obj.GetComponent<Renderer>().material.mainTexture = biker[bike_num];
        
        // Any bike_num outside 0 to 4 leaves the highlight where it was.
        if (bike_num == 0)
        {
            bikeSelectImg.transform.localPosition = img1.transform.localPosition;
        }
        else if (bike_num == 1)
        {
            bikeSelectImg.transform.localPosition = img2.transform.localPosition;
        }
        else if (bike_num == 2)
        {
            bikeSelectImg.transform.localPosition = img3.transform.localPosition; ;
        }
        else if (bike_num == 3)
        {
            bikeSelectImg.transform.localPosition = img4.transform.localPosition; ;
        }
        else if (bike_num == 4)
        {
            bikeSelectImg.transform.localPosition = img5.transform.localPosition;
        }
        play_stop_anim();
    }

    void play_stop_anim()
    {
        can_touch_again = true;
    }
    public void next_biker()
    {
        if (can_touch_again)
        {
            can_touch_again = false;
            bike_num++;
            // Modulo wraps the forward step, so 4 becomes 5 and then 0.
            bike_num %= 5;
            // Turns the bike's parent 20 degrees lower around its y axis for each step.
            bike_obj.transform.parent.localEulerAngles = new Vector3(
                bike_obj.transform.parent.localEulerAngles.x,
                bike_obj.transform.parent.localEulerAngles.y -20f,
                bike_obj.transform.parent.localEulerAngles.z);
            show_biker();
        }
    }
    public void prev_biker()
    {
        if (can_touch_again)
        {
            can_touch_again = false;
            bike_num--;
            // Stepping back from 0 wraps to the last bike, 4.
            if (bike_num == -1)
            {
                bike_num = 4;
            }
            bike_obj.transform.parent.localEulerAngles = new Vector3(
                bike_obj.transform.parent.localEulerAngles.x,
                bike_obj.transform.parent.localEulerAngles.y -20f,
                bike_obj.transform.parent.localEulerAngles.z);
            show_biker();
        }
    }
    public bool is_biker_locked()
    {
        if (bike_num == 1)
        {
            // A missing key reads as 0, so bikes 1 to 4 start locked; bike 0, and any other
            // number, is reported unlocked.
            return (PlayerPrefs.GetInt("Biker_1_unlocked", 0) == 0 ? true : false);
        }
        else if (bike_num == 2)
        {
            return (PlayerPrefs.GetInt("Biker_2_unlocked", 0) == 0 ? true : false);
        }
        else if (bike_num == 3)
        {
            return (PlayerPrefs.GetInt("Biker_3_unlocked", 0) == 0 ? true : false);
        }
        else if (bike_num == 4)
        {
            return (PlayerPrefs.GetInt("Biker_4_unlocked", 0) == 0 ? true : false);
        }
        return false;
    }
    /// <summary>
    /// Sets the current bike's unlock key to 1; for bike 0 nothing is stored.
    /// </summary>
    public void unlock_bike()
    {
        if (bike_num == 1)
        {
            PlayerPrefs.SetInt("Biker_1_unlocked", 1);
        }
        else if (bike_num == 2)
        {
            PlayerPrefs.SetInt("Biker_2_unlocked", 1);
        }
        else if (bike_num == 3)
        {
            PlayerPrefs.SetInt("Biker_3_unlocked", 1);
        }
        else if (bike_num == 4)
        {
            PlayerPrefs.SetInt("Biker_4_unlocked", 1);
        }
    }
    public void play_with_bike_num()
    {
        // Stores the current index under the Play_with_bike key.
        PlayerPrefs.SetInt("Play_with_bike", bike_num);
    }
    public int cash_to_unlock()
    {
        // Bike 0, and any index outside 1 to 4, costs 0.
        if (bike_num == 1)
        {
            return 25000;
        }
        else if (bike_num == 2)
        {
            return 38000;
        }
        else if (bike_num == 3)
        {
            return 52000;
        }
        else if (bike_num == 4)
        {
            return 73000;
        }
        return 0;
    }
    public float get_filler_amount()
    {
        // Values fall from 0.68 for bike 0 to 0 for bike 4; any other index also gets 0.68.
        if (bike_num == 1)
        {
            return 0.54f;
        }
        else if (bike_num == 2)
        {
            return 0.4f;
        }
        else if (bike_num == 3)
        {
            return 0.265f;
        }
        else if (bike_num == 4)
        {
            return 0f;
        }

        return 0.68f;
    }
    void OnDisable()
    {
        // Cancels any pending delayed calls to these methods so none fire while the selector is
        // hidden.
        CancelInvoke("show_biker");
        CancelInvoke("play_stop_anim");
    }
}
