/*
 * Runs a track-selection menu for a racing game. The player sets laps (1–5) and opponents (1–11),
 * steps through four tracks, unlocks tracks with saved cash or a rewarded ad, and starts a scene.
 * Nearly all state lives in PlayerPrefs ("Laps", "Opponents", "Cash", "trackNLock",
 * "Level_N_status", "l3", "l4"), so each handler re-reads the stored value and redraws the labels,
 * helmet fills, fade overlays and play/buy/free buttons from it. In memory, trackCount holds the
 * shown track and checker blocks new switches while the outgoing track's 0.5-second reverse
 * animation runs. Click, woosh and purchase feedback calls all go through ToGameMode.instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class level_selection : MonoBehaviour
{

    /// <summary>
    /// While this screen is active, Update ignores the Escape key entirely. next() hides it again.
    /// </summary>
    public GameObject GamePadScreen;


    /// <summary>
    /// Shown together with this menu. back, next, move_to_inap and the no-ad path of FreeTrack hide
    /// it; OnEnable and CloseNoad show it again.
    /// </summary>
    public GameObject own_cat;

    /// <summary>
    /// not_enough is the panel shown when a purchase lacks cash. Escape in Update and close_inap
    /// both hide it.
    /// </summary>
    public GameObject mode_selection_bg, not_enough, inap_bg, loadinCricle;
    /// <summary>
    /// The two stepper groups are hidden in knock-out mode. Each track panel carries an Animation
    /// with a clip named "trackAnim", which trackNext and trackPrev play forwards or backwards.
    /// </summary>
    public GameObject opponents_btns, laps_btns, track1, track2, track3, track4;
    public static AsyncOperation operation;
    /// <summary>
    /// Level_N_status drives the locked_l_N, play_l_N and tap_l_N objects through
    /// either_level_locked_or_not. helmet1–helmet5 are Images whose fillAmount shows the opponent
    /// count in half-helmet steps.
    /// </summary>
    public GameObject locked_l_2, locked_l_3, locked_l_4, helmet1, helmet2, helmet3, helmet4, helmet5, tap_l_2, tap_l_3, tap_l_4;
    public GameObject play_l_2, play_l_3, play_l_4;
    /// <summary>
    /// trackNext, trackPrev and RewardCheck set playbtn, buybtn and FreeButton together, so that
    /// exactly one of the three is visible for the shown track.
    /// </summary>
    public GameObject playbtn, buybtn, purchaseEffect;


    /// <summary>
    /// next() shows splash while the scene load waits. prevFade and nextFade are shown at the lower
    /// and upper opponent limits (1 and 11); LprevFade and LnextFade do the same for laps (1 and
    /// 5).
    /// </summary>
    public GameObject splash, nextFade, prevFade, LnextFade, LprevFade;

    public Text cash, trackCashText;
    public Text laps, opponents;

    /// <summary>
    /// Index of the shown track, from 1 to 4. It wraps in trackNext and trackPrev, and BUYFtn,
    /// loadLEVELS, checkRew and RewardCheck read it to decide which track they act on.
    /// </summary>
    public int trackCount;

    /// <summary>
    /// True when a track switch may start. trackNext and trackPrev clear it, and the matching
    /// trackNFalse callback sets it back 0.5 s later, so taps made during the transition are
    /// dropped.
    /// </summary>
    public bool checker = false;

    /// <summary>
    /// FreeButton is offered for a locked track where the ad route applies. Noad is the panel shown
    /// when ShowRewardedVideo returns false.
    /// </summary>
    public GameObject FreeButton, Noad;


    /// <summary>
    /// Reassigned in every OnEnable, so it refers to the most recently enabled copy of this menu.
    /// </summary>
    public static  level_selection instance;

    void Start()
    {
        // Start runs after the first OnEnable. On first showing, it therefore overrides the laps
        // value OnEnable read from storage: both the stored "Laps" and the label end at 1.
        trackCount = 1;
        checker = true;
        // Saved right away so the "Laps" reads in the steppers start from 1.
        PlayerPrefs.SetInt("Laps", 1);
        PlayerPrefs.Save();

        laps.text = "" + 1;

        // Laps starts at its minimum, so the lower-limit overlay is shown and the upper one
        // hidden.
        LprevFade.SetActive(true);
        LnextFade.SetActive(false);
    }

    void Update()
    {
        // Escape priority runs as follows. With no panel open it goes back to mode selection. With
        // Noad open it closes that panel. Otherwise not_enough must be open, and only that panel
        // is closed.
        if (Input.GetKeyDown(KeyCode.Escape) && !GamePadScreen.activeSelf)
        {
            // Noad is tested with activeInHierarchy, so it counts as open only when its parents
            // are active as well.
            if (!not_enough.activeSelf && !Noad.activeInHierarchy)
            {
                back();
            }
            else if (Noad.activeInHierarchy)
            {
                CloseNoad();
            }
            else
            {
                not_enough.SetActive(false);
                // Plays the click feedback, as close_inap does.
                ToGameMode.instance.clickFtn();
            }

        }
    }

    /// <summary>
    /// While GamePadScreen is shown, Update stops handling Escape.
    /// </summary>
    public void toGamePadScreen()
    {
        GamePadScreen.SetActive(true);
    }

    void OnEnable()
    {
        instance = this;

        // The opponent overlays are only set here at the limits 1 and 11; for 2–10 they keep
        // whatever state they had. A missing key reads as 1 here.
        if (PlayerPrefs.GetInt("Opponents", 1) == 1)
        {
            prevFade.SetActive(true);
            nextFade.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Opponents", 1) == 11)
        {
            prevFade.SetActive(false);
            nextFade.SetActive(true);
        }

        own_cat.SetActive(true);
        // Lock icons are refreshed from Level_N_status on every showing.
        either_level_locked_or_not();
        // close_inap also plays the click feedback, so each enable triggers click and then, at the
        // end, woosh.
        close_inap();
        cash.text = "" + PlayerPrefs.GetInt("Cash", 0);


        // Knock-out mode hides both steppers, and race mode shows them. If neither flag is 1, the
        // steppers keep their previous state. The labels are refreshed from storage in every case
        // below.
        if (PlayerPrefs.GetInt("Knock_out") == 1)
        {
            opponents_btns.SetActive(false);
            laps_btns.SetActive(false);
            laps.text = "" + PlayerPrefs.GetInt("Laps", 1);
            opponents.text = "" + PlayerPrefs.GetInt("Opponents", 11);
        }
        else if (PlayerPrefs.GetInt("Race") == 1)
        {
            opponents_btns.SetActive(true);
            laps_btns.SetActive(true);
        }
        laps.text = "" + PlayerPrefs.GetInt("Laps", 1);
        opponents.text = "" + PlayerPrefs.GetInt("Opponents", 11);
        // Helmet fill rule for n opponents: helmet k is full when n ≥ 2k, half when n = 2k−1, and
        // empty otherwise. Example: n = 7 gives helmets 1–3 full, helmet 4 at 0.5 and helmet 5
        // empty. Both 10 and 11 fill all five. A stored value outside 1–11 leaves the fills
        // untouched.
        if (PlayerPrefs.GetInt("Opponents", 1) == 1)
        {

            helmet1.GetComponent<Image>().fillAmount = 0.5f;
            helmet2.GetComponent<Image>().fillAmount = 0;
            helmet3.GetComponent<Image>().fillAmount = 0;
            helmet4.GetComponent<Image>().fillAmount = 0;
            helmet5.GetComponent<Image>().fillAmount = 0;
        }
        else if (PlayerPrefs.GetInt("Opponents", 1) == 2)
        {

            helmet1.GetComponent<Image>().fillAmount = 1;
            helmet2.GetComponent<Image>().fillAmount = 0;
            helmet3.GetComponent<Image>().fillAmount = 0;
            helmet4.GetComponent<Image>().fillAmount = 0;
            helmet5.GetComponent<Image>().fillAmount = 0;
        }
        else if (PlayerPrefs.GetInt("Opponents", 1) == 3)
        {

            helmet1.GetComponent<Image>().fillAmount = 1;
            helmet2.GetComponent<Image>().fillAmount = 0.5f;
            helmet3.GetComponent<Image>().fillAmount = 0;
            helmet4.GetComponent<Image>().fillAmount = 0;
            helmet5.GetComponent<Image>().fillAmount = 0;
        }
        else if (PlayerPrefs.GetInt("Opponents", 1) == 4)
        {

            helmet1.GetComponent<Image>().fillAmount = 1;
            helmet2.GetComponent<Image>().fillAmount = 1;
            helmet3.GetComponent<Image>().fillAmount = 0;
            helmet4.GetComponent<Image>().fillAmount = 0;
            helmet5.GetComponent<Image>().fillAmount = 0;
        }
        else if (PlayerPrefs.GetInt("Opponents", 1) == 5)
        {

            helmet1.GetComponent<Image>().fillAmount = 1;
            helmet2.GetComponent<Image>().fillAmount = 1;
            helmet3.GetComponent<Image>().fillAmount = 0.5f;
            helmet4.GetComponent<Image>().fillAmount = 0;
            helmet5.GetComponent<Image>().fillAmount = 0;
        }
        else if (PlayerPrefs.GetInt("Opponents", 1) == 6)
        {

            helmet1.GetComponent<Image>().fillAmount = 1;
            helmet2.GetComponent<Image>().fillAmount = 1;
            helmet3.GetComponent<Image>().fillAmount = 1;
            helmet4.GetComponent<Image>().fillAmount = 0;
            helmet5.GetComponent<Image>().fillAmount = 0;
        }
        else if (PlayerPrefs.GetInt("Opponents", 1) == 7)
        {

            helmet1.GetComponent<Image>().fillAmount = 1;
            helmet2.GetComponent<Image>().fillAmount = 1;
            helmet3.GetComponent<Image>().fillAmount = 1;
            helmet4.GetComponent<Image>().fillAmount = 0.5f;
            helmet5.GetComponent<Image>().fillAmount = 0;
        }
        else if (PlayerPrefs.GetInt("Opponents", 1) == 8)
        {

            helmet1.GetComponent<Image>().fillAmount = 1;
            helmet2.GetComponent<Image>().fillAmount = 1;
            helmet3.GetComponent<Image>().fillAmount = 1;
            helmet4.GetComponent<Image>().fillAmount = 1;
            helmet5.GetComponent<Image>().fillAmount = 0;
        }
        else if (PlayerPrefs.GetInt("Opponents", 1) == 9)
        {

            helmet1.GetComponent<Image>().fillAmount = 1;
            helmet2.GetComponent<Image>().fillAmount = 1;
            helmet3.GetComponent<Image>().fillAmount = 1;
            helmet4.GetComponent<Image>().fillAmount = 1;
            helmet5.GetComponent<Image>().fillAmount = 0.5f;
        }
        else if (PlayerPrefs.GetInt("Opponents", 1) == 10)
        {

            helmet1.GetComponent<Image>().fillAmount = 1;
            helmet2.GetComponent<Image>().fillAmount = 1;
            helmet3.GetComponent<Image>().fillAmount = 1;
            helmet4.GetComponent<Image>().fillAmount = 1;
            helmet5.GetComponent<Image>().fillAmount = 1;
        }
        else if (PlayerPrefs.GetInt("Opponents", 1) == 11)
        {

            helmet1.GetComponent<Image>().fillAmount = 1;
            helmet2.GetComponent<Image>().fillAmount = 1;
            helmet3.GetComponent<Image>().fillAmount = 1;
            helmet4.GetComponent<Image>().fillAmount = 1;
            helmet5.GetComponent<Image>().fillAmount = 1;
        }

        ToGameMode.instance.wooshSoundFtn();
    }

    /// <summary>
    /// Adds one lap up to a cap of 5. The click plays even when the cap blocks the change.
    /// </summary>
    public void increase_laps()
    {
        // At 5 nothing is written, so repeated taps are harmless.
        if (PlayerPrefs.GetInt("Laps", 1) < 5)
        {

            PlayerPrefs.SetInt("Laps", PlayerPrefs.GetInt("Laps", 1) + 1);
            laps.text = "" + PlayerPrefs.GetInt("Laps", 1);
        }
        ToGameMode.instance.clickFtn();
        // Overlays follow the new value. Example: 4 → 5 shows LnextFade and hides LprevFade; 1 → 2
        // hides both.
        if (PlayerPrefs.GetInt("Laps", 1) == 1)
        {

            LprevFade.SetActive(true);
            LnextFade.SetActive(false);
        }
        else
            if (PlayerPrefs.GetInt("Laps", 1) == 5)
        {

            LprevFade.SetActive(false);
            LnextFade.SetActive(true);
        }
        else
        {

            LprevFade.SetActive(false);
            LnextFade.SetActive(false);
        }
    }

    /// <summary>
    /// Mirror of increase_laps with a floor of 1, using the same overlay rule afterwards.
    /// </summary>
    public void decrease_laps()
    {
        if (PlayerPrefs.GetInt("Laps", 1) > 1)
        {
            PlayerPrefs.SetInt("Laps", PlayerPrefs.GetInt("Laps", 1) - 1);
            laps.text = "" + PlayerPrefs.GetInt("Laps", 1);
        }
        ToGameMode.instance.clickFtn();
        // Example: 2 → 1 shows LprevFade and hides LnextFade.
        if (PlayerPrefs.GetInt("Laps", 1) == 1)
        {

            LprevFade.SetActive(true);
            LnextFade.SetActive(false);
        }
        else
            if (PlayerPrefs.GetInt("Laps", 1) == 5)
        {

            LprevFade.SetActive(false);
            LnextFade.SetActive(true);
        }
        else
        {

            LprevFade.SetActive(false);
            LnextFade.SetActive(false);
        }
    }

    /// <summary>
    /// Adds one opponent, from at most 10 up to 11. The bound check defaults a missing key to 11
    /// while the increment defaults to 1; once the key exists, both read the stored value. At 11
    /// nothing changes, but the 11 branch below still redraws.
    /// </summary>
    public void increase_Opponents()
    {
        if (PlayerPrefs.GetInt("Opponents", 11) < 11)
        {
            PlayerPrefs.SetInt("Opponents", PlayerPrefs.GetInt("Opponents", 1) + 1);
            opponents.text = "" + PlayerPrefs.GetInt("Opponents", 1);
        }

        // Same helmet mapping as OnEnable. Here the overlays are also set for every value:
        // prevFade at 1, nextFade at 11, and both hidden in between.
        if (PlayerPrefs.GetInt("Opponents", 1) == 1)
        {

            helmet1.GetComponent<Image>().fillAmount = 0.5f;
            helmet2.GetComponent<Image>().fillAmount = 0;
            helmet3.GetComponent<Image>().fillAmount = 0;
            helmet4.GetComponent<Image>().fillAmount = 0;
            helmet5.GetComponent<Image>().fillAmount = 0;
            prevFade.SetActive(true);
            nextFade.SetActive(false);
        }
        else
            if (PlayerPrefs.GetInt("Opponents", 1) == 2)
        {

            helmet1.GetComponent<Image>().fillAmount = 1;
            helmet2.GetComponent<Image>().fillAmount = 0;
            helmet3.GetComponent<Image>().fillAmount = 0;
            helmet4.GetComponent<Image>().fillAmount = 0;
            helmet5.GetComponent<Image>().fillAmount = 0;
            prevFade.SetActive(false);
            nextFade.SetActive(false);
        }
        else
            if (PlayerPrefs.GetInt("Opponents", 1) == 3)
        {

            helmet1.GetComponent<Image>().fillAmount = 1;
            helmet2.GetComponent<Image>().fillAmount = 0.5f;
            helmet3.GetComponent<Image>().fillAmount = 0;
            helmet4.GetComponent<Image>().fillAmount = 0;
            helmet5.GetComponent<Image>().fillAmount = 0;
            prevFade.SetActive(false);
            nextFade.SetActive(false);
        }
        else
            if (PlayerPrefs.GetInt("Opponents", 1) == 4)
        {

            helmet1.GetComponent<Image>().fillAmount = 1;
            helmet2.GetComponent<Image>().fillAmount = 1;
            helmet3.GetComponent<Image>().fillAmount = 0;
            helmet4.GetComponent<Image>().fillAmount = 0;
            helmet5.GetComponent<Image>().fillAmount = 0;
            prevFade.SetActive(false);
            nextFade.SetActive(false);
        }
        else
            if (PlayerPrefs.GetInt("Opponents", 1) == 5)
        {

            helmet1.GetComponent<Image>().fillAmount = 1;
            helmet2.GetComponent<Image>().fillAmount = 1;
            helmet3.GetComponent<Image>().fillAmount = 0.5f;
            prevFade.SetActive(false);
            nextFade.SetActive(false);
            helmet4.GetComponent<Image>().fillAmount = 0;
            helmet5.GetComponent<Image>().fillAmount = 0;
        }
        else
            if (PlayerPrefs.GetInt("Opponents", 1) == 6)
        {

            helmet1.GetComponent<Image>().fillAmount = 1;
            helmet2.GetComponent<Image>().fillAmount = 1;
            helmet3.GetComponent<Image>().fillAmount = 1;
            prevFade.SetActive(false);
            nextFade.SetActive(false);
            helmet4.GetComponent<Image>().fillAmount = 0;
            helmet5.GetComponent<Image>().fillAmount = 0;
        }
        else
            if (PlayerPrefs.GetInt("Opponents", 1) == 7)
        {

            helmet1.GetComponent<Image>().fillAmount = 1;
            helmet2.GetComponent<Image>().fillAmount = 1;
            helmet3.GetComponent<Image>().fillAmount = 1;
            helmet4.GetComponent<Image>().fillAmount = 0.5f;
            prevFade.SetActive(false);
            nextFade.SetActive(false);
            helmet5.GetComponent<Image>().fillAmount = 0;
        }
        else
            if (PlayerPrefs.GetInt("Opponents", 1) == 8)
        {
            prevFade.SetActive(false);
            nextFade.SetActive(false);
            helmet1.GetComponent<Image>().fillAmount = 1;
            helmet2.GetComponent<Image>().fillAmount = 1;
            helmet3.GetComponent<Image>().fillAmount = 1;
            helmet4.GetComponent<Image>().fillAmount = 1;
            helmet5.GetComponent<Image>().fillAmount = 0;
        }
        else
            if (PlayerPrefs.GetInt("Opponents", 1) == 9)
        {
            prevFade.SetActive(false);
            nextFade.SetActive(false);
            helmet1.GetComponent<Image>().fillAmount = 1;
            helmet2.GetComponent<Image>().fillAmount = 1;
            helmet3.GetComponent<Image>().fillAmount = 1;
            helmet4.GetComponent<Image>().fillAmount = 1;
            helmet5.GetComponent<Image>().fillAmount = 0.5f;
        }
        else
            if (PlayerPrefs.GetInt("Opponents", 1) == 10)
        {

            helmet1.GetComponent<Image>().fillAmount = 1;
            helmet2.GetComponent<Image>().fillAmount = 1;
            helmet3.GetComponent<Image>().fillAmount = 1;
            helmet4.GetComponent<Image>().fillAmount = 1;
            helmet5.GetComponent<Image>().fillAmount = 1;
            prevFade.SetActive(false);
            nextFade.SetActive(false);
        }
        else
            if (PlayerPrefs.GetInt("Opponents", 1) == 11)
        {

            helmet1.GetComponent<Image>().fillAmount = 1;
            helmet2.GetComponent<Image>().fillAmount = 1;
            helmet3.GetComponent<Image>().fillAmount = 1;
            helmet4.GetComponent<Image>().fillAmount = 1;
            helmet5.GetComponent<Image>().fillAmount = 1;
            prevFade.SetActive(false);
            nextFade.SetActive(true);
        }
        ToGameMode.instance.clickFtn();
    }

    /// <summary>
    /// Buys the shown track with cash. Track 2 costs 10000, track 3 costs 20000 and track 4 costs
    /// 30000. Cash must be strictly greater than the price: with 20000 on track 3 the purchase
    /// fails, while 25000 succeeds and leaves 5000. Track 1 and any failure show not_enough.
    /// Success writes "yes" to trackNLock, which trackNext, trackPrev and RewardCheck read as
    /// owned. Level_N_status and FreeButton are not touched.
    /// </summary>
    public void BUYFtn()
    {
        if (trackCount == 2 && PlayerPrefs.GetInt("Cash", 0) > 10000)
        {
            PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash", 0) - 10000);
            PlayerPrefs.SetString("track2Lock", "yes");
            cash.text = "" + PlayerPrefs.GetInt("Cash", 0);

            // The effect is spawned at the origin and destroyed after 4 seconds.
            GameObject obj = (GameObject)Instantiate(purchaseEffect, new Vector3(0, 0, 0), Quaternion.identity);
            Destroy(obj, 4);
            ToGameMode.instance.purchSoundFtn();
            playbtn.SetActive(true);
            buybtn.SetActive(false);
        }
        else
            if (trackCount == 3 && PlayerPrefs.GetInt("Cash", 0) > 20000)
        {
            PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash", 0) - 20000);
            PlayerPrefs.SetString("track3Lock", "yes");
            cash.text = "" + PlayerPrefs.GetInt("Cash", 0);

            GameObject obj = (GameObject)Instantiate(purchaseEffect, new Vector3(0, 0, 0), Quaternion.identity);
            Destroy(obj, 4);
            ToGameMode.instance.purchSoundFtn();
            playbtn.SetActive(true);
            buybtn.SetActive(false);
        }
        else
            if (trackCount == 4 && PlayerPrefs.GetInt("Cash", 0) > 30000)
        {
            PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash", 0) - 30000);
            PlayerPrefs.SetString("track4Lock", "yes");
            cash.text = "" + PlayerPrefs.GetInt("Cash", 0);

            GameObject obj = (GameObject)Instantiate(purchaseEffect, new Vector3(0, 0, 0), Quaternion.identity);
            Destroy(obj, 4);
            ToGameMode.instance.purchSoundFtn();
            playbtn.SetActive(true);
            buybtn.SetActive(false);
        }
        else
        {
            not_enough.SetActive(true);
        }

        ToGameMode.instance.clickFtn();
    }

    /// <summary>
    /// Mirror of increase_Opponents, going down to 1. When the key is missing, the bound check and
    /// the decrement read 11, so the first tap stores 10.
    /// </summary>
    public void decrease_Opponents()
    {
        if (PlayerPrefs.GetInt("Opponents", 11) > 1)
        {
            PlayerPrefs.SetInt("Opponents", PlayerPrefs.GetInt("Opponents", 11) - 1);
            opponents.text = "" + PlayerPrefs.GetInt("Opponents", 1);
        }
        // Same helmet and overlay mapping as increase_Opponents.
        if (PlayerPrefs.GetInt("Opponents", 1) == 1)
        {
            prevFade.SetActive(true);
            nextFade.SetActive(false);
            helmet1.GetComponent<Image>().fillAmount = 0.5f;
            helmet2.GetComponent<Image>().fillAmount = 0;
            helmet3.GetComponent<Image>().fillAmount = 0;
            helmet4.GetComponent<Image>().fillAmount = 0;
            helmet5.GetComponent<Image>().fillAmount = 0;
        }
        else
            if (PlayerPrefs.GetInt("Opponents", 1) == 2)
        {

            helmet1.GetComponent<Image>().fillAmount = 1;
            helmet2.GetComponent<Image>().fillAmount = 0;
            helmet3.GetComponent<Image>().fillAmount = 0;
            helmet4.GetComponent<Image>().fillAmount = 0;
            helmet5.GetComponent<Image>().fillAmount = 0;
            prevFade.SetActive(false);
            nextFade.SetActive(false);
        }
        else
            if (PlayerPrefs.GetInt("Opponents", 1) == 3)
        {

            helmet1.GetComponent<Image>().fillAmount = 1;
            helmet2.GetComponent<Image>().fillAmount = 0.5f;
            prevFade.SetActive(false);
            nextFade.SetActive(false);
            helmet3.GetComponent<Image>().fillAmount = 0;
            helmet4.GetComponent<Image>().fillAmount = 0;
            helmet5.GetComponent<Image>().fillAmount = 0;
        }
        else
            if (PlayerPrefs.GetInt("Opponents", 1) == 4)
        {

            helmet1.GetComponent<Image>().fillAmount = 1;
            helmet2.GetComponent<Image>().fillAmount = 1;
            prevFade.SetActive(false);
            nextFade.SetActive(false);
            helmet3.GetComponent<Image>().fillAmount = 0;
            helmet4.GetComponent<Image>().fillAmount = 0;
            helmet5.GetComponent<Image>().fillAmount = 0;
        }
        else
            if (PlayerPrefs.GetInt("Opponents", 1) == 5)
        {

            helmet1.GetComponent<Image>().fillAmount = 1;
            helmet2.GetComponent<Image>().fillAmount = 1;
            helmet3.GetComponent<Image>().fillAmount = 0.5f;
            prevFade.SetActive(false);
            nextFade.SetActive(false);
            helmet4.GetComponent<Image>().fillAmount = 0;
            helmet5.GetComponent<Image>().fillAmount = 0;
        }
        else
            if (PlayerPrefs.GetInt("Opponents", 1) == 6)
        {

            helmet1.GetComponent<Image>().fillAmount = 1;
            helmet2.GetComponent<Image>().fillAmount = 1;
            helmet3.GetComponent<Image>().fillAmount = 1;
            prevFade.SetActive(false);
            nextFade.SetActive(false);
            helmet4.GetComponent<Image>().fillAmount = 0;
            helmet5.GetComponent<Image>().fillAmount = 0;
        }
        else
            if (PlayerPrefs.GetInt("Opponents", 1) == 7)
        {
            prevFade.SetActive(false);
            nextFade.SetActive(false);
            helmet1.GetComponent<Image>().fillAmount = 1;
            helmet2.GetComponent<Image>().fillAmount = 1;
            helmet3.GetComponent<Image>().fillAmount = 1;
            helmet4.GetComponent<Image>().fillAmount = 0.5f;
            helmet5.GetComponent<Image>().fillAmount = 0;
        }
        else
            if (PlayerPrefs.GetInt("Opponents", 1) == 8)
        {
            prevFade.SetActive(false);
            nextFade.SetActive(false);
            helmet1.GetComponent<Image>().fillAmount = 1;
            helmet2.GetComponent<Image>().fillAmount = 1;
            helmet3.GetComponent<Image>().fillAmount = 1;
            helmet4.GetComponent<Image>().fillAmount = 1;
            helmet5.GetComponent<Image>().fillAmount = 0;
        }
        else
            if (PlayerPrefs.GetInt("Opponents", 1) == 9)
        {

            helmet1.GetComponent<Image>().fillAmount = 1;
            helmet2.GetComponent<Image>().fillAmount = 1;
            helmet3.GetComponent<Image>().fillAmount = 1;
            helmet4.GetComponent<Image>().fillAmount = 1;
            helmet5.GetComponent<Image>().fillAmount = 0.5f;
            prevFade.SetActive(false);
            nextFade.SetActive(false);
        }
        else
            if (PlayerPrefs.GetInt("Opponents", 1) == 10)
        {

            helmet1.GetComponent<Image>().fillAmount = 1;
            helmet2.GetComponent<Image>().fillAmount = 1;
            helmet3.GetComponent<Image>().fillAmount = 1;
            helmet4.GetComponent<Image>().fillAmount = 1;
            helmet5.GetComponent<Image>().fillAmount = 1;
            prevFade.SetActive(false);
            nextFade.SetActive(false);
        }
        else
            if (PlayerPrefs.GetInt("Opponents", 1) == 11)
        {

            helmet1.GetComponent<Image>().fillAmount = 1;
            helmet2.GetComponent<Image>().fillAmount = 1;
            helmet3.GetComponent<Image>().fillAmount = 1;
            helmet4.GetComponent<Image>().fillAmount = 1;
            helmet5.GetComponent<Image>().fillAmount = 1;
            prevFade.SetActive(false);
            nextFade.SetActive(true);
        }
        ToGameMode.instance.clickFtn();
    }

    /// <summary>
    /// Hides this menu, shows splash and loads the scene for trackCount 8 seconds later through
    /// Invoke on this component. The lock state is not checked here.
    /// </summary>
    public void next()
    {
        splash.SetActive(true);
        own_cat.SetActive(false);
        gameObject.SetActive(false);
        Invoke("loadLEVELS", 8f);
        ToGameMode.instance.clickFtn();
        GamePadScreen.SetActive(false);
    }

    /// <summary>
    /// Maps trackCount 1–4 to scenes Level_1 to Level_4. Any other value loads nothing.
    /// </summary>
    public void loadLEVELS()
    {
        if (trackCount == 1)
        {
            Application.LoadLevel("Level_1");
        }
        else if (trackCount == 2)
        {
            Application.LoadLevel("Level_2");
        }
        else if (trackCount == 3)
        {
            Application.LoadLevel("Level_3");
        }
        else if (trackCount == 4)
        {
            Application.LoadLevel("Level_4");
        }


    }

    /// <summary>
    /// Moves one track forward. The index runs 1, 2, 3, 4 and then wraps: reaching 5 resets it to
    /// 1, so this path cycles through all four tracks.
    /// </summary>
    public void trackNext()
    {
        // Drops the tap while the previous switch's animation is still running.
        if (!checker)
        {
            return;
        }
        checker = false;

        // Wraps past the last track. Example: 4 → 5 becomes 1.
        trackCount++;
        if (trackCount == 5)
        {
            trackCount = 1;
        }

        // Pattern in every branch: the incoming track's clip is rewound to time 0 at speed 1 and
        // the track is activated. The outgoing track (trackCount−1, or track 4 when landing on 1)
        // has its clip set to the end at speed −1 and played, so it runs in reverse. Its
        // trackNFalse call then hides it and reopens checker. The remaining tracks are hidden at
        // once.
        if (trackCount == 1)
        {
            track1.GetComponent<Animation>()["trackAnim"].normalizedTime = 0;
            track1.GetComponent<Animation>()["trackAnim"].speed = 1;
            track1.SetActive(true);
            track2.SetActive(false);
            track3.SetActive(false);

            track4.GetComponent<Animation>()["trackAnim"].normalizedTime = 1;
            track4.GetComponent<Animation>()["trackAnim"].speed = -1;
            track4.GetComponent<Animation>().Play("trackAnim");

            // Each branch schedules exactly one trackNFalse, so checker is released exactly once
            // per switch.
            Invoke("track4False", 0.5f);

        }
        else
            if (trackCount == 2)
        {

            track1.GetComponent<Animation>()["trackAnim"].normalizedTime = 1;
            track1.GetComponent<Animation>()["trackAnim"].speed = -1;
            track1.GetComponent<Animation>().Play("trackAnim");

            Invoke("track1False", 0.5f);

            track2.GetComponent<Animation>()["trackAnim"].normalizedTime = 0;
            track2.GetComponent<Animation>()["trackAnim"].speed = 1;
            track2.SetActive(true);
            track3.SetActive(false);
            track4.SetActive(false);
        }
        else
            if (trackCount == 3)
        {
            track1.SetActive(false);

            track2.GetComponent<Animation>()["trackAnim"].normalizedTime = 1;
            track2.GetComponent<Animation>()["trackAnim"].speed = -1;
            track2.GetComponent<Animation>().Play("trackAnim");

            Invoke("track2False", 0.5f);

            track3.GetComponent<Animation>()["trackAnim"].normalizedTime = 0;
            track3.GetComponent<Animation>()["trackAnim"].speed = 1;
            track3.SetActive(true);
            track4.SetActive(false);
        }
        else
            if (trackCount == 4)
        {
            track1.SetActive(false);
            track2.SetActive(false);

            track3.GetComponent<Animation>()["trackAnim"].normalizedTime = 1;
            track3.GetComponent<Animation>()["trackAnim"].speed = -1;
            track3.GetComponent<Animation>().Play("trackAnim");
            Invoke("track3False", 0.5f);

            track4.GetComponent<Animation>()["trackAnim"].normalizedTime = 0;
            track4.GetComponent<Animation>()["trackAnim"].speed = 1;
            track4.SetActive(true);
        }

        // Button state for the new track. A locked track 2 shows only FreeButton, never buybtn,
        // priced at 10000. Locked tracks 3 and 4 show FreeButton when "l3" or "l4" is 2, and
        // buybtn otherwise. Any unlocked track shows playbtn and an empty price text.
        if (trackCount == 2)
        {
            if (PlayerPrefs.GetString("track2Lock") != "yes")
            {
                playbtn.SetActive(false);
                buybtn.SetActive(false);
                FreeButton.SetActive(true);
                trackCashText.text = "$ " + 10000;
            }
            else
            {
                playbtn.SetActive(true);
                buybtn.SetActive(false);
                FreeButton.SetActive(false);
                trackCashText.text = "";
            }
        }
        else
            if (trackCount == 3)
        {
            if (PlayerPrefs.GetString("track3Lock") != "yes")
            {
                playbtn.SetActive(false);

                // Only the value 2 offers the free route. A missing key reads 0, which shows
                // buybtn.
                if (PlayerPrefs.GetInt("l3") == 2)
                {
                    FreeButton.SetActive(true);
                    buybtn.SetActive(false);
                }
                else
                {
                    buybtn.SetActive(true);
                    FreeButton.SetActive(false);
                }

                trackCashText.text = "$ " + 20000;
            }
            else
            {
                playbtn.SetActive(true);
                buybtn.SetActive(false);
                FreeButton.SetActive(false);
                trackCashText.text = "";
            }
        }
        else
            if (trackCount == 4)
        {
            if (PlayerPrefs.GetString("track4Lock") != "yes")
            {
                playbtn.SetActive(false);
                if (PlayerPrefs.GetInt("l4") == 2)
                {
                    FreeButton.SetActive(true);
                    buybtn.SetActive(false);
                }
                else
                {
                    buybtn.SetActive(true);
                    FreeButton.SetActive(false);
                }
                trackCashText.text = "$ " + 30000;
            }
            else
            {
                playbtn.SetActive(true);
                buybtn.SetActive(false);
                FreeButton.SetActive(false);
                trackCashText.text = "";
            }
        }
        else
            if (trackCount == 1)
        {
            // Track 1 is always playable and has no price.
            trackCashText.text = "";
            playbtn.SetActive(true);
            buybtn.SetActive(false);
            FreeButton.SetActive(false);
        }
        // Click and woosh fire even though the incoming track may still be locked.
        ToGameMode.instance.clickFtn();
        ToGameMode.instance.wooshSoundFtn();
    }

    /// <summary>
    /// trackNFalse callbacks end a switch: each hides the outgoing track after its 0.5 s reverse
    /// animation and sets checker so the next switch can start.
    /// </summary>
    public void track2False()
    {
        track2.SetActive(false);
        checker = true;
    }
    public void track1False()
    {
        track1.SetActive(false);
        checker = true;
    }
    public void track3False()
    {
        track3.SetActive(false);
        checker = true;
    }
    public void track4False()
    {
        track4.SetActive(false);
        checker = true;
    }
    /// <summary>
    /// Moves one track back. The index wraps from 0 to 4, so going back from track 1 lands on track
    /// 4.
    /// </summary>
    public void trackPrev()
    {
        // Same latch as trackNext.
        if (!checker)
        {
            return;
        }
        checker = false;

        // Example: at track 1, 1 → 0 becomes 4.
        trackCount--;
        if (trackCount == 0)
        {
            trackCount = 4;
        }

        // Mirror of trackNext's animation pattern. Here the outgoing track is trackCount+1, or
        // track 1 when landing on 4.
        if (trackCount == 1)
        {
            track1.GetComponent<Animation>()["trackAnim"].normalizedTime = 0;
            track1.GetComponent<Animation>()["trackAnim"].speed = 1;
            track1.SetActive(true);

            track2.GetComponent<Animation>()["trackAnim"].normalizedTime = 1;
            track2.GetComponent<Animation>()["trackAnim"].speed = -1;
            track2.GetComponent<Animation>().Play("trackAnim");
            Invoke("track2False", 0.5f);

            track3.SetActive(false);
            track4.SetActive(false);

        }
        else
            if (trackCount == 2)
        {


            track1.SetActive(false);

            track2.GetComponent<Animation>()["trackAnim"].normalizedTime = 0;
            track2.GetComponent<Animation>()["trackAnim"].speed = 1;
            track2.SetActive(true);

            track3.GetComponent<Animation>()["trackAnim"].normalizedTime = 1;
            track3.GetComponent<Animation>()["trackAnim"].speed = -1;
            track3.GetComponent<Animation>().Play("trackAnim");
            Invoke("track3False", 0.5f);
            track4.SetActive(false);
        }
        else
            if (trackCount == 3)
        {
            track1.SetActive(false);

            track2.SetActive(false);

            track3.GetComponent<Animation>()["trackAnim"].normalizedTime = 0;
            track3.GetComponent<Animation>()["trackAnim"].speed = 1;
            track3.SetActive(true);

            track4.GetComponent<Animation>()["trackAnim"].normalizedTime = 1;
            track4.GetComponent<Animation>()["trackAnim"].speed = -1;
            track4.GetComponent<Animation>().Play("trackAnim");
            Invoke("track4False", 0.5f);
        }
        else
            if (trackCount == 4)
        {
            track1.GetComponent<Animation>()["trackAnim"].normalizedTime = 1;
            track1.GetComponent<Animation>()["trackAnim"].speed = -1;
            track1.GetComponent<Animation>().Play("trackAnim");
            Invoke("track1False", 0.5f);

            track2.SetActive(false);
            track3.SetActive(false);

            track4.GetComponent<Animation>()["trackAnim"].normalizedTime = 0;
            track4.GetComponent<Animation>()["trackAnim"].speed = 1;
            track4.SetActive(true);
        }

        // Same button rules and prices as trackNext.
        if (trackCount == 2)
        {
            if (PlayerPrefs.GetString("track2Lock") != "yes")
            {
                playbtn.SetActive(false);
                FreeButton.SetActive(true);
                buybtn.SetActive(false);
                trackCashText.text = "$ " + 10000;
            }
            else
            {
                playbtn.SetActive(true);
                buybtn.SetActive(false);
                FreeButton.SetActive(false);
                trackCashText.text = "";
            }
        }
        else
            if (trackCount == 3)
        {
            if (PlayerPrefs.GetString("track3Lock") != "yes")
            {
                playbtn.SetActive(false);

                if (PlayerPrefs.GetInt("l3") == 2)
                {
                    FreeButton.SetActive(true);
                    buybtn.SetActive(false);
                }
                else
                {
                    buybtn.SetActive(true);
                    FreeButton.SetActive(false);
                }

                trackCashText.text = "$ " + 20000;
            }
            else
            {
                playbtn.SetActive(true);
                buybtn.SetActive(false);
                FreeButton.SetActive(false);
                trackCashText.text = "";
            }
        }
        else
            if (trackCount == 4)
        {
            if (PlayerPrefs.GetString("track4Lock") != "yes")
            {
                playbtn.SetActive(false);
                if (PlayerPrefs.GetInt("l4") == 2)
                {
                    FreeButton.SetActive(true);
                    buybtn.SetActive(false);
                }
                else
                {
                    buybtn.SetActive(true);
                    FreeButton.SetActive(false);
                }
                trackCashText.text = "$ " + 30000;
            }
            else
            {
                playbtn.SetActive(true);
                buybtn.SetActive(false);
                FreeButton.SetActive(false);
                trackCashText.text = "";
            }
        }
        else
            if (trackCount == 1)
        {
            trackCashText.text = "";
            playbtn.SetActive(true);
            buybtn.SetActive(false);
            FreeButton.SetActive(false);
        }
        ToGameMode.instance.clickFtn();
        ToGameMode.instance.wooshSoundFtn();
    }

    /// <summary>
    /// Leaves this menu for mode selection. It is also the Escape action when no panel is open.
    /// </summary>
    public void back()
    {
        own_cat.SetActive(false);
        gameObject.SetActive(false);
        mode_selection_bg.SetActive(true);
        ToGameMode.instance.clickFtn();
    }

    /// <summary>
    /// Level_N_status of 0, or a missing key, shows the lock and hides the play and tap objects;
    /// any other value does the reverse. These keys are separate from the trackNLock strings that
    /// drive playbtn and buybtn.
    /// </summary>
    void either_level_locked_or_not()
    {
        if (PlayerPrefs.GetInt("Level_2_status", 0) == 0)
        {
            locked_l_2.SetActive(true);
            play_l_2.SetActive(false);
            tap_l_2.SetActive(false);
        }
        else
        {
            locked_l_2.SetActive(false);
            play_l_2.SetActive(true);
            tap_l_2.SetActive(true);
        }

        if (PlayerPrefs.GetInt("Level_3_status", 0) == 0)
        {
            locked_l_3.SetActive(true);
            play_l_3.SetActive(false);
            tap_l_3.SetActive(false);
        }
        else
        {
            locked_l_3.SetActive(false);
            play_l_3.SetActive(true);
            tap_l_3.SetActive(true);
        }

        if (PlayerPrefs.GetInt("Level_4_status", 0) == 0)
        {
            locked_l_4.SetActive(true);
            play_l_4.SetActive(false);
            tap_l_4.SetActive(false);
        }
        else
        {
            locked_l_4.SetActive(false);
            play_l_4.SetActive(true);
            tap_l_4.SetActive(true);
        }
    }



    public void adsNewStyle()
    {
    }

    /// <summary>
    /// Direct scene loads, scheduled by the load_l_N methods below.
    /// </summary>
    public void loadLevelNEwStyle1()
    {
        Application.LoadLevel("Level_1");
    }

    public void loadLevelNEwStyle2()
    {
        Application.LoadLevel("Level_2");
    }

    public void loadLevelNEwStyle3()
    {
        Application.LoadLevel("Level_3");
    }


    public void loadLevelNEwStyle4()
    {
        Application.LoadLevel("Level_4");
    }




    /// <summary>
    /// Shows loadinCricle and loads Level_1 8 seconds later; adsNewStyle is scheduled at 4 seconds.
    /// Nothing checks the lock state first. load_l_2 to load_l_4 follow the same pattern for their
    /// scenes.
    /// </summary>
    public void load_l_1()
    {
        loadinCricle.SetActive(true);
        Invoke("adsNewStyle", 4f);
        Invoke("loadLevelNEwStyle1", 8f);
    }
    public void load_l_2()
    {
        loadinCricle.SetActive(true);
        Invoke("adsNewStyle", 4f);
        Invoke("loadLevelNEwStyle2", 8f);
    }

    public void load_l_3()
    {
        loadinCricle.SetActive(true);
        Invoke("adsNewStyle", 4f);
        Invoke("loadLevelNEwStyle3", 8f);
    }
    public void load_l_4()
    {
        loadinCricle.SetActive(true);
        Invoke("adsNewStyle", 4f);
        Invoke("loadLevelNEwStyle4", 8f);
    }

    /// <summary>
    /// Buys a level with cash through Level_N_status. num 2 costs 10000 and num 3 costs 20000. Any
    /// other num, including 1 and 4, takes the 35000 branch and sets Level_4_status. Cash must be
    /// strictly greater than the price: 40000 with num 4 leaves 5000. A failure shows not_enough.
    /// </summary>
    public void purchase_track(int num)
    {
        // Works on a local copy; the store is written once at the end.
        int temp_cash = PlayerPrefs.GetInt("Cash", 0);
        if (num == 2)
        {
            if (temp_cash > 10000)
            {
                temp_cash -= 10000;
                PlayerPrefs.SetInt("Level_2_status", 1);
                // Refreshes the lock icons at once, so the newly bought level shows as playable.
                either_level_locked_or_not();
                GameObject obj = (GameObject)Instantiate(purchaseEffect, new Vector3(0, 0, 0), Quaternion.identity);
                Destroy(obj, 4);
                ToGameMode.instance.purchSoundFtn();
                playbtn.SetActive(true);
                buybtn.SetActive(false);
            }
            else
            {
                not_enough.SetActive(true);
            }
        }
        else if (num == 3)
        {
            if (temp_cash > 20000)
            {
                temp_cash -= 20000;
                PlayerPrefs.SetInt("Level_3_status", 1);
                either_level_locked_or_not();
                GameObject obj = (GameObject)Instantiate(purchaseEffect, new Vector3(0, 0, 0), Quaternion.identity);
                Destroy(obj, 4);
                ToGameMode.instance.purchSoundFtn();
                playbtn.SetActive(true);
                buybtn.SetActive(false);
            }
            else
            {
                not_enough.SetActive(true);
            }
        }
        else
        {
            if (temp_cash > 35000)
            {
                temp_cash -= 35000;
                PlayerPrefs.SetInt("Level_4_status", 1);
                either_level_locked_or_not();
                GameObject obj = (GameObject)Instantiate(purchaseEffect, new Vector3(0, 0, 0), Quaternion.identity);
                Destroy(obj, 4);
                ToGameMode.instance.purchSoundFtn();
                playbtn.SetActive(true);
                buybtn.SetActive(false);
            }
            else
            {
                not_enough.SetActive(true);
            }
        }
        // Runs on every path. On failure temp_cash is unchanged, so the same value is written
        // back.
        PlayerPrefs.SetInt("Cash", temp_cash);
        cash.text = "" + PlayerPrefs.GetInt("Cash", 0);
        ToGameMode.instance.clickFtn();
    }

    /// <summary>
    /// Also called from OnEnable, which is why showing the menu plays a click.
    /// </summary>
    public void close_inap()
    {
        not_enough.SetActive(false);
        ToGameMode.instance.clickFtn();
    }

    /// <summary>
    /// Swaps this menu for the in-app screen and passes this GameObject to enable_inap on that
    /// screen's inap_cat component.
    /// </summary>
    public void move_to_inap()
    {
        own_cat.SetActive(false);
        gameObject.SetActive(false);
        inap_bg.SetActive(true);
        inap_bg.GetComponent<inap_cat>().enable_inap(gameObject);
        ToGameMode.instance.clickFtn();
        ToGameMode.instance.wooshSoundFtn();
    }

    /// <summary>
    /// Starts the rewarded video with checkRew as its callback. If ShowRewardedVideo returns false,
    /// Noad replaces own_cat until CloseNoad reverses it. The unlock itself happens only in
    /// checkRew.
    /// </summary>
    public void FreeTrack()
    {
        if (!AdsManager.Instance.ShowRewardedVideo(checkRew))
        {
            own_cat.SetActive(false);
            Noad.SetActive(true);
        }
    }

    void OnApplicationPause(bool pauseStatus)
    {
        // Only on resume (pauseStatus false): the buttons are redrawn from storage after 0.75 s.
        if (!pauseStatus)
        {
            Invoke("RewardCheck", 0.75f);
        }
    }

    /// <summary>
    /// Marks the shown track as owned in trackNLock and schedules RewardCheck 0.25 s later to
    /// redraw the buttons. On track 1 nothing is written, but the effect and sound still play.
    /// </summary>
    public void checkRew()
    {
        Invoke("RewardCheck", 0.25f);

        if (trackCount == 2)
        {
            PlayerPrefs.SetString("track2Lock", "yes");
        }
        else
            if (trackCount == 3)
        {
            PlayerPrefs.SetString("track3Lock", "yes");
        }
        else if (trackCount == 4)
        {
            PlayerPrefs.SetString("track4Lock", "yes");
        }
        GameObject obj = (GameObject)Instantiate(purchaseEffect, new Vector3(0, 0, 0), Quaternion.identity);
        Destroy(obj, 4);
        ToGameMode.instance.purchSoundFtn();
    }

    /// <summary>
    /// Redraws the buttons for the shown track only; each of the three chains acts just when
    /// trackCount matches, and track 1 does nothing. An owned track plays the effect and shows
    /// playbtn. A locked track follows the same rules as trackNext.
    /// </summary>
    public void RewardCheck()
    {
        if (trackCount == 2 && PlayerPrefs.GetString("track2Lock") == "yes")
        {
            GameObject obj = (GameObject)Instantiate(purchaseEffect, new Vector3(0, 0, 0), Quaternion.identity);
            Destroy(obj, 4);
            ToGameMode.instance.purchSoundFtn();
            playbtn.SetActive(true);
            buybtn.SetActive(false);
            FreeButton.SetActive(false);
            // Sets "l3" to 1 once track 2 is owned. Only a value of 2 shows FreeButton, so a
            // locked track 3 then offers buybtn.
            PlayerPrefs.SetInt("l3", 1);
        }
        else if (trackCount == 2 && PlayerPrefs.GetString("track2Lock") != "yes")
        {
            playbtn.SetActive(false);
            buybtn.SetActive(false);
            FreeButton.SetActive(true);
        }
        if (trackCount == 3 && PlayerPrefs.GetString("track3Lock") == "yes")
        {
            GameObject obj = (GameObject)Instantiate(purchaseEffect, new Vector3(0, 0, 0), Quaternion.identity);
            Destroy(obj, 4);
            ToGameMode.instance.purchSoundFtn();
            playbtn.SetActive(true);
            buybtn.SetActive(false);
            FreeButton.SetActive(false);
            // Likewise, once track 3 is owned, a locked track 4 offers buybtn.
            PlayerPrefs.SetInt("l4", 1);
        }
        else if (trackCount == 3 && PlayerPrefs.GetString("track3Lock") != "yes")
        {
            playbtn.SetActive(false);

            if (PlayerPrefs.GetInt("l3") == 2)
            {
                FreeButton.SetActive(true);
                buybtn.SetActive(false);
            }
            else
            {
                buybtn.SetActive(true);
                FreeButton.SetActive(false);
            }
        }
        if (trackCount == 4 && PlayerPrefs.GetString("track4Lock") == "yes")
        {
            GameObject obj = (GameObject)Instantiate(purchaseEffect, new Vector3(0, 0, 0), Quaternion.identity);
            Destroy(obj, 4);
            ToGameMode.instance.purchSoundFtn();
            playbtn.SetActive(true);
            buybtn.SetActive(false);
            FreeButton.SetActive(false);
        }
        else if (trackCount == 4 && PlayerPrefs.GetString("track4Lock") != "yes")
        {
            playbtn.SetActive(false);
            if (PlayerPrefs.GetInt("l4") == 2)
            {
                FreeButton.SetActive(true);
                buybtn.SetActive(false);
            }
            else
            {
                buybtn.SetActive(true);
                FreeButton.SetActive(false);
            }
        }

    }

    /// <summary>
    /// Reverses the no-ad path of FreeTrack. It is also the Escape action while Noad is open.
    /// </summary>
    public void CloseNoad()
    {
        Noad.SetActive(false);
        own_cat.SetActive(true);
    }
}
