using UnityEngine;

public class healthHandler : MonoBehaviour {

	public GameObject player;
	public Camera mycamera;
	Vector3 tempPos;
	Vector3 tempPos1;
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
		tempPos = mycamera.WorldToScreenPoint (player.transform.position);

		tempPos1.y = tempPos.y / 3;
		gameObject.transform.localPosition = tempPos1 + new Vector3 (170 , 0, 0);
					}




}
