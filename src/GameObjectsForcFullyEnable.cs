/*
 * Activates every object in ObjectsToEnable 0.3 seconds after this component wakes.
 */
using UnityEngine;

public class GameObjectsForcFullyEnable : MonoBehaviour {
	public GameObject[] ObjectsToEnable;
	void Awake(){
		Invoke("Enables",0.3f);
	}
	void Enables(){
		foreach (GameObject obj in ObjectsToEnable) {
			obj.SetActive(true);
		}
	}
	
}
