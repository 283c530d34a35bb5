/*
 * On the player's first entry, hides the player and plays fillingAnim for 10 seconds. It then
 * hides the animation and has the GameplayController show level completed.
 */
using UnityEngine;

public class Level2AnimHandler : MonoBehaviour {

	public GameObject fillingAnim;
	
	int Triggercont;
	
	GameplayController gpc;
	intileveltwoObj level2obj;
	void Start () {
		Triggercont = 0;
        gpc = FindObjectOfType<GameplayController>();
	}

	void Update () {
	
	}

	 void OnTriggerEnter(Collider other)
    {
		 // Triggercont becomes 1 after the first entry, so every later player entry is ignored.
		 if (other.CompareTag ("Player") && Triggercont == 0) {
			Debug.Log ("Animation start for level one");
			GameObject player = GameObject.FindGameObjectWithTag ("Player");
			Debug.Log ("teemp name is" + player.name);

			Triggercont ++;
            player.SetActive(false);
			fillingAnim.gameObject.SetActive (true);
			level2obj =FindObjectOfType <intileveltwoObj >();
			
						    Invoke ("ShowLevelComplete", 10);

		}
    }
	
	void ShowLevelComplete()
	{
		Debug.Log ("Level Completed from abc");

		fillingAnim.gameObject.SetActive (false);
		gpc.ShowLevelCompleted ();
	}
}
