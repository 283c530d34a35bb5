using UnityEngine;

public class Prey : MonoBehaviour
{
	// Player fish object
	private GameObject Player;
	// Name of the Fish
	public FishName Name;
	// Player Fish Simulator Script
	private FishSimulator PlayerFish;
	// Death Particle
	public GameObject DeathParticle;

	/// <summary>
	/// Requires an object tagged Player that carries a FishSimulator.
	/// </summary>
	void Start ()
	{
		Player = GameObject.FindGameObjectWithTag ("Player");
		PlayerFish = Player.GetComponent<FishSimulator> ();
	}

	/// <summary>
	/// Removing the collider first keeps later trigger contacts from eating this fish twice.
	/// </summary>
	void GetEaten ()
	{
	
		// Destroy the box collider to test only once for a collision
		if (gameObject.GetComponent<BoxCollider> () != null)
			Destroy (gameObject.GetComponent<BoxCollider> ());
		// The animation components are removed too, so the eaten fish stops animating.
		if (gameObject.GetComponent<Animation> () != null)
			Destroy (gameObject.GetComponent<Animation> ());
		if (gameObject.GetComponent<Animator> () != null)
			Destroy (gameObject.GetComponent<Animator> ());
		
		// The flock is read first, as eating moves this fish to the player's mouth.
		Transform Flock = transform.parent;
		// Eat the prey.
		PlayerFish.EatPrey (this.gameObject);
		
		Flock.SendMessage ("TestAllDeath");
	}
	
	void OnTriggerEnter (Collider collidedObj)
	{
		
		if (collidedObj.gameObject.CompareTag ("Player")) {
			// No prey is eaten while the player fish is already attacking one.
			if (!PlayerFish.AttackedPrey) {
				Debug.Log ("Get Eaten By Player " + gameObject.name + " TAG IS " + gameObject.tag);
				GetEaten ();
			}
			
		}
	}
	
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
