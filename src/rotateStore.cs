/*
 * Turns this object about its local Z axis by -15 degrees per second, independent of frame rate.
 */
using UnityEngine;

public class rotateStore : MonoBehaviour {
private void Start() {
}
private void Update() {
    transform.Rotate(0f, 0f, -15f * Time.deltaTime);
}
}
