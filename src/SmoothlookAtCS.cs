/*
 * Turns this object toward target in LateUpdate, after other Update calls have moved the target,
 * rotating a damping-scaled share of the way each frame.
 */
using UnityEngine;

public class smoothlookAtCS : MonoBehaviour {
	
	
	public Transform target;
	public float damping = 1;
	
	private bool smooth = true;			
	
	void  Start (){}
	
	void  Update (){}
	
	void  LateUpdate (){
		if (target) {
			if (smooth) {
				var rotation = Quaternion.LookRotation(target.position - transform.position);
				transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
			}
			else{
				transform.LookAt(target);
			}
		}
	}

}
