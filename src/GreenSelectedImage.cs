using UnityEngine;

/// <summary>
/// Holds the selected and unselected green objects; the selection handlers leave both untouched.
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
		
	}


	public void SelectedSnowFunction()
	{
		
	}
	

}
