/*
 * Drives this car straight toward the jeep's second child and ends the game when a Player-tagged
 * collider enters its trigger. Update does nothing until SetTarget runs, half a second after
 * Start.
 */
using UnityEngine;
using UnityEngine.UI;
public class PoliceCarNavMesh : MonoBehaviour
{
	
	public GameObject jeep;
	public NavMeshAgent Agent;
	
	private Transform target;
	public float speed;
	
	// Use this for initialization
	void Start ()
	{
		Invoke ("SetTarget", 0.5f);
	}
	
	void SetTarget ()
	{
		target = jeep.transform.GetChild (1).gameObject.transform;
	}
	
	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Player") {
			GameObject.Find ("GamePlayController").SendMessage ("GameOver");
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (target == null)
			return;
		
		float dis = Vector3.Distance (target.position, transform.position);
		Debug.Log ("Remaining Distance is " + dis);
		
		
		
		float step = speed * Time.deltaTime;
		// Beyond 4 units the car advances speed × deltaTime per frame (10 × 0.02 = 0.2 units).
		// Below 3.5 units the agent is stopped. Between the two it only turns toward the target.
		if (dis > 4f) {
			
			transform.position = Vector3.MoveTowards (transform.position, target.position, step);
			
		} else if (dis < 3.5) {
			
			Agent.Stop ();
			
		}
		
		
		
		transform.LookAt (target);
	}
}
