/*
 * Shows the level four intro with the child at GameplayController.shipnumber enabled. After 3
 * seconds it hides the intro and shows the gameplay canvas.
 */
using UnityEngine;

public class LevelfourStartObjcts : MonoBehaviour {

	public GameObject levelfourObj;
	GameplayController gpc;
	// Use this for initialization
	void Start () {
		gpc = FindObjectOfType<GameplayController>();
		levelfourObj.gameObject.SetActive (true);
        levelfourObj.gameObject.transform.GetChild (gpc.shipnumber).gameObject.SetActive (true);
		Invoke ("hideStartAnim", 3);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void hideStartAnim()
	{
		levelfourObj.gameObject.SetActive (false);
		gpc.ShowCanvas ();
	}
}
