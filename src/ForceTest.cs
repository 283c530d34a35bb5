/*
 * Pushes its rigidbody along its local right axis with a fixed force every frame while turning it
 * about y at RotateValue degrees per second.
 */
using UnityEngine;

public class ForceTest : MonoBehaviour {
	Rigidbody rb;
	public float RotateValue;
	void Start () {
		rb = transform.GetComponent<Rigidbody>();
		 InvokeRepeating("ChangeRotation", 5.0f, 5f);
	}
	void ChangeRotation(){
	}
	// Update is called once per frame
	void Update () {
		rb.AddForce(transform.right * 100);
		transform.Rotate(new Vector3(0,RotateValue*Time.deltaTime,0));
	}
}
