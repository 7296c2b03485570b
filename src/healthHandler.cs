using UnityEngine;

public class healthHandler : MonoBehaviour {

	public GameObject player;
	public Camera mycamera;
	Vector3 screenPos;
	Vector3 localPos;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Moves this object up the screen with the player's screen height, scaled to a third and
	/// shifted 170 units in x. For example, a screen y of 600 gives a local y of 200.
	/// </summary>
	void LateUpdate()
	{
		screenPos = mycamera.WorldToScreenPoint (player.transform.position);

		localPos.y = screenPos.y / 3;
		gameObject.transform.localPosition = localPos + new Vector3 (170 , 0, 0);
					}




}
