using UnityEngine;

public class CubeTestScript : MonoBehaviour {

	Animator animator;

	public GameObject CubeInstant;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Fires once per press, on the frame space goes down.
		if (Input.GetKeyDown ("space"))
		{

			animator = transform.GetComponent<Animator> ();


			Vector3 Current_Pos = animator.transform.localPosition;

			// Spawns at this object's local position used as a world position, with no rotation.
			Instantiate (CubeInstant, Current_Pos, Quaternion.identity);

		}

	}
}
