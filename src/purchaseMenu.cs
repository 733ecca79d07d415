/*
 * Each public method grants its reward only when the matching PurchasedN value is 1: no ads,
 * MaxLevelNo 20, three trains, or 10000 coins. Update sets the Noads sprite alpha to 0.8 for any
 * purchase and writes the train unlocks again.
 */
using UnityEngine;

public class purchaseMenu : MonoBehaviour {
	public GameObject Noads;
	public GameObject Unlocklevels;
	public GameObject Unlocktrains;
	public GameObject coinsUnlock;

	public void NoADS()
	{
		if (PlayerPrefs.GetInt ("Purchased1") == 1) 
		{
			PlayerPrefs.SetInt("AdNet", 1);
		}
	}
		public void UnLockAllLevels()
		{
			if (PlayerPrefs.GetInt ("Purchased2") == 1) 
			{
				PlayerPrefs.SetInt("MaxLevelNo", 20);
			}
		}
		public void UnlockAllTrains()
		{
			if (PlayerPrefs.GetInt ("Purchased3") == 1) 
			{
				PlayerPrefs.SetInt("train1", 1);
				PlayerPrefs.SetInt("train2", 1);
				PlayerPrefs.SetInt("train3", 1);
			}
		}
		public void Coins()
		{
			if (PlayerPrefs.GetInt ("Purchased4") == 1) 
			{
				// Adds the coins on every call while Purchased4 is 1, so two calls give 20000.
				PlayerPrefs.SetInt("COINS", PlayerPrefs.GetInt("COINS") + 10000);
			}
		}
		// Update is called once per frame
		void Update () {
		if (PlayerPrefs.GetInt ("Purchased1") == 1) {
			Noads.GetComponent<UISprite>().alpha = 0.8f;
		}
		if (PlayerPrefs.GetInt ("Purchased2") == 1) {
			Noads.GetComponent<UISprite>().alpha = 0.8f;
		}
		// Writes the three train keys every frame, so they stay at 1 for as long as Purchased3 is
		// 1.
		if (PlayerPrefs.GetInt ("Purchased3") == 1) {
			PlayerPrefs.SetInt("train1", 1);
			PlayerPrefs.SetInt("train2", 1);
			PlayerPrefs.SetInt("train3", 1);
			Noads.GetComponent<UISprite>().alpha = 0.8f;
		}
		if (PlayerPrefs.GetInt("Purchased4") == 1) 
		{
			Noads.GetComponent<UISprite>().alpha = 0.8f;
		}
	}
}
