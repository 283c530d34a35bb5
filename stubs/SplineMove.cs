// Stand-in for SWS.splineMove, the waypoint-path asset's mover: while not paused its Update moves
// the object along pathPoints at speed, looping. No splines, no editor.
using UnityEngine;

namespace SWS
{
	public class splineMove : MonoBehaviour
	{
		public Vector3[] pathPoints = new Vector3[0];
		public float speed = 1;
		public bool paused;
		int next;

		public void ChangeSpeed (float value)
		{
			speed = value;
		}

		// A positive time resumes after it; 0 waits for Resume.
		public void Pause (float seconds)
		{
			paused = true;
			if (seconds > 0)
				Invoke ("Resume", seconds);
		}

		public void Resume ()
		{
			paused = false;
		}

		void Update ()
		{
			if (paused || pathPoints.Length == 0)
				return;
			transform.position = Vector3.MoveTowards (transform.position, pathPoints [next], speed * Time.deltaTime);
			if (Vector3.Distance (transform.position, pathPoints [next]) == 0)
				next = (next + 1) % pathPoints.Length;
		}
	}
}
