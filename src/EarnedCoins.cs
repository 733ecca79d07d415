using UnityEngine;
using UnityEngine.UI;

public class EarnedCoins : MonoBehaviour {
	// Update is called once per frame
	void Update () {
		// The label is refreshed every frame from the EarnedCoins key.
		GetComponent<UILabel>().text = "" + PlayerPrefs.GetInt ("EarnedCoins");
	}
}
