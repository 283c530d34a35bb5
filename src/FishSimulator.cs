/*
 * Moves the player fish from keyboard keys and on-screen button callbacks, and tracks its health,
 * its surface or underwater state, and the prey it is eating. Update turns key flags into a
 * rotation and a forward speed scaled by a boost factor, then writes the result straight into the
 * rigidbody velocity. Health falls a little every frame, rises when prey is eaten, and is lowered
 * by enemy fish through IncrementHealthBy. An enemy sets AttackedPrey and shows the attack button.
 * Each press damages that prey one second later, and a killed prey is held at the mouth joint for
 * two seconds before it is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class FishSimulator : MonoBehaviour
{
	int LevNO;
	int LockedFrom;
	Rigidbody rigid;
    float CurrentVelocity;
    FishState CurrentState = FishState.WaterSurface;
	public float UnderRotationSpeed = .01f;
	public float SwimMaxVelocity = 5;
	public float SwimAcceleration = 5;
	private float BoostCurrentValue = 1;
	public  float BoostMaxValue = 1.5f;
	public  float BoostAcceleration = 1;
 	public GameObject  MouthJoint;
	public Animator AnimationController;
	public GameObject  AttackedPrey;
	public GameObject BloodDefault;
	public GameObject ManualAttackButton;
	bool keyPressedW = false;
	bool keyPressedA = false;
	bool keyPressedS = false;
	bool keyPressedD = false;
	bool keyPressedArrowForward = false;
	bool keyPressedBoost=false;
	float TimeOnSurface = 0;
	float TimeInWater = 0;
	
	 float RotateUp;
	 float RotateLeft;
	float Forward;
	bool WaterUpColliding = false;

	public float MaxHealth=100;
	public float CurrentHealth = 100;
	public float HealthStarvingSpeed = 0.1f;
	
	void Start()
	{

		 LevNO = PlayerPrefs.GetInt("LevelNo");
		LockedFrom = PlayerPrefs.GetInt("LockedFrom");

		rigid = GetComponent<Rigidbody>();
		if(AnimationController==null){
			AnimationController = GetComponent<Animator>();
		}
	}
	public void ForwardButtonDown(){
		keyPressedArrowForward=true;
	}
	/// <summary>
	/// Only the upper bound is clamped, so negative values can push health below zero.
	/// </summary>
	public void IncrementHealthBy(float value){
		CurrentHealth+=value;
		if(CurrentHealth>MaxHealth){
			CurrentHealth=MaxHealth;
		}

	}
	public void ManualAttackButtonPressed(){
		// The animator's Attack flag doubles as a lock, so presses made during the one second
		// swing are ignored.
		if(AnimationController.GetBool("Attack"))
			return;
		
		AnimationController.SetBool("Attack",true);
		Invoke("DoneManualAttack",1);
	}
	public void DoneManualAttack(){
		AnimationController.SetBool("Attack",false);
		if(AttackedPrey!=null){
			// Each finished swing costs the prey 20 health through FishAttackAI.ReduceHealth.
			AttackedPrey.GetComponent<FishAttackAI>().ReduceHealth();
		}
	}
	public void DisableManualAttack(){
		ManualAttackButton.SetActive(false);
	}
	public void EnableManualAttack(){
		ManualAttackButton.SetActive(true);
	}
	public void EatPreyFinally(GameObject P){
		
		
		gameObject.SendMessage("DeathCall",P);
		Debug.Log ("Eat prey Inside");
		DisableManualAttack ();
		// A pending swing is cancelled so it cannot strike the prey that is now being eaten.
		if (IsInvoking ("DoneManualAttack")) {
			CancelInvoke ("DoneManualAttack");
		}
		IncrementHealthBy (10);
		// Parenting to the mouth joint makes the prey move with the jaw; the local pose and the
		// 0.8 scale place it inside the mouth.
		P.transform.parent = MouthJoint.transform;
		P.transform.localEulerAngles = new Vector3 (0, 0, 90);
		P.transform.localPosition = new Vector3 (-0.0122f, 0.0143f, 0.0133f);
			P.transform.localScale = new Vector3 (P.transform.localScale.x * 0.8f, P.transform.localScale.y * 0.8f, P.transform.localScale.z * 0.8f);
			AttackedPrey = P;
			if (BloodDefault != null) {
			}

			AnimationController.SetBool ("Attack", true);

			// After two seconds DoneAttack destroys the held prey and clears AttackedPrey.
			Invoke ("DoneAttack", 2f);


	}
	void AttackingFishLevController(){

	}
	public void EatPrey(GameObject P){
		Debug.Log ("Eat prey");
		// Nothing happens while another prey is being fought or eaten.
		if (AttackedPrey == null ) {
			EatPreyFinally(P);
		}
		
	}
	public void DoneAttack(){
		AnimationController.SetBool("Attack",false);	
		Destroy(AttackedPrey);
	
		AttackedPrey=null;
		
	}
	public void ForwardButtonUp(){
		
		keyPressedArrowForward=false;
	}
	void ChangeFishStateFromWaterSurfaceToUnderWater()
	{
		CurrentState = FishState.UnderWater;	
		// Gravity is off underwater so the fish does not sink, and it is turned back on at the
		// surface.
		rigid.useGravity = false;
	}

	/// <summary>
	/// No method in this class calls these handlers; they are reached by name or from outside.
	/// </summary>
	void TestPlayerStateOnWaterUpCollission()
	{
		WaterUpColliding = true;
	}

	void TestPlayerStateOnWaterUpNotColliding()
	{
		WaterUpColliding = false;

	}

	void ChangeFishStateFromUnderWaterToWaterSurface()
	{
		CurrentState = FishState.WaterSurface;	
		rigid.useGravity = true;
	}

	void TestPlayerStateOnWaterTopNotColliding()
	{
		
		if (WaterUpColliding){
			Debug.Log("Log 2.0");
			ChangeFishStateFromUnderWaterToWaterSurface();
		}
		else if(CurrentState==FishState.WaterSurface && RotateUp<0 && keyPressedArrowForward){
			Debug.Log("Log 2.1");
			ChangeFishStateFromWaterSurfaceToUnderWater();
		}
		
	}

	void TestPlayerStateOnWaterTopCollission()
	{
		if(CurrentState==FishState.WaterSurface && RotateUp<0 && keyPressedArrowForward){
			ChangeFishStateFromWaterSurfaceToUnderWater();
		}
		else if(CurrentState==FishState.UnderWater && RotateUp>=0 && keyPressedArrowForward){
			ChangeFishStateFromUnderWaterToWaterSurface();
		}
	}
	public void ToggleBoost(){
		keyPressedBoost=!keyPressedBoost;
	}
	void LateUpdate(){
		// At the default 0.1 per second, 100 health starves away in 1000 seconds of play.
		CurrentHealth-=HealthStarvingSpeed*Time.deltaTime;
	}
    void Update()
    {
		if(CurrentState==FishState.WaterSurface){
			TimeOnSurface+=Time.deltaTime;
		}else{
			TimeOnSurface=0;
		}
		if(CurrentState==FishState.UnderWater){
			TimeInWater+=Time.deltaTime;
		}else{
			TimeInWater=0;
		}
		if(Input.GetKeyDown(KeyCode.W)){
			keyPressedW=true;
		}
		if(Input.GetKeyDown(KeyCode.A)){
			keyPressedA=true;
		}
		if(Input.GetKeyDown(KeyCode.S)){
			keyPressedS=true;
		}
		if(Input.GetKeyDown(KeyCode.D)){
			keyPressedD=true;
		}
		if(Input.GetKeyDown(KeyCode.UpArrow)){
			ForwardButtonDown();
		}
		if(Input.GetKeyDown(KeyCode.Space)){
			keyPressedBoost=true;
		}
		// //Key Released Handler
		if(Input.GetKeyUp(KeyCode.W)){
			keyPressedW=false;
		}
		if(Input.GetKeyUp(KeyCode.A)){
			keyPressedA=false;
		}
		if(Input.GetKeyUp(KeyCode.S)){
			keyPressedS=false;
		}
		if(Input.GetKeyUp(KeyCode.D)){
			keyPressedD=false;
		}
		if(Input.GetKeyUp(KeyCode.UpArrow)){
			ForwardButtonUp();
		}
		if(Input.GetKeyUp(KeyCode.Space)){
			keyPressedBoost=false;
		}
		
		/////--------------------------------------------------------------
		if(keyPressedW){
			RotateUp=1;
		}
		// When both keys are held, the later check wins, so S overrides W and A overrides D.
		if(keyPressedS){
			RotateUp=-1;
		}
		if(keyPressedD){
			RotateLeft=1;
		}
		if(keyPressedA){
			RotateLeft=-1;
		}
		if(keyPressedArrowForward){
			Forward=1;
		}
		Debug.Log("Forward "+Forward);
		Debug.Log("Input Vector "+RotateLeft);
		if(keyPressedW==false && keyPressedS==false ){
			RotateUp=0;
		}
		if(keyPressedD==false && keyPressedA==false ){
			RotateLeft=0;
		}
		// These are degrees per frame, not per second, so the turn rate depends on the frame rate.
		transform.Rotate(new Vector3(0,RotateLeft,RotateUp));
		if(keyPressedArrowForward){
			// Speed ramps at SwimAcceleration per second and is clamped to 0..SwimMaxVelocity;
			// with both at 5 the fish reaches full speed in one second and stops within one second
			// of release.
			CurrentVelocity+=Time.deltaTime*SwimAcceleration;
		}else{
			CurrentVelocity-=Time.deltaTime*SwimAcceleration;
		}
		if(CurrentVelocity<0){
			CurrentVelocity=0;
		}
		if(CurrentVelocity>SwimMaxVelocity){
			CurrentVelocity = SwimMaxVelocity;
		}
		if(keyPressedBoost){

		BoostCurrentValue += Time.deltaTime * BoostAcceleration;
		}else{
			
		BoostCurrentValue -= Time.deltaTime * BoostAcceleration;
		}
		// The boost factor stays between 1 and BoostMaxValue; at an acceleration of 1 it takes 0.5
		// seconds to climb from 1 to 1.5.
		if(BoostCurrentValue < 1)
			{
				BoostCurrentValue = 1;
			}

			if(BoostCurrentValue > BoostMaxValue)
			{
				BoostCurrentValue = BoostMaxValue;
			}
		float TempVelocity = CurrentVelocity * BoostCurrentValue;
		// Speed 5 with boost 1.5 gives a velocity of 7.5 along the fish's local right axis, which
		// is its forward direction here.
		rigid.velocity = transform.right * TempVelocity;
		if(keyPressedArrowForward){
			rigid.AddForce(transform.right * 10000);}
		
		 if(CurrentState == FishState.UnderWater)
                {
                    // Underwater, any tilt about the x axis beyond one degree is undone by
                    // rotating back by the same angle.
                    if(transform.eulerAngles.x < -1 || transform.eulerAngles.x > 1)
                    {
                       transform.Rotate(new Vector3(transform.eulerAngles.x * -1, 0 , 0));
                    }
                }
    }
}
