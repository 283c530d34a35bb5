using UnityEngine;

/// <summary>
/// Moves the ship forward every frame once Move is called.
/// </summary>
public class MoveScript : MonoBehaviour {
	public float speed = 5;
	bool moving;

	public void Move () {
		moving = true;
	}

	void Update () {
		if (moving) {
			transform.position = transform.position + transform.forward * (speed * Time.deltaTime);
		}
	}
}
