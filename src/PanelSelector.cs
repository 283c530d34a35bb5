using UnityEngine;
using UnityEngine.UI;

public class PanelSelector : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	// Go back to main menu
	public void BackToMainMenu()
	{
		// Loads by scene name, so a scene named MainMenu must be in the build.
		Application.LoadLevel ("MainMenu");
	}
}
