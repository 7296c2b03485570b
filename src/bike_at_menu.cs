/*
 * Loops a menu showcase of a bike. Enabling schedules a cycle that plays the movement clip here
 * and a run clip on anim_obj, picks random bike and rider textures, then queues the stop and
 * restart clips. Each frame the engine sound follows the movement clip's normalized time, and near
 * the clip's end the cycle starts over. Disabling cancels the queued calls.
 */
using UnityEngine;

public class bike_at_menu : MonoBehaviour {
    public GameObject anim_obj;

    public GameObject bike_obj;
    public GameObject biker_obj;

    public int invoke_timer;
    public Texture[] bike;
    public Texture[] biker;
    public float timer_to_stop;
    public float timer_to_run;

    public GameObject footshadow;

    public GameObject Engine_sound_obj; AudioSource Engine_sound;
    Animation anim;
    /// <summary>
    /// Each queued callback checks this, so one that fires after OnDisable does nothing.
    /// </summary>
    bool can_invoke;

    AnimationState state;

    Animation menuAnim;

    bool soundCtrl;

    bool isMenu;

    void Start()
    {
        isMenu = true;
        Engine_sound = Engine_sound_obj.GetComponent<AudioSource>();
        menuAnim = gameObject.GetComponent<Animation>();
        // This must be read before the play_engine_sound call below, which needs this state.
        state = menuAnim.GetComponent<Animation>()["Movement_at_menu"];
        play_engine_sound();

        if (PlayerPrefs.GetInt("Sound", 0) == 0)
        {
            Engine_sound_obj.GetComponent<AudioSource>().Play();
        }
        else if (PlayerPrefs.GetInt("Sound", 0) == 1)
        {
            Engine_sound_obj.GetComponent<AudioSource>().Stop();
        }
    }
    void Update()
    {
        play_engine_sound();
        // Resetting to 0 just before the clip ends and rerunning invoked_func restarts the cycle
        // with new textures.
        if (isMenu && state.normalizedTime > 0.95f)
        {
            state.normalizedTime = 0f;
            invoked_func();
        }
    }
    void play_engine_sound()
    {
        // At normalized time 0.05 pitch is 0.25 and volume 0.95; at 0.2 the middle band sets 0.15
        // and 0.8; at 0.6 pitch is 0.6 and volume 0.4.
        Engine_sound.pitch = state.normalizedTime;
        Engine_sound.volume = 1 - state.normalizedTime;
        if (state.normalizedTime > 0.13 && state.normalizedTime < 0.43)
        {
            Engine_sound.pitch = 0.15f;
            Engine_sound.volume = 0.8f;
        }
        if (state.normalizedTime < 0.13)
        {
            Engine_sound.pitch = 0.3f - state.normalizedTime;
        }
    }

    void OnEnable()
    {
        isMenu = true;
        Invoke("invoked_func", invoke_timer);
        can_invoke = true;
        footshadow.SetActive(true);
    }
    void invoked_func()
    {
        if (can_invoke)
        {
            gameObject.GetComponent<Animation>().Play("Movement_at_menu", PlayMode.StopAll);
            anim_obj.GetComponent<Animation>().Play("slow_run", PlayMode.StopAll);

            // Integer Random.Range excludes the upper bound, so the index stays in range; each
            // array needs at least one texture.
            int a=Random.Range(0, bike.Length);
            bike_obj.GetComponent<Renderer>().material.mainTexture = bike[a];
            a = Random.Range(0, biker.Length);
            biker_obj.GetComponent<Renderer>().material.mainTexture = biker[a];

            Invoke("play_stop_anim", timer_to_stop);
            Invoke("play_run_anim", timer_to_run);
        }
    }
    void play_stop_anim()
    {
        if (can_invoke)
        {
            anim_obj.GetComponent<Animation>().Play("stop_run", PlayMode.StopAll);
        }
        soundCtrl = false;
    }
    void play_run_anim()
    {
        if (can_invoke)
        {
            anim_obj.GetComponent<Animation>().Play("start_run", PlayMode.StopAll);
        }
        soundCtrl = true;
    }
    void OnDisable()
    {
        isMenu = false;
        can_invoke = false;
        CancelInvoke("invoked_func");
        CancelInvoke("play_stop_anim");
        CancelInvoke("play_run_anim");
        footshadow.SetActive(false);
    }
}
