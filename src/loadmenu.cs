/*
 * Loads the newMENU scene 3.5 seconds after this object starts.
 */
using UnityEngine;

public class loadmenu : MonoBehaviour {
private void Start() {
    Invoke("loadingmenu", 3.5f);
}
private void loadingmenu() {
    Application.LoadLevel("newMENU");
}
private void Update() {
}
}
