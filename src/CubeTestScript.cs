using UnityEngine;

public class CubeTestScript : MonoBehaviour {

	Animator obj;

	public GameObject CubeInstant;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Fires once per press, on the frame space goes down.
		if (Input.GetKeyDown ("space"))
		{

			obj = transform.GetComponent<Animator> ();


			Vector3 Current_Pos = obj.transform.localPosition;

			// Spawns at this object's local position used as a world position, with no rotation.
			Instantiate (CubeInstant, Current_Pos, Quaternion.identity);

		}

	}
}
