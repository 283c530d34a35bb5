/*
 * Plays a timed level intro. The ship child chosen by GameplayController.shipnumber shows at once
 * and child 4 joins after 2 seconds; 8 seconds later the whole object hides and the gameplay
 * canvas appears.
 */
using UnityEngine;

public class InitalizeObj : MonoBehaviour {

    public GameObject levelObj;
    GameplayController gpc;
    void Start()
    {
        gpc = FindObjectOfType<GameplayController>();
        levelObj.gameObject.SetActive (true);
        levelObj.gameObject.transform.GetChild (4).gameObject.SetActive (false);
        // shipnumber is used directly as a child index of levelObj.
        levelObj.gameObject.transform.GetChild (gpc.shipnumber).gameObject.SetActive (true);

        Invoke ("hideFirstCam", 2f);
    }     


    void Update()
    {

    }

    void hideFirstCam()
    {
        Debug.Log ("hide first cam");
        levelObj.gameObject.transform.GetChild (4).gameObject.SetActive (true);
        Invoke ("endAnim", 8f);
    }

    void endAnim()
    {
        levelObj.gameObject.SetActive (false);
        gpc.ShowCanvas ();
    }


}
