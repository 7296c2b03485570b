using UnityEngine;

public class loadmenu : MonoBehaviour {
public loadmenu() {
}
/// <summary>
/// Waits 3.5 seconds before loading the "newMENU" scene.
/// </summary>
private void Start() {
    this.Invoke("loadingmenu", 3.5f);
}
private void loadingmenu() {
    Application.LoadLevel("newMENU");
}
private void Update() {
}
}
