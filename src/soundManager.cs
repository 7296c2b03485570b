using UnityEngine;

/// <summary>
/// Has no behaviour; the methods are empty.
/// </summary>
public class soundManager : MonoBehaviour {
public soundManager() {
}
private void Start() {
}
private void Update() {
}
}
