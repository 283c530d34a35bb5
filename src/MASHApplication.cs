/*
 * Passes the scene name straight on to SceneManager.LoadScene.
 */
using UnityEngine.SceneManagement;

public class MASHApplication {
	public static void LoadLevel (string name) {
		SceneManager.LoadScene (name);
	}
}
