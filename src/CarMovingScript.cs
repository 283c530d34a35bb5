/*
 * Drives a five-slot vehicle picker. Start sets prices and reads each slot's unlock flag from
 * PlayerPrefs keys "Limo"+index. MoveLeft and MoveRight step through the slots, shift RotationObj,
 * and swap the visible CarDetails entry. They then pick between a lock button and the play button
 * from the unlock flag and the stored "Coins" value. Both share num and BusConter, and picking an
 * unlocked slot writes its index to "SelectedBus".
 */
using UnityEngine;

public class CarMovingScript : MonoBehaviour {

	public GameObject RotationObj;
	/// <summary>
	/// Index of the shown slot; it starts at 0 like BusConter and both change together, so they
	/// stay equal.
	/// </summary>
	int num;
	int leftCont;
	int  RightCont;
	int BusConter;
	public GameObject[] CarDetails;
	public int[] CoinDetails;
	public GameObject playButton;
	/// <summary>
	/// Static so other scripts can read it; rebuilt on every Start.
	/// </summary>
	public static bool[] lockButtonFlages;
	public GameObject[] LockButtons;
	
		// Use this for initialization
		void Start () {
	
		RotationObj.gameObject.SetActive (true);

		// Selection is reset to slot 0 on every start, so num begins at 0.
		PlayerPrefs.SetInt ("SelectedBus", 0);
		num = PlayerPrefs.GetInt ("SelectedBus");

		CoinDetails=new int[5];

		lockButtonFlages = new bool[5];
		// Slot 0 is saved as unlocked before the loop, so its flag always reads true.
		PlayerPrefs.SetInt ("Limo0", 1);
		int x = 100;
		// Prices rise by 100 per slot, for example slot 2 costs 300 and slot 4 costs 500.
		for (int i=0; i<CoinDetails.Length; i++) 
		{
			CoinDetails [i] = x;
			x = x + 100;

			Debug.Log("flage are flase");
			lockButtonFlages[i]=false;

			// A key never saved reads as 0, so that slot stays locked.
			int save= PlayerPrefs.GetInt("Limo"+i);
			if(save==1)
			{
				lockButtonFlages[i]=true;
			}
			else
			{
				lockButtonFlages[i]=false;
			}
			Debug.Log("Value of  "+"Limo"+i+" is : "+save+" and flag value is "+lockButtonFlages[i]);

		}
	}
		// Update is called once per frame
		void Update () {
	
		}
	
	public void MoveLeft()
	{
		// Capped at 4 so num, after adding 1, never passes the last of the five slots.
		if (BusConter < 4) {
			num = num + 1;

			// Slots are spaced 120 units apart, so moving left slides the row by one slot.
			RotationObj.transform.position = new Vector3 (RotationObj.transform.position.x - 120, RotationObj.transform.position.y, RotationObj.transform.position.z);
			BusConter++;
		
		
			CarDetails [num - 1].gameObject.SetActive (false);
			CarDetails [num].gameObject.SetActive (true);
		
		
			LockButtons [num - 1].gameObject.SetActive (false);

			Debug.Log ("lockButtonFlage index" + num+ "flage=" + lockButtonFlages [num]);
			if (lockButtonFlages [num] == false) {
				Debug.Log("Lock Button is going to show");
				LockButtons [num].gameObject.SetActive (true);

			} else {
				Debug.Log("Lock Button is going to hide");
				(LockButtons[num]).gameObject.SetActive(false);
			}

			int coins = PlayerPrefs.GetInt ("Coins");
		
			// With enough coins, a locked slot shows its lock button and hides play, while an
			// unlocked slot becomes the selection.
			if (coins >= CoinDetails [num]) {
				if (lockButtonFlages [num] == false) {
					LockButtons [num].gameObject.SetActive (true);
					playButton.gameObject.SetActive (false);
				} else {
					PlayerPrefs.SetInt ("SelectedBus", num);
					LockButtons [num].gameObject.SetActive (false);
					playButton.gameObject.SetActive (true);
				}
			}
			else
			{
				if(lockButtonFlages [num] == false)
				{
					playButton.gameObject.SetActive(false);
				}
			
				else
				{
					PlayerPrefs.SetInt("SelectedBus",num);
					playButton.gameObject.SetActive(true);
				}
			
			}
			if (num== 0) {
				Debug.Log ("num==0 is leye player button on hai");
				playButton.gameObject.SetActive (true);
			}
		}
	}
	public void MoveRight()
	{
		// Mirrors MoveLeft and stops at slot 0.
		if (BusConter > 0) {
			num = num - 1;

			RotationObj.transform.position = new Vector3 (RotationObj.transform.position.x + 120, RotationObj.transform.position.y, RotationObj.transform.position.z);
			BusConter--;
			CarDetails [num + 1].gameObject.SetActive (false);
			CarDetails [num].gameObject.SetActive (true);
			// The lock button set here for num is overridden by the flag check below.
			if (num > 0) {
				LockButtons [num + 1].gameObject.SetActive (false);

				LockButtons [num].gameObject.SetActive (true);
			} 
			else {
				LockButtons [num + 1].gameObject.SetActive (false);
				LockButtons [num].gameObject.SetActive (false);
			}

			Debug.Log ("lockButtonFlage index" + num+ "flage=" + lockButtonFlages [num]);
			if (lockButtonFlages [num] == false) {
				Debug.Log("lock button is goig to show");
				LockButtons [num].gameObject.SetActive (true);
				
			} else {
				Debug.Log("lock button is goig to hide");
				
				(LockButtons[num]).gameObject.SetActive(false);
			}

			int coins = PlayerPrefs.GetInt ("Coins");
							
			
				if (coins >= CoinDetails [num]) {
					if (lockButtonFlages [num] == false) {
						LockButtons [num].gameObject.SetActive (true);
						playButton.gameObject.SetActive (false);
					} else {
						PlayerPrefs.SetInt ("SelectedBus", num);
						LockButtons [num].gameObject.SetActive (false);
						playButton.gameObject.SetActive (true);
					}
				}
				else
				{
					if(lockButtonFlages [num] == false)
					{
						playButton.gameObject.SetActive(false);
					}
				
					else
				{
					PlayerPrefs.SetInt("SelectedBus",num);
					playButton.gameObject.SetActive(true);
				}

				}
			// Slot 0 always hides its lock button and shows play.
			if (num == 0) {
				LockButtons [num].gameObject.SetActive (false);
				playButton.gameObject.SetActive (true);
			}

				
			} 
		}
	}
