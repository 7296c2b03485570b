using UnityEngine;

public class rotate_tyre : MonoBehaviour {
    public float speed;
    RectTransform rt;
    // Use this for initialization
    void Start()
    {
        rt = gameObject.GetComponent<RectTransform>();
    }

    // Update is called once per frame
    void Update()
    {
        // Spins about Z at speed degrees per second, independent of frame rate.
        rt.Rotate(0f, 0f, speed * Time.deltaTime);
    }
}
