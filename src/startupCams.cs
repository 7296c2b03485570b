/*
 * Adds no behaviour; Start and Update are both empty here.
 */
using UnityEngine;

public class startupCams : MonoBehaviour {
private void Start() {
}
private void Update() {
}
}
