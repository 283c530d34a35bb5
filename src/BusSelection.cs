using UnityEngine;

/// <summary>
/// Garage screen. Child 0 of PlayerCoinsInfo holds the coin label.
/// </summary>
public class BusSelection : MonoBehaviour {
	public GameObject PlayerCoinsInfo;
}
