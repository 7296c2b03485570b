/*
 * Prints a log message whenever a trigger entry is reported on this object.
 */
using UnityEngine;

public class triggerScript : MonoBehaviour {
private void Start() {
}
private void Update() {
}
private void OnTriggerEnter() {
    print("Collission occurred,,,,,");
}
}
