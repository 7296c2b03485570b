using UnityEngine;

public class rotate_lock : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Spins the lock icon 80 degrees per second clockwise, independent of frame rate.
		this.transform.Rotate(0,0,-80 * Time.deltaTime); 
	}
}
