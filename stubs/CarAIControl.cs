// Stand-in for the standard assets' AI car controller: its Update drives the car straight toward
// the target at speed. No wheels, no physics.
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car
{
	public class CarAIControl : MonoBehaviour
	{
		public float speed = 10;
		Transform target;

		public void SetTarget (Transform target)
		{
			this.target = target;
		}

		void Update ()
		{
			if (target == null)
				return;
			transform.LookAt (target);
			transform.position = Vector3.MoveTowards (transform.position, target.position, speed * Time.deltaTime);
		}
	}
}
