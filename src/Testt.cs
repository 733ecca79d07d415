/*
 * When a Player-tagged collider enters this trigger, the camera switches to JumpCam, cubeObj's
 * hinge limits are freed and game speed halves. The settings are then restored and view passes to
 * jumpcam1 before MainCam returns.
 */
using UnityEngine;

public class Testt : MonoBehaviour {

	public GameObject MainCam;
	 public GameObject JumpCam;

	public GameObject cubeObj;

	 public GameObject  jumpcam1;

	 
	// Use this for initialization
	void Start () {
		JumpCam.SetActive (false);
		jumpcam1.SetActive (false);
	}

	void OnTriggerEnter(Collider other) {
		if (other.transform.tag == "Player") {
			MainCam.SetActive (false);
			JumpCam.SetActive (true);
			cubeObj.GetComponent<HingeJoint> ().useLimits = false;
			Time.timeScale = 0.5f;
			// Invoke counts scaled time, so at timeScale 0.5 this one second lasts two real
			// seconds.
			Invoke ("FunctinClose", 1f);
		} 
	}
	void FunctinClose(){
		JumpCam.SetActive (false);
		jumpcam1.SetActive (true);
		cubeObj.GetComponent<HingeJoint> ().useLimits = true;
		Time.timeScale = 1;
		Invoke ("fun", 1f);



	}  void fun(){
		MainCam.SetActive (true);
		jumpcam1.SetActive (false);
		JumpCam.SetActive (false);



	}
}
