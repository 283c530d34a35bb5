using UnityEngine;
using UnityEngine.SceneManagement;

public class FreePlayManagerScript : MonoBehaviour {
	/// <summary>
	/// Static flag shared by every instance and kept across scene loads.
	/// </summary>
	public static bool isFreePlayMode=false;
	public Transform freePlayPosition;

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
