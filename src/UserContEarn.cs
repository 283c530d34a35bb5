using UnityEngine;

// Marker component; the level controller looks it up.
public class UserContEarn : MonoBehaviour {
}
