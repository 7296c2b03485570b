using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fills a three-line overtake report; all three Text fields must be assigned.
/// </summary>
public class Cross_Status_report : MonoBehaviour {

	public Text crossed_by,cross_this,distt;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Values are shown exactly as passed, with no formatting.
	/// </summary>
	public void set_param(string crosed_by,string cros_this,string distance)
	{
		crossed_by.text = crosed_by;
		cross_this.text = cros_this;
		distt.text = distance;
	}
}
