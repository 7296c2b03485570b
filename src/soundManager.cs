/*
 * Holds no behaviour; its Start and Update methods are empty.
 */
using UnityEngine;

public class soundManager : MonoBehaviour {
private void Start() {
}
private void Update() {
}
}
