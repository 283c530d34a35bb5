using UnityEngine;

public class LevelfourDestinationObjcts : MonoBehaviour {

	public GameObject DestinationObjs;
	int Cont;
	GameplayController gpc;
	// Use this for initialization
	void Start () {
		Cont = 0;
		gpc = FindObjectOfType<GameplayController>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other)
    {
		// Only the first entry queues the completion.
		if (other.CompareTag ("Player") && Cont == 0) {
			Invoke ("ShowLevelComplete", 2);
			Cont++;
		
		}
    }
	
	void ShowLevelComplete()
	{
		Debug.Log ("Level Completed from abc");

		gpc.ShowLevelCompleted ();
		gameObject.SetActive (false);
	}
}
