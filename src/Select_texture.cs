/*
 * Gives the bike and rider random textures on start, choosing from the first 5 bike and the first
 * 10 rider textures.
 */
using UnityEngine;

public class Select_texture : MonoBehaviour {
    public Texture[] bike;
    public Texture[] biker;
    // Use this for initialization
    void Start()
    {
        int q = Random.Range(0, 5);
        gameObject.transform.FindChild("bike_crb").GetComponent<Renderer>().material.mainTexture = bike[q];
        q = Random.Range(0, 10);
        gameObject.transform.FindChild("biker-v3").GetComponent<Renderer>().material.mainTexture = biker[q];
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void invoked_func()
    {
        // Runs Start again after 5 seconds, which draws fresh textures.
        Invoke("Start",5f);
    }
}
