using UnityEngine;

/// <summary>
/// Has no behaviour; the methods are empty.
/// </summary>
public class startupCams : MonoBehaviour {
public startupCams() {
}
private void Start() {
}
private void Update() {
}
}
