/*
 * Shows one shop item's price and lock state, kept in PlayerPrefs under prefix plus id. Purchased
 * deducts the price from the saved TrainTotalCoins and marks the item owned.
 */
using UnityEngine;
using UnityEngine.UI;

public class LockController : MonoBehaviour {


    public int price = 0;
    public Text priceText;
    int totalCoins;

    public GameObject lockImage;

    public bool isLock;

    public string prefix;
    public int id;

    private void OnEnable()
    {
        totalCoins = PlayerPrefs.GetInt("TrainTotalCoins");

        // A price of zero or less marks the item owned, so free items open unlocked.
        if (price <= 0)
        {
            PlayerPrefs.SetInt (prefix + id, 1);
        }

        priceText.text = price.ToString();

        int temp = PlayerPrefs.GetInt(prefix + id);

        if (temp == 0)
        {
            Unlock (true);
        }else
            Unlock (false);
    }

    public void Purchased()
    {
        totalCoins = PlayerPrefs.GetInt("TrainTotalCoins");

        totalCoins = totalCoins - price;

        // Example: 50 coins and a price of 80 give -30, which is saved as 0.
        if (totalCoins <= 0)
        {
            totalCoins = 0;

        }

        PlayerPrefs.SetInt("TrainTotalCoins",totalCoins);
        Debug.Log ("prefix "+prefix+" id "+id);
        PlayerPrefs.SetInt (prefix + id, 1);

        Unlock(false);

    }

    void Unlock(bool u)
    {
        isLock = u;
        lockImage.SetActive(u);
    }
}
