/*
 * Builds a level from the saved LevelNo and SelectedBus values, then runs a countdown and shows
 * the pause, completed and failed screens. Start picks the level info and vehicle first, because
 * the timer, help text and environment all read SelectedLevelInfo. ContTime counts down every 0.1
 * seconds, and Update fails the level once the time is used up. Completing a level adds 50 coins,
 * and NextLevel saves the next index before reloading the gameplay scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameplayController : MonoBehaviour {
	public bool innerViewFlage;
	public LevelInfo[] levelsInofArray;
	int rupee;
	public  GameObject[] CarsArray;
	SmoothFollowCSharp smoothefollowcam;
	public GameObject[] LevelsArray;
	public LevelInfo SelectedLevelInfo;
	public GameObject SelectedCar;
	
	public float TotalTime;
	float currentTime;
	float finishingTime;

	public Text TotalTimeLabel;
	public Text CurrentTimeLabel;

	public GameObject pauseMenu;
	public GameObject LevelCompleteScreen;
	public GameObject LevelFailedScreen;
	UserContEarn EarnContObj;
	public Text UserCoins;
	public int Carnum;
	public int shipnumber;
	public Text HelpText;
	public Text DescriptionText;
	public GameObject StarBox;
	public  GameObject CoinsBox;
	public  GameObject Canvas;
	public GameObject  [] Environments;

	// Use this for initialization
	void Start () {
		// The saved level number indexes both LevelsArray and levelsInofArray, so it must be
		// within both.
		int levelNumber = PlayerPrefs.GetInt("LevelNo");
		Debug.Log("Lnum"+levelNumber);
		Carnum = PlayerPrefs.GetInt("SelectedBus");
		Debug.Log("Carnum"+Carnum);
		shipnumber=Carnum;
		 InitLevels(levelNumber);
		DescriptionText.text=levelsInofArray[levelNumber].HelpText.ToString();
		 InitCars(Carnum);
		 SetTime();
		Debug.Log("Total Time"+SelectedLevelInfo.FinishingTime);
		EarnContObj = FindObjectOfType<UserContEarn>();
		// The pause, completed and failed screens set the global time scale to 0, so it is reset
		// here for the new scene.
		Time.timeScale=1;

		camFollow = FindObjectOfType<CamSmoothFollow>();
		Debug.Log("Obj find"+camFollow.name);
		int previousCoins=PlayerPrefs.GetInt("Coins");
		Debug.Log("rupee previojs"+previousCoins);
		// rupee is still 0 here, so the label shows the saved coin count.
		rupee=previousCoins+rupee;
		UserCoins.text=rupee+"";
		InitEnvironment ();
	}
	 
	// Update is called once per frame
	void Update () {
		if(TotalTime<=0)
		{
			// This runs on every frame after time runs out; the guard in ShowLevelFailed makes
			// later calls do nothing.
			ShowLevelFailed();
		}
		
	}
	void LateUpdate(){
		
		// The camera target is set again every frame so it always follows the selected vehicle.
		camFollow.target = SelectedCar.transform;
	}
	/// <summary>
	/// Stops the finish trigger from completing the level more than once.
	/// </summary>
	int Triggercont =0;
	CamSmoothFollow camFollow;

	void InitLevels(int Lnum){
		for (int i=0;i<LevelsArray.Length;i++) {
			if (i == Lnum) {
				if(levelsInofArray[i].haveAnimation){
					HideCanvas();
				}
				SelectedLevelInfo = levelsInofArray[i];
				LevelsArray[i].gameObject.SetActive(true);
				// Only level 2 swaps the coins box for the star box.
				if(Lnum==2){
					CoinsBox.gameObject.SetActive(false);
					StarBox.gameObject.SetActive(true);
				}
				Debug.Log("level is selected"+i);
			}else{
				// Other levels are destroyed, not hidden, so they cannot be brought back without
				// reloading the scene.
				Destroy (LevelsArray[i]);
			}
		}
	}
	void InitCars(int Carnum){
		for (int i=0;i<CarsArray.Length;i++) {
			if (i == Carnum) {
				SelectedCar= CarsArray[i];
				CarsArray[i].gameObject.SetActive(true);
				Debug.Log("Car selected"+i);
			}else{
				// Vehicles that are not selected are only deactivated.
				CarsArray[i].gameObject.SetActive(false);
			}
		}
	}
	void SetTime(){
		TotalTime = SelectedLevelInfo.FinishingTime;
		TotalTimeLabel.text = TotalTime.ToString();
		HelpText.text=SelectedLevelInfo.HelpText.ToString();
		InvokeRepeating("ContTime",0.1f,0.1f);
	}
	void ContTime(){
		// Each tick moves 0.1 seconds from TotalTime to finishingTime; for example, 65.05 becomes
		// 64.95, which is cut to 64 seconds and shown as "1:4", with seconds not zero-padded.
		if(TotalTime>=0){
			finishingTime =finishingTime+0.1f;
		TotalTime = TotalTime - 0.1f;
		System.TimeSpan time  = new System.TimeSpan(0,0,(int)TotalTime);   
         	CurrentTimeLabel.text = string.Format("{0}:{1}",time.Minutes,time.Seconds);
		}
	}
	
	public void showPauseMenu()
	{
		// The countdown is cancelled and Resume or HidePauseMenu schedules it again.
		CancelInvoke("ContTime");
		pauseMenu.gameObject.SetActive(true);
		Time.timeScale=0;
	}
	public void HidePauseMenu()
	{
		InvokeRepeating("ContTime",0.1f,0.1f);
		pauseMenu.gameObject.SetActive(false);
		Time.timeScale=1;
	}
	public void BackToHome()
	{
		Time.timeScale=1;
		MASHApplication.LoadLevel("MainMenu");
		AdInitializer.ShowBackToMainMenuScreenAdd();
	}
	public void ResumeGame()
	{
		InvokeRepeating("ContTime",0.1f,0.1f);
		pauseMenu.gameObject.SetActive(false);
		Time.timeScale=1;
	}
	
	public void ReplayGame()
	{
		Time.timeScale=1;
		MASHApplication.LoadLevel("FreeGameplay_FlyingDolphin copy");
	}
	
	public void ShowLevelCompleted()
	{
		// The screen being active already marks the level as done, so repeated calls return early.
		if(LevelCompleteScreen.gameObject.activeSelf){
			Debug.Log("Game Completed");
			return;
		}

		System.TimeSpan time  = new System.TimeSpan(0,0,(int)finishingTime);   
		 CurrentTimeLabel.text = string.Format("{0}:{1}",time.Minutes,time.Seconds) ;
				int	 pcoins=PlayerPrefs.GetInt("Coins");
				// For example, 120 saved coins become 170 and are saved at once.
				rupee=pcoins+50;
		UserCoins.text=rupee+"";
		PlayerPrefs.SetInt("Coins",rupee);
		Debug.Log("in player prefs coins are"+rupee);
		LevelCompleteScreen.gameObject.SetActive(true);
		
		AdInitializer.ShowGameCompleteScreenAdd();
		Time.timeScale=0;
	}
	public void ShowLevelFailed()
	{
		if(LevelFailedScreen.gameObject.activeSelf){
			Debug.Log("Game Failed");
			return;
		}
		CancelInvoke("ContTime");
		Time.timeScale=0;
		LevelFailedScreen.gameObject.SetActive(true);
		
		AdInitializer.ShowGameFaillScreenAdd();
	}
	// Sent by the police and race triggers to the object named GamePlayController.
	void GameOver()
	{
		ShowLevelFailed();
	}
	void FinalGameComplete()
	{
		ShowLevelCompleted();
	}
	
	public void NextLevel()
	{
		Time.timeScale=1;
		int lockFrom=PlayerPrefs.GetInt("lockFrom");
		int levelNo=PlayerPrefs.GetInt("LevelNo");
		// The level index stops at 10: 9 becomes 10, and 10 stays 10.
		if(levelNo<10)
		{
			levelNo=levelNo+1;
		}
		else
		{
			levelNo=10;
		}
		PlayerPrefs.SetInt("LevelNo",levelNo);
			// The unlock index also grows by one per completed level, up to 10.
			if(lockFrom<10)
		{
			lockFrom=lockFrom+1;
			PlayerPrefs.SetInt("lockFrom",lockFrom);
		}
		MASHApplication.LoadLevel("FreeGameplay_FlyingDolphin copy");
	}
	public void SetPlayerCarRotation()
	{
		GameObject pc  = GameObject.FindGameObjectWithTag("Player");
		if(pc!=null)
		{
			pc.transform.rotation = Quaternion.identity;
			// Resets the player's rotation and lifts it 3 units so it does not stay stuck.
			pc.transform.position = new Vector3(pc.transform.position.x, pc.transform.position.y + 3, pc.transform.position.z);
		}
	}
	void OnTriggerEnter(Collider other){
		
		// The first time the player enters this trigger, it is moved to a fixed point and the
		// level completes.
		if(other.CompareTag("Player") && Triggercont==0) {
			Debug.Log("Animation start for level one");
			
		GameObject pc = GameObject.FindGameObjectWithTag("Player");
		Debug.Log("teemp name is"+pc.name);
				pc.gameObject.transform.position = new Vector3(13,2.3f,32);	
			Triggercont++;
			ShowLevelCompleted();	
		}
	}
	public void SwitchToCam(){
		
		if(innerViewFlage==true){
			innerViewFlage=false;
			// This needs the selected vehicle to have a child at index 1; turning the flag off
			// shows that child and points the follow camera at the vehicle.
			SelectedCar.gameObject.transform.GetChild(1).gameObject.SetActive(true);
			smoothefollowcam=FindObjectOfType<SmoothFollowCSharp>();
			smoothefollowcam.target= SelectedCar.transform;
		}else{
			innerViewFlage=true;
			SelectedCar.gameObject.transform.GetChild(1).gameObject.SetActive(false);
		}
	}
	public void HideCanvas(){
		Canvas.SetActive(false);
	}
	public void ShowCanvas(){
		Canvas.SetActive (true);
	}
	public void InitEnvironment(){
		// enviornmentNumber must index Environments; no other environment is turned off here.
		Environments [SelectedLevelInfo.enviornmentNumber].gameObject.SetActive (true);
	}

}
