using UnityEngine;

public class RandomFishPatchGenerator : MonoBehaviour
{
	// Patches list
	public GameObject[] Patches;
	// Negative range
	public Vector3 RangeNeg;
	// Positive range
	public Vector3 RangePos;
	// Size of patche
	public Vector3 PatchSize;
	// Last generated Patch position
	public Vector3 LastPatchPosition = new Vector3 (-10000000000, -1000000000, -9999999);
	// Patch instance
	public GameObject CurrentPatch;
	// Fixed Y
	public bool hasFixedY;
	
	// Use this for initialization
	void Start ()
	{
	
	}

	// Generates a random patch and returns it
	GameObject GenerateRandomPatch ()
	{	
		// Randomely instantiate the patch
		return Instantiate (Patches [Random.Range (0, Patches.Length)]);
	}

	// Test for range
	bool TestRange (float value, float PositiveRange, float NegativeRange)
	{
		// The bounds are strict, so a value exactly on either edge is out of range.
		if (value < PositiveRange && value > NegativeRange)
			return true;
		else
			return false;
	}

	// Is in range
	bool IsInRange (Vector3 pos)
	{
		float MaxX, MaxY, MaxZ;
		float MinX, MinY, MinZ;

		var objPos = transform.position;

		// The box is this object's position offset by RangePos and RangeNeg.
		MaxX = objPos.x + RangePos.x;
		MaxY = objPos.y + RangePos.y;
		MaxZ = objPos.z + RangePos.z;
		
		MinX = objPos.x + RangeNeg.x;
		MinY = objPos.y + RangeNeg.y;
		MinZ = objPos.z + RangeNeg.z;
		
		if (TestRange (pos.x, MaxX, MinX) && TestRange (pos.y, MaxY, MinY) && TestRange (pos.z, MaxZ, MinZ)) {
			return true;
		} else
			return false;
	}

	// Gets a patch position according to a vector 3
	Vector3 GetPatchPositionAccordingTo (Vector3 pos)
	{
		// The int cast truncates toward zero, so cells are counted outward from the origin on each
		// side.
		Vector3 CellIndex = new Vector3 ((int)(pos.x / PatchSize.x), (int)(pos.y / PatchSize.y), (int)(pos.z / PatchSize.z));
		Vector3 PatchPosition = new Vector3 (CellIndex.x * PatchSize.x, CellIndex.y * PatchSize.y, CellIndex.z * PatchSize.z);

		// Half a patch on each axis
		Vector3 HalfSize = new Vector3 (PatchSize.x / 2, PatchSize.y / 2, PatchSize.z / 2);

		// This yields the cell center. With PatchSize.x 10, pos.x 23 gives 20 + 5 = 25, and pos.x
		// -23 gives -20 - 5 = -25.
		if (pos.x < 0)
			HalfSize.x = HalfSize.x * -1;
		if (pos.y < 0)
			HalfSize.y = HalfSize.y * -1;
		if (pos.z < 0)
			HalfSize.z = HalfSize.z * -1;

		PatchPosition.x += HalfSize.x;
		PatchPosition.y += HalfSize.y;
		PatchPosition.z += HalfSize.z;

		// With hasFixedY set, patches stay at the generator's height whatever the player's y.
		if (hasFixedY) {
			PatchPosition.y = transform.position.y;
		}

		return PatchPosition;
	}

	// Is same as last
	bool isSamePatchAsLast (Vector3 newPosition)
	{
		if (newPosition.x == LastPatchPosition.x && newPosition.y == LastPatchPosition.y && newPosition.z == LastPatchPosition.z)
			return true;
		else
			return false;
	}

	// Instantiate Patch at position
	void GeneratePatchAtPosition (Vector3 pos)
	{
		// Patches needs at least one entry, or the index is out of range.
		CurrentPatch = Instantiate (Patches [Random.Range (0, Patches.Length)]);

		CurrentPatch.transform.position = pos;
		LastPatchPosition = pos;
		Debug.Log ("Generating patch For Game Object" + gameObject.name);
	}

	// Destroy patch
	void DestroyCurrentPatch ()
	{
		Destroy (CurrentPatch);
		CurrentPatch = null;
	}

	// Generate or destroy new patch according to position
	void TestNewPatchGeneration ()
	{
		// Runs every frame and requires an object tagged Player.
		GameObject player = GameObject.FindGameObjectWithTag ("Player");

		if (IsInRange (player.transform.position)) {
			Vector3 newPosition = GetPatchPositionAccordingTo (player.transform.position);
			// If theres no patch
			if (CurrentPatch == null) {
				// Generate a patch
				GeneratePatchAtPosition (newPosition);
			} else {
				// Exact compare, so a new patch is made only when the cell center changes.
				if (!isSamePatchAsLast (newPosition)) {
					// Otherwise, destroy the current patch
					DestroyCurrentPatch ();
					// Generate a new patch
					GeneratePatchAtPosition (newPosition);
				}
			}
		} else {
			// If player is not in range
			if (CurrentPatch != null) {
				// LastPatchPosition is kept, and re-entering creates a patch again because
				// CurrentPatch is null.
				DestroyCurrentPatch ();
			}
		}
	}
	
	void Update ()
	{
		TestNewPatchGeneration ();
	}
}
