/*
 * Spins this object about Y at 20 degrees per second and enables the biker's Show_turning_heavy
 * component after 5 seconds. From 8 seconds on, it moves the drift target every 16 seconds through
 * the origin, x = 1, z = 1 and the origin again, in an endless chain of Invoke calls, keeping the
 * current height.
 */
using UnityEngine;

public class selfrotate : MonoBehaviour {
private bool isone;
private bool istwo;
private bool isthree;
private bool isfour;
public GameObject biker;
private void Start() {
    Invoke("changeValuesOne", 8f);
    Invoke("startBike", 5f);
}
private void startBike() {
    biker.GetComponent<Show_turning_heavy>().enabled = true;
}
private void Update() {
}
private void LateUpdate() {
    transform.Rotate(0f, 20f * Time.deltaTime, 0f);
    if (isone) {
        // The factor 0.1 times deltaTime moves only a sliver per frame, about 0.17 percent of the
        // gap at 60 fps, so roughly 80 percent of it closes in one 16-second phase.
        transform.localPosition = Vector3.Lerp(transform.localPosition, new Vector3(0f, transform.localPosition.y, 0f), 0.1f * Time.deltaTime);
    } else if (istwo) {
        transform.localPosition = Vector3.Lerp(transform.localPosition, new Vector3(1f, transform.localPosition.y, 0f), 0.1f * Time.deltaTime);
    } else if (isthree) {
        transform.localPosition = Vector3.Lerp(transform.localPosition, new Vector3(0f, transform.localPosition.y, 1f), 0.1f * Time.deltaTime);
    } else if (isfour) {
        transform.localPosition = Vector3.Lerp(transform.localPosition, new Vector3(0f, transform.localPosition.y, 0f), 0.1f * Time.deltaTime);
    }
}
private void changeValuesOne() {
    isone = true;
    istwo = false;
    isthree = false;
    isfour = false;
    Invoke("changeValuesTwo", 16f);
}
private void changeValuesTwo() {
    isone = false;
    istwo = true;
    isthree = false;
    isfour = false;
    Invoke("changeValuesThree", 16f);
}
private void changeValuesThree() {
    isone = false;
    istwo = false;
    isthree = true;
    isfour = false;
    Invoke("changeValuesFour", 16f);
}
private void changeValuesFour() {
    isone = false;
    istwo = false;
    isthree = false;
    isfour = true;
    Invoke("changeValuesOne", 16f);
}
}
