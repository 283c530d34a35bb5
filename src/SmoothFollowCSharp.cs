using UnityEngine;

/// <summary>
/// Follows the target at speed, looks at it, and stops within distance; ReachedDistance tells when
/// it is there.
/// </summary>
public class SmoothFollowCSharp : MonoBehaviour {
	public Transform target;
	public float distance = 10;
	public float speed = 5;
	public bool ReachedDistance;

	void LateUpdate () {
		if (target == null) {
			ReachedDistance = false;
			return;
		}
		float gap = Vector3.Distance (transform.position, target.position) - distance;
		float step = speed * Time.deltaTime;
		if (gap > 0) {
			transform.position = Vector3.MoveTowards (transform.position, target.position, gap < step ? gap : step);
		}
		ReachedDistance = gap <= step;
		transform.LookAt (target);
	}
}
