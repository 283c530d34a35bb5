using UnityEngine;

/// <summary>
/// Holds the selected and unselected green objects; the green handler shows the selected one and hides the other, the snow handler does the reverse.
/// </summary>
public class GreenSelectedImage : MonoBehaviour {

	public GameObject SelectedGreen;
	public GameObject unSelectedGreen;
	
	void Start () {
     
        
               
	}
	
	
	void Update () {
	
	}
	

	public void SelectedGreenFunction()
	{
		SelectedGreen.SetActive(true);
		unSelectedGreen.SetActive(false);
	}


	public void SelectedSnowFunction()
	{
		SelectedGreen.SetActive(false);
		unSelectedGreen.SetActive(true);
	}
	

}
