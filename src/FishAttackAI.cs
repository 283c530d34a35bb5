/*
 * Drives an enemy fish that moves along a spline path until the player comes within SiteRadius,
 * then leaves the path to chase the player, attacks inside AttackRadius, and heads back to the
 * point where it left the path once the player is out of range. LateUpdate measures the distance
 * every frame and switches state by setting the SmoothFollowCSharp target and the flags isInSite,
 * isAttacking, isFollowingTrack and isGettingBackToTrack. While it attacks, it drains the player's
 * health through FishSimulator and shows the player's attack button. The player's hits call
 * ReduceHealth, which hands the dead fish to the player to be eaten.
 */
using UnityEngine;

[System.Serializable]
public class FishAttackAI : MonoBehaviour {
	public FishName Name;
	int LevNO;
	int LockedFrom;
	public GameObject PathParent;
	public bool isInSite,isAttacking;
	GameObject Player;
	FishSimulator PlayerFish;
	public SmoothFollowCSharp Follow;
	public bool isFollowingTrack = true;
	public bool isGettingBackToTrack = false;
	GameObject BeforeDetrackTransform;
	
	float SiteRadius=20;
	float AttackRadius=3;
	public Animator FishAnimator;
	
	public float Currenthealth;
	public float MaxHealth=100;
	public float CurrentDistance=5;
	float MaxRange=500;
	void Start () {

		 LevNO = PlayerPrefs.GetInt("LevelNo");
		LockedFrom = PlayerPrefs.GetInt("LockedFrom");

		Player = GameObject.FindGameObjectWithTag("Player");
		Follow = gameObject.GetComponent<SmoothFollowCSharp>();
		// A parentless marker records the pose at which the fish left the path, so it stays put
		// while the path object keeps moving.
		BeforeDetrackTransform = new GameObject();
		BeforeDetrackTransform.name="BeforeDetrackTransform";
		BeforeDetrackTransform.transform.parent = null;
		FishAnimator = gameObject.GetComponent<Animator>();
		PlayerFish = Player.GetComponent<FishSimulator>();
		Currenthealth = MaxHealth;
	}
	void EnableInSite(){
		isInSite=true;
		StartAttackFollow();
	}
	void DisableInSite(){
		isInSite=false;
		Follow.target = null;
	}
	void DisablePath(){
		if(isFollowingTrack){
			// The pose is saved only while still on the track, so entering range again during a
			// return keeps the first saved pose; the return itself is cancelled below.
			BeforeDetrackTransform.transform.position = new Vector3( transform.position.x,transform.position.y, transform.position.z);
			BeforeDetrackTransform.transform.rotation = new Quaternion(transform.rotation.x,transform.rotation.y, transform.rotation.z,transform.rotation.w);
			transform.parent = null;
			isFollowingTrack=false;
			PathParent.GetComponent<SWS.splineMove>().Pause(0);
		}
		isGettingBackToTrack=false;
	}
	void FollowPathAgain(){
		
		PathParent.GetComponent<SWS.splineMove>().Resume();
		transform.parent = PathParent.transform;
		transform.position = BeforeDetrackTransform.transform.position;
		transform.rotation = BeforeDetrackTransform.transform.rotation;
		isGettingBackToTrack=false;
		isFollowingTrack=true;
		Follow.target = null;
	}
	void BackToPath(){
		Follow.target = BeforeDetrackTransform.transform;
		Follow.distance=1;
		isGettingBackToTrack=true;
	}
	void StartAttackFollow(){
		Follow.target = Player.transform;
		Follow.distance=1;
	}
	void StopAttackAndStartFollow(){
		isAttacking=false;
		FishAnimator.SetBool("Attack",false);
		StartAttackFollow();
		if(IsInvoking("ReducePlayerHealth")){
			CancelInvoke("ReducePlayerHealth");
		}
		// The player's target is cleared only when it is this fish, so leaving range does not hide
		// the button while another fish is being fought.
		if(PlayerFish.AttackedPrey==gameObject && PlayerFish.AttackedPrey!=null){
			PlayerFish.AttackedPrey=null;
			PlayerFish.DisableManualAttack();
		}


	}
	void ReducePlayerHealth(){
		PlayerFish.IncrementHealthBy(-1);
	}
	public void ReduceHealth() {
		// With MaxHealth 100 each hit takes 20 (80, 60, 40, 20, 0, -20), and because the test is
		// strictly below zero the fish dies on the sixth hit.
		Currenthealth -= 20;
		if(Currenthealth < 0)
			{
			// When called from DoneManualAttack, AttackedPrey already holds this fish, so EatPrey
			// does nothing and EatPreyFinally below does the work.
			PlayerFish.EatPrey(gameObject);
			if(gameObject.GetComponent<BoxCollider>()!=null){
				Object.Destroy(gameObject.GetComponent<BoxCollider>());
			}	
			if(gameObject.GetComponent<Animation>()!=null){
				Object.Destroy(gameObject.GetComponent<Animation>());
			}	
			if(gameObject.GetComponent<Animator>()!=null){
				Object.Destroy(gameObject.GetComponent<Animator>());
			}
			CountKill ();
				// Object.Destroy takes effect at the end of the frame, so the rest of this method
				// still runs after its own component is removed.
				Object.Destroy (gameObject.GetComponent<FishAttackAI> ());
				Object.Destroy (gameObject.GetComponent<SmoothFollowCSharp> ());
				PlayerFish.EatPreyFinally (gameObject);
			// SendMessage logs an error if no component on this object has a method of that name.
			gameObject.SendMessage("TestAllDeath");
			}
	}
	void CountKill(){
		// Kills are counted only on levels 2, 5, 8 and 11, and only for fish whose Name is
		// AttackedFish.
		if(LevNO==2 || LevNO==5 || LevNO==8 || LevNO==11){
			if (Name.ToString()=="AttackedFish") {
				LevHandling.CounterOfHuman_TopWater++;
			}
		}
	}
	void StopFollowAndAttack(){
		isAttacking=true;
		Follow.target = null;
		FishAnimator.SetBool("Attack",true);
		// The player loses 1 health one second after the bite starts and 1 more each second until
		// StopAttackAndStartFollow cancels it.
		InvokeRepeating("ReducePlayerHealth", 1.0f, 1f);
		PlayerFish.AttackedPrey = gameObject;
		PlayerFish.EnableManualAttack();

	}
	void LateUpdate () {

	CurrentDistance=	Vector3.Distance(Player.transform.position,this.transform.position);
		// On the frame the player first comes within range the attack check is skipped, even
		// inside AttackRadius; the next frame starts the attack.
		if(CurrentDistance < SiteRadius){
			if(isInSite==false){
				EnableInSite ();
				DisablePath();
			}
				else if(CurrentDistance <AttackRadius){
					if(isAttacking==false)
					{
						StopFollowAndAttack();
					}
					else{
						
					}
				}
				else if(isAttacking==true){
						StopAttackAndStartFollow();
				}
			}
			else{
					if(isInSite){
							DisableInSite();
							BackToPath();
				}
			}
			// Reattaching waits until the follow script reports it has reached the saved marker.
			if(isGettingBackToTrack && Follow.ReachedDistance && isFollowingTrack==false){
				FollowPathAgain();
		}
	}
	
}
