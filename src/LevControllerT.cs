/*
 * Finish-line trigger where the first racer or player collider to enter decides the outcome,
 * sending GameOver or FinalGameComplete to the object named GamePlayController.
 */
using UnityEngine;

public class LevControllerT : MonoBehaviour {

	bool EnemyWin;
	bool PlayerWin;
	// Use this for initialization
	void Start () {
	
	}

    private void OnTriggerEnter(Collider other)
    {
		Debug.Log("Trigger Object Name Is " + other.gameObject.name + " tag is " + other.gameObject.tag);
        // Either flag blocks every later entry, so only one outcome message is ever sent.
        if (other.gameObject.tag == "RacerCollider" && !EnemyWin && !PlayerWin) {
			EnemyWin = true;
            GameObject.Find("GamePlayController").SendMessage("GameOver"); 
		} else if (other.gameObject.tag == "Car Collider" && !EnemyWin && !PlayerWin) {
			PlayerWin = true;
            GameObject.Find("GamePlayController").SendMessage("FinalGameComplete");
		}
	}
}
