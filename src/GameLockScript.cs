/*
 * Unlocks a vehicle in the selection menu when the saved coin balance covers its price, and saves
 * the purchase.
 */
using UnityEngine;
using System.Linq.Expressions;
using UnityEngine.UI;

public class GameLockScript : MonoBehaviour {
	private CarMovingScript CarMovingObj;
	private BusSelection busSelectionObj;
	private GameObject obj;
	private Text TempText;
	// Use this for initialization
	void Start () 
	{
		CarMovingObj = FindObjectOfType<CarMovingScript>();
		busSelectionObj=FindObjectOfType<BusSelection>();
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	public void unlock(int num)
		{
		Debug.Log("num value is"+num);
		// num must index CoinDetails, LockButtons and lockButtonFlages alike.
		int UnLockCoins = CarMovingObj.CoinDetails[num];
		Debug.Log("require coin are"+UnLockCoins);
		int GetPlayerCoins = PlayerPrefs.GetInt("Coins");
			Debug.Log("player coin are"+GetPlayerCoins);
		// A balance that equals the price is enough; otherwise nothing changes and the result is
		// only logged.
		if(UnLockCoins<=GetPlayerCoins)

		{
			PlayerPrefs.SetInt("SelectedBus",num);
			PlayerPrefs.SetInt("Limo"+num,1);
			Debug.Log("Setting Limo"+num);
			CarMovingObj.playButton.gameObject.SetActive(true);
			CarMovingObj.LockButtons[num].gameObject.SetActive(false);
			CarMovingScript.lockButtonFlages[num] = true;

			Debug.Log("array flage is "+CarMovingScript.lockButtonFlages[num]+"index is"+num);
			// For example, 500 coins and a price of 300 leave 200, which is saved and shown in the
			// first child label of the coins panel.
			GetPlayerCoins-=UnLockCoins;
			PlayerPrefs.SetInt("Coins",GetPlayerCoins);
			obj = busSelectionObj.PlayerCoinsInfo.transform.GetChild(0).gameObject;
			TempText =obj.GetComponent<Text>();
			TempText.text=" "+GetPlayerCoins+" $ ";
		}
		else{
			Debug.Log("nekal oye  pasay lay k a");
		}
		
		}
	
}
