/*
 * Keeps this object hidden for 1.2 seconds, shows it for 2.8 seconds, then hides it.
 */
using UnityEngine;

public class SoundOn : MonoBehaviour {

	// Use this for initialization
	void Start () {
		gameObject.SetActive (false);
		Invoke ("MM1", 1.2f);
	}
	void MM1(){
		gameObject.SetActive (true);
		Invoke ("MM2", 2.8f);
	}
	void MM2(){
		gameObject.SetActive (false);



	}
	

}
