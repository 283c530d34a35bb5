/*
 * At scene start, turns on the first child of the car that the GameplayController reports as
 * selected.
 */
using UnityEngine;

public class InitalizeShipObjs : MonoBehaviour {

    GameplayController gpc;
    GameObject selectedShip;

	void Start () {
        gpc = FindObjectOfType<GameplayController>();
        selectedShip = gpc.SelectedCar;
        selectedShip.gameObject.transform.GetChild (0).gameObject.SetActive (true);

	}


	void Update () {
	
	}
}
