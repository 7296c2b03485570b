/*
 * Loads the menu scene four seconds after this object starts.
 */
using UnityEngine;

public class moveToMenu : MonoBehaviour {
private void Start() {
    Invoke("loadlevel", 4f);
}
private void loadlevel() {
    Application.LoadLevel("menu");
}
private void Update() {
}
}
