/*
 * Hides the renderer two seconds after finding it enabled; once blocks duplicate timers until the
 * hide resets it.
 */
using UnityEngine;

public class meshRendFalse : MonoBehaviour {
private bool once;
private void Start() {
    once = false;
}
private void Update() {
    if (gameObject.GetComponent<Renderer>().enabled && !once) {
        Invoke("makefalse", 2f);
        once = true;
    }
}
private void makefalse() {
    gameObject.GetComponent<Renderer>().enabled = false;
    once = false;
}
}
