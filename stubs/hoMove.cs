// Stand-in for hoMove, the waypoint path mover of an outside asset that can't be had here.
// Written from its callers: it moves its object along its path's waypoints in order.
using UnityEngine;

/// <summary>
/// Moves this object toward the path's waypoints in order at speed units per second, facing the way
/// it goes, and loops to the first after the last. The path's children are its waypoints.
/// </summary>
public class hoMove : MonoBehaviour
{
	public Transform path;
	public float speed = 10f;
	public int currentPoint;

	public void ChangeSpeed(float value)
	{
		speed = value;
	}

	/// <summary>The waypoint this object is heading for.</summary>
	public GameObject get_current_way_point()
	{
		return path.GetChild(currentPoint).gameObject;
	}

	void Update()
	{
		float step = speed * Time.deltaTime;
		for (int i = 0; i < path.childCount && step > 0f; i++)
		{
			Vector3 to = path.GetChild(currentPoint).position - transform.position;
			if (to.magnitude > step)
			{
				transform.rotation = Quaternion.LookRotation(to);
				transform.position += to.normalized * step;
				return;
			}
			transform.position += to;
			step -= to.magnitude;
			currentPoint = (currentPoint + 1) % path.childCount;
		}
	}
}
