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
		GameObject InstantiatedPatch;
		// Randomely instantiate the patch
		InstantiatedPatch = Instantiate (Patches [Random.Range (0, Patches.Length)]);

		return InstantiatedPatch;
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
		float Ax, Bx, Cx, Dx;
		float Ay, By, Cy, Dy;
		float Cz;

		var objPos = transform.position;

		// The box is this object's position offset by RangePos and RangeNeg. Ax and Dx bound x, Bx
		// and Ay bound y, Cx and By bound z.
		Ax = objPos.x + RangePos.x;
		Bx = objPos.y + RangePos.y;
		Cx = objPos.z + RangePos.z;
		
		Dx = objPos.x + RangeNeg.x;
		Ay = objPos.y + RangeNeg.y;
		By = objPos.z + RangeNeg.z;
		
		Cy = pos.x;
		Dy = pos.y;
		
		Cz = pos.z;
		
		if (TestRange (Cy, Ax, Dx) && TestRange (Dy, Bx, Ay) && TestRange (Cz, Cx, By)) {
			return true;
		} else
			return false;
	}

	// Gets a patch position according to a vector 3
	Vector3 GetPatchPositionAccordingTo (Vector3 pos)
	{
		// The int cast truncates toward zero, so cells are counted outward from the origin on each
		// side.
		Vector3 MultResult = new Vector3 ((int)(pos.x / PatchSize.x), (int)(pos.y / PatchSize.y), (int)(pos.z / PatchSize.z));
		Vector3 MultValue = new Vector3 (MultResult.x * PatchSize.x, MultResult.y * PatchSize.y, MultResult.z * PatchSize.z);

		// Assigning the calculation Vars
		Vector3 CalcVar = new Vector3 (PatchSize.x / 2, PatchSize.y / 2, PatchSize.z / 2);

		// This yields the cell center. With PatchSize.x 10, pos.x 23 gives 20 + 5 = 25, and pos.x
		// -23 gives -20 - 5 = -25.
		if (pos.x < 0)
			CalcVar.x = CalcVar.x * -1;
		if (pos.y < 0)
			CalcVar.y = CalcVar.y * -1;
		if (pos.z < 0)
			CalcVar.z = CalcVar.z * -1;

		MultValue.x += CalcVar.x;
		MultValue.y += CalcVar.y;
		MultValue.z += CalcVar.z;

		// With hasFixedY set, patches stay at the generator's height whatever the player's y.
		if (hasFixedY) {
			MultValue.y = transform.position.y;
		}

		return MultValue;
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
