using UnityEngine;
// A class that is capable of generating a flock of fishes with one creator class in map editor
public class RandomFishFlockGenerator : MonoBehaviour
{
	// Fish model to clone
	public GameObject Model;
	// Min nb of fish
	public int MinMembers = 10;
	// Max nb of fish
	public int MaxMembers = 15;
	// Min scale of a fish
	public float MinScale = 0.75f;
	// Max scale of a fish
	public float MaxScale = 1.25f;
	// Min value of x distance between two fishes
	public float MinXDistance = 0.8f;
	// Min value of y distance between two fishes
	public float MinYDistance = 0.8f;
	// Max valye of z distance between two fishes (greater coz the boss will go far in the z in attack)
	public float MinZDistance = 2;
	// Scale of a collider !!!! BAD HARD CODING
	public Vector3 ColliderScale = new Vector3 (0.2f, 0.71f, 0.76f);
	// Position
	public Vector3 ColliderPosition = new Vector3 (0, 0.27f, -0.07f);
	// Death Particle to add to the first fish
	public GameObject DeathParticle;
	// Is this a prey or a fish attack group ?
	public bool isAttacking;
	// Name of the fish to servre for testing
	public FishName Name;

	// Generates a random float value between the min value and the max value
	private float RandomFloatValue (float MinVal, float MaxVal)
	{
		// Values are scaled to hundredths and truncated, so any finer precision is dropped.
		int IntMin = (int)(MinVal * 100);
		int IntMax = (int)(MaxVal * 100);
	
		// The int Random.Range excludes its max, so 0.75 to 1.25 gives 75 to 124, which is 0.75 to
		// 1.24.
		int RandomIntValue = Random.Range (IntMin, IntMax);
		return RandomIntValue / 100f;
	}

	// Use this for initialization
	void Start ()
	{

		// There is a map point here
		if (Model != null) {
		
			// Instantiate the point
			GameObject mapPoint = (GameObject)Instantiate (Resources.Load ("Map/MapPointEnemy", typeof(GameObject)));
			// The map point sits at the generator's origin with no rotation.
			mapPoint.transform.parent = transform;
			mapPoint.transform.localPosition = Vector3.zero;
			mapPoint.transform.localEulerAngles = Vector3.zero;
		
			// Spawn a random ammount of fish
			int nb = Random.Range (MinMembers, MaxMembers);
			// For every fish
			for (int i = 0; i < nb; i++) {
				// Instantiate it at a random valid position
				GameObject clone = Instantiate (Model);
				// Every clone gets the Fish tag, whether it is prey or attacking.
				clone.tag = "Fish";
				// Prey clones get a Prey script, and attackers get the attack AI plus a follow
				// script with this object as their path parent.
				if (!isAttacking) {
					Prey preyScript = clone.AddComponent<Prey> ();
					preyScript.Name = Name;
					preyScript.DeathParticle = DeathParticle;
				} else {
					// Add Script
					FishAttackAI AttackScript = clone.AddComponent<FishAttackAI> ();
					// Add smooth follow
					SmoothFollowCSharp Follow = clone.AddComponent<SmoothFollowCSharp> ();
					AttackScript.Name = Name;
					Follow.distance = 4f;
					AttackScript.PathParent = gameObject;
				}

				BoxCollider bc = clone.AddComponent<BoxCollider> ();
				// As a trigger, contacts reach OnTriggerEnter rather than OnCollisionEnter.
				bc.isTrigger = true;
				bc.center = ColliderPosition;
				bc.size = ColliderScale;
				// Assign it to the parent
				clone.transform.parent = gameObject.transform;
			
				// Reset its local position
				clone.transform.localPosition = Vector3.zero;
				// Clones start facing the same way as the generator.
				clone.transform.localEulerAngles = Vector3.zero;
			
				// Change its scale
				float scaleValue = RandomFloatValue (MinScale, MaxScale);
			
				// All three axes share one value, so fish keep their shape.
				clone.transform.localScale = new Vector3 (scaleValue, scaleValue, scaleValue);
			
				// Pick a random position for it
				float xPos = RandomFloatValue (0, MinXDistance * 2) - MinXDistance;
				// The offset is symmetric around the parent. MinYDistance 0.8 gives y from -0.8 up
				// to 0.79, and x and z follow the same rule.
				float yPos = RandomFloatValue (0, MinYDistance * 2) - MinYDistance;
				float zPos = RandomFloatValue (0, MinZDistance * 2) - MinZDistance;
			
				// Apply position
				clone.transform.localPosition = new Vector3 (xPos, yPos, zPos);
			
			
			}
		
		}
	}

	void TestAllDeath ()
	{
		// The map point is the last child once every fish is gone.
		if (transform.childCount <= 1) {
			Destroy (gameObject);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
