using UnityEngine;
using UnityEngine.UI;

public class Coins : MonoBehaviour {
	// Update is called once per frame
	void Update () {
		// The label is rewritten every frame, so coin changes made elsewhere show without any
		// notification.
		GetComponent<UILabel>().text = "" + PlayerPrefs.GetInt ("COINS");
	}
}
