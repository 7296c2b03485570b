using UnityEngine;

/// <summary>
/// Turns the object at 20 degrees per second and drifts it through four targets in a cycle,
/// changing every 16 seconds. The first move starts at 8 seconds.
/// </summary>
public class selfrotate : MonoBehaviour {
private bool isone;
private bool istwo;
private bool isthree;
private bool isfour;
public GameObject biker;
public selfrotate() {
}
private void Start() {
    this.Invoke("changeValuesOne", 8f);
    this.Invoke("startBike", 5f);
}
private void startBike() {
    // Turns on the biker's animation 5 seconds after start.
    this.biker.GetComponent<Show_turning_heavy>().enabled = true;
}
private void Update() {
}
private void LateUpdate() {
    base.transform.Rotate(0f, 20f * Time.deltaTime, 0f);
    if (this.isone) {
        // A step of 0.1×deltaTime approaches the target slowly and never quite reaches it. At 60
        // fps, each frame closes about 0.17% of the gap.
        base.transform.localPosition = Vector3.Lerp(base.transform.localPosition, new Vector3(0f, base.transform.localPosition.y, 0f), 0.1f * Time.deltaTime);
    } else if (this.istwo) {
        base.transform.localPosition = Vector3.Lerp(base.transform.localPosition, new Vector3(1f, base.transform.localPosition.y, 0f), 0.1f * Time.deltaTime);
    } else if (this.isthree) {
        base.transform.localPosition = Vector3.Lerp(base.transform.localPosition, new Vector3(0f, base.transform.localPosition.y, 1f), 0.1f * Time.deltaTime);
    } else if (this.isfour) {
        // The fourth target is the same as the first, so the path returns to the origin before the
        // cycle repeats.
        base.transform.localPosition = Vector3.Lerp(base.transform.localPosition, new Vector3(0f, base.transform.localPosition.y, 0f), 0.1f * Time.deltaTime);
    }
}
private void changeValuesOne() {
    this.isone = true;
    this.istwo = false;
    this.isthree = false;
    this.isfour = false;
    // Each step schedules the next one, so the loop runs as long as the object stays active.
    this.Invoke("changeValuesTwo", 16f);
}
private void changeValuesTwo() {
    this.isone = false;
    this.istwo = true;
    this.isthree = false;
    this.isfour = false;
    this.Invoke("changeValuesThree", 16f);
}
private void changeValuesThree() {
    this.isone = false;
    this.istwo = false;
    this.isthree = true;
    this.isfour = false;
    this.Invoke("changeValuesFour", 16f);
}
private void changeValuesFour() {
    this.isone = false;
    this.istwo = false;
    this.isthree = false;
    this.isfour = true;
    this.Invoke("changeValuesOne", 16f);
}
}
