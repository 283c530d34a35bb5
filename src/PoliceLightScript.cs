using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Start and Update are empty, and the flag is set but never read here.
/// </summary>
public class PoliceLightScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	bool flage = true;
	// Update is called once per frame
	void Update () {
		
	}
}
