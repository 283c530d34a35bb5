/*
 * Plays a fighting intro only when the saved SelectedTask is 3; for any other task the object
 * turns itself off. The intro hides the listed objects and shows the fighting objects and intro
 * camera. It calls MoveScript.Move after 6 seconds and restores the level after 10.
 */
using UnityEngine;

public class InitialObjectOfLev3 : MonoBehaviour {

    public GameObject InitialCam;
    public GameObject[] ObjectsToHideFirst; 
    public GameObject FightingObjects;
    public MoveScript MoveScript;

    void Awake () {
        int TaskNo = PlayerPrefs.GetInt("SelectedTask");
        int busNo = PlayerPrefs.GetInt("SelectedBus");

        if (TaskNo != 3)
        {
            gameObject.SetActive(false);
        }
        if (TaskNo == 3)
        {
            Invoke("Move", 6);
            gameObject.SetActive(true);

             foreach (GameObject obj in ObjectsToHideFirst)
	         {
		 	    obj.gameObject.SetActive(false);
	         }

           FightingObjects.SetActive(true);
           InitialCam.SetActive(true);
           Invoke("OriginalObjectsEnable", 10);
        }
    }

    void Move()
    {
        MoveScript.Move();
    }

    void OriginalObjectsEnable()
    {
        // Sets timeScale back to 1; Invoke delays run on scaled time, so any other timeScale
        // stretches or shrinks the 6 and 10 second waits.
        Time.timeScale = 1;


        foreach (GameObject obj in ObjectsToHideFirst) {
		 	obj.gameObject.SetActive(true);
	     }

        FightingObjects.SetActive(false);
        InitialCam.SetActive(false);
        gameObject.SetActive(false);
    }
}
