using UnityEngine;

[AddComponentMenu ("Camera-Control/Smooth Follow CSharp")]

public class SmoothFollowCSharp : MonoBehaviour
{
		public Transform target;
		public float distance = 10.0f;
		public float height = 5.0f;
		public float heightDamping = 2.0f;
		public float rotationDamping = 3.0f;
				void Start ()
				{
				}
		void LateUpdate ()
		{
				// Early out if we don't have a target
				if (!target)
						return;
						
				// Calculate the current rotation angles
				float wantedRotationAngle = target.eulerAngles.y;
				// Height is damped separately from yaw, so a jump shows as a lag in height while
				// the camera stays behind.
				float wantedHeight = target.position.y + height;
				
				float currentRotationAngle = transform.eulerAngles.y;
				float currentHeight = transform.position.y;
				
				// Damp the rotation around the y-axis
				currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

				// Damp the height
				currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);

				// Convert the angle into a rotation
				Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
				
				// Set the position of the camera on the x-z plane to:
				// distance meters behind the target
				transform.position = target.position;
				// Rotating Vector3.forward by the damped yaw only keeps the camera level, so
				// target pitch and roll never move it off the x-z offset.
				transform.position -= currentRotation * Vector3.forward * distance;
		
				// Set the height of the camera
				transform.position = new Vector3 (transform.position.x, currentHeight, transform.position.z);
				
				// Always look at the target
				transform.LookAt (target);
		}
}
