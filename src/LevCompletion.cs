using UnityEngine;

public class LevCompletion : MonoBehaviour {

	public int HuntingAnimals;
	
	public GameplayController UIhandlerScript; 
	bool UpdateCheck;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		Debug.Log ("******" + LevHandling.CounterOfHuman_TopWater);
		// Invoke is requested on every frame while the count matches; the UpdateCheck flag in Done
		// makes GameComplete run once.
		if(LevHandling.CounterOfHuman_TopWater == HuntingAnimals)
		{
			Invoke("Done",5);
		}
	
	}
	
	void Done()
	{
		if(!UpdateCheck)
		{
		UpdateCheck = true;
		UIhandlerScript.ShowLevelCompleted();
		}
	}
}
