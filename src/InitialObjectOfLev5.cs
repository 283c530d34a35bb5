/*
 * Empty component whose Start and Update do nothing.
 */
using UnityEngine;

public class InitialObjectOfLev5 : MonoBehaviour {

	
	void Start () {
	
	}
	
	
	void Update () {
	
	}
}
