/*
 * Each frame, this points the car AI at the jeep's first child and looks up the tagged reset point
 * again, which ResetPos uses to move the police car back.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Car;

public class PoliceFollowScript : MonoBehaviour {
	
	public GameObject jeep;
	public CarAIControl CarAiScript;
	public Transform PoliceCar;
	Transform PoliceCarResetPoint;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
			
		PoliceCarResetPoint = GameObject.FindGameObjectWithTag("PoliceResetPoint").gameObject.transform;
		Transform tar = jeep.transform.GetChild(0).gameObject.transform;
		 
		CarAiScript.SetTarget (tar);	
		
	}
	
	/// <summary>
	/// This depends on Update having run at least once, so that the reset point has been assigned.
	/// </summary>
	void ResetPos ()
	{
		PoliceCar.transform.position = PoliceCarResetPoint.transform.position;
	}
}
