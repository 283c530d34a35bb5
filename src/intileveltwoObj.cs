using UnityEngine;

// Marker component; Level2AnimHandler looks it up.
public class intileveltwoObj : MonoBehaviour {
}
