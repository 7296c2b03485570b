using UnityEngine;

/// <summary>
/// Hides the renderer 2 seconds after it is seen to be enabled.
/// </summary>
public class meshRendFalse : MonoBehaviour {
private bool once;
public meshRendFalse() {
}
private void Start() {
    this.once = false;
}
private void Update() {
    // The once flag stops the Invoke being queued again every frame while the delay is still
    // running.
    if (this.gameObject.GetComponent<Renderer>().enabled && !this.once) {
        this.Invoke("makefalse", 2f);
        this.once = true;
    }
}
private void makefalse() {
    this.gameObject.GetComponent<Renderer>().enabled = false;
    // Resetting the flag lets the next re-enable start another 2-second hide.
    this.once = false;
}
}
