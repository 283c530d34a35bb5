using UnityEngine;

/// <summary>
/// Empty component with no behaviour; it only marks its object.
/// </summary>
public class LevelFiveObject : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
