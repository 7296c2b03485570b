using UnityEngine;

/// <summary>
/// Handles the mode selection screen: race vs knock-out,
/// persists mode preferences in PlayerPrefs.
/// </summary>
public class mode_selection : MonoBehaviour
{
    public GameObject own_category;
    public GameObject level_selection_bg;
    public GameObject model_selection_bg;
    public GameObject knock_Blur;
    public GameObject race_blur;
    public GameObject play_btn;

    private void Start()
    {
        // No-op
    }

    private void Update()
    {
        // Escape acts the same as the back button while this screen is active.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            back();
        }
    }

    private void OnEnable()
    {
        own_category.SetActive(true);
        knock_Blur.SetActive(false);
        race_blur.SetActive(false);
        play_btn.SetActive(true);
        ToGameMode.instance.wooshSoundFtn();
        Swaping.instance.startupAnim();

        // Race is the default each time the screen opens, so a knock-out flag from a previous
        // visit is not left as the only choice.
        PlayerPrefs.SetInt("Race", 1);
    }

    /// <summary>
    /// Sets mode to knock-out: 1 lap, 11 opponents.
    /// </summary>
    public void knock_out_mode()
    {
        PlayerPrefs.SetInt("Knock_out", 1);
        PlayerPrefs.SetInt("Race", 0);
        // Knock-out always overwrites Laps and Opponents, so values set for a race do not carry
        // over.
        PlayerPrefs.SetInt("Laps", 1);
        PlayerPrefs.SetInt("Opponents", 11);
    }

    /// <summary>
    /// Sets mode to race. Coming from knock-out, Laps goes back from its 1 to the race's 2.
    /// </summary>
    public void race_mode()
    {
        if (PlayerPrefs.GetInt("Knock_out") == 1)
        {
            PlayerPrefs.SetInt("Laps", 2);
        }
        PlayerPrefs.SetInt("Knock_out", 0);
        PlayerPrefs.SetInt("Race", 1);

        // GetInt returns 0 for a missing key, so a first race gets 11 opponents while a count
        // already saved is kept.
        if (PlayerPrefs.GetInt("Opponents") == 0)
        {
            PlayerPrefs.SetInt("Opponents", 11);
        }
    }

    /// <summary>
    /// Confirms the selected mode and advances to level selection.
    /// </summary>
    public void next()
    {
        // AnimCounter picks the mode shown: 0 is race, 1 is knock-out; any other value leaves the
        // screen open and saves nothing.
        if (Swaping.instance.AnimCounter == 0)
        {
            race_mode();
        }
        else if (Swaping.instance.AnimCounter == 1)
        {
            knock_out_mode();
        }
        else
        {
            return;
        }

        own_category.SetActive(false);
        // Disabling this object runs OnDisable, which hides the blurs and the play button.
        gameObject.SetActive(false);
        level_selection_bg.SetActive(true);
        ToGameMode.instance.clickFtn();
    }

    /// <summary>
    /// Returns to the model selection screen.
    /// </summary>
    public void back()
    {
        own_category.SetActive(false);
        gameObject.SetActive(false);
        model_selection_bg.SetActive(true);
        ToGameMode.instance.clickFtn();
        Swaping.instance.comSoonText.SetActive(false);
    }

    private void OnDisable()
    {
        knock_Blur.SetActive(false);
        race_blur.SetActive(false);
        play_btn.SetActive(false);
    }
}
