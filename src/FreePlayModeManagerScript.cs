/*
 * Hides the ring counter at start unless the static free play flag is true.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FreePlayModeManagerScript : MonoBehaviour {
	/// <summary>
	/// Being static, the flag is shared by all instances and persists across scene loads.
	/// </summary>
	public static bool isFreePlayMode=false;

	void Awake () 
	{
	}
	public GameObject ringCounter;
	void Start () 
	{
		if (!isFreePlayMode) 
		{
			ringCounter.SetActive (false);
		}
	}
}
