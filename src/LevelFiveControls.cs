/*
 * Ends the level when the player first enters this trigger. The object tagged Player is hidden,
 * and the GameplayController shows level completed at once.
 */
using UnityEngine;

public class LevelFiveControls : MonoBehaviour {
	
	int Triggercont;
	
	GameplayController gpc;
	void Start () {
        gpc = FindObjectOfType<GameplayController>();
	}
	
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider other)
    {
		 // Triggercont starts at zero and becomes 1 on entry, so completion fires once.
		 if (other.CompareTag ("Player") && Triggercont == 0) {
			Debug.Log ("Animation start for level one");
			GameObject player = GameObject.FindGameObjectWithTag ("Player");
			Debug.Log ("teemp name is" + player.name);
			
			Triggercont ++;
            player.SetActive(false);
			ShowLevelComplete ();
			
		}
    }
	 
	void ShowLevelComplete()
	{
		Debug.Log ("Level Completed from abc");
		gpc.ShowLevelCompleted ();
	}
}
