using UnityEngine;
using UnityEngine.UI;
public class PoliceSuccess : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	/// <summary>
	/// Collision callbacks fire only between non-trigger colliders, never for triggers.
	/// </summary>
	void OnCollisionEnter (Collision collision)
	{
		if (collision.gameObject.tag == "Player") {
			GameObject.Find ("GamePlayController").SendMessage ("GameOver");
		}
		
	}
	// Update is called once per frame
	void Update () {
		
	}
}
