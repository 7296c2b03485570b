using UnityEngine;

public class triggerScript : MonoBehaviour {
public triggerScript() {
}
private void Start() {
}
private void Update() {
}
/// <summary>
/// Only logs when a trigger is entered; the collider is not used.
/// </summary>
private void OnTriggerEnter() {
    MonoBehaviour.print("Collission occurred,,,,,");
}
}
