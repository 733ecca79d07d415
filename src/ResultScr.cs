/*
 * Shows the level result and pays out coins. Start reads the Level index and stores that level's
 * reward from coins in EarnedCoins. Update reads the Lev preference each frame: 1 shows Pass, 0 or
 * 2 show Fail, and 3 deactivates this GameObject. Play, Retry and Home show the loading state and
 * then load a scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ResultScr : MonoBehaviour {
	public  UILabel   TC;
	public	  GameObject    Pass;
	public    GameObject    Fail;
	public	GameObject shareMen;
	public	GameObject    ReslStatus;
	public   GameObject    Playbtn;
	public   GameObject    Retrybtn;
	public    GameObject  Loadn;

	public	GameObject    Ad;


	bool   Win;
	bool   fail;
	int levn;
	/// <summary>
	/// Reward per level, indexed by the Level preference. Level must be below coins.Length or Start
	/// throws; for example, coins {0, 50, 80} with Level 2 stores 80.
	/// </summary>
	public int[] coins;
	// Use this for initialization
	void Start () {



		Pass.SetActive(false);
		Fail.SetActive(false);
		levn = PlayerPrefs.GetInt("Level");
		PlayerPrefs.SetInt ("EarnedCoins",coins[levn]);
		ReslStatus.SetActive(true);
		shareMen.SetActive (false);
		Loadn.SetActive (false);
		
	}
	
	// Update is called once per frame
	void Update () {


		if (Pass.activeSelf) {
			Playbtn.SetActive (true);
			Retrybtn.SetActive (false);
		}
		if(Fail.activeSelf){
			Playbtn.SetActive (false);
			Retrybtn.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("Sound") == 1) {
			Pass.GetComponent<AudioSource> ().enabled = false;
			Fail.GetComponent<AudioSource> ().enabled = false;
		}
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			Pass.GetComponent<AudioSource> ().enabled = true;
			Fail.GetComponent<AudioSource> ().enabled = true;
		}

		
		if (PlayerPrefs.GetInt ("Lev") == 1) {
			   
			Pass.SetActive(true);
			Fail.SetActive(false);
			Win = true;
//			show result
		}
		if (PlayerPrefs.GetInt ("Lev") == 0) {
			Fail.SetActive(true);
			Pass.SetActive(false);
			fail = true;
		}if (PlayerPrefs.GetInt ("Lev") == 2) {
			Fail.SetActive(true);
			Pass.SetActive(false);
			fail = true;
		}
		if (PlayerPrefs.GetInt ("Lev") == 3) {
			gameObject.SetActive (false);
		}

		// Pays out once: after adding EarnedCoins to COINS it sets Lev to 3, so the next frame
		// takes the Lev 3 branch and deactivates this object instead of paying again. On Level 0
		// no coins are added and Lev stays 1.
		if (Win && PlayerPrefs.GetInt ("Level") != 0 ) {
			PlayerPrefs.SetInt ("COINS", PlayerPrefs.GetInt ("COINS") + PlayerPrefs.GetInt("EarnedCoins"));

			TC.text = string.Empty + PlayerPrefs.GetInt ("COINS");

			levn  = PlayerPrefs.GetInt ("Level");

			PlayerPrefs.SetInt ("Lev", 3);
			Win = false;
 
		}
		// A failed run earns nothing. Lev stays 0 or 2, so this block repeats every frame.
		if(fail){
			
			PlayerPrefs.SetInt ("EarnedCoins", 0);

			TC.text = string.Empty +0;
			fail = false;
		}
		// GetKey is true on every frame the key is held, and escape quits the app from this
		// screen.
		if (Input.GetKey("escape")) {
			Application.Quit ();
		}
		if (PlayerPrefs.GetInt("AdNet")==1) {
			Ad.SetActive(false);
			
		}
		
	}

	public void Play(){
		ShowLoading ();
		SceneManager.LoadScene ("GamePlay");
	}

	public void Home(){
		ShowLoading ();
		SceneManager.LoadScene ("MainMenu");
	}
	/// <summary>
	/// Retry writes back the Level that was just played, captured at Start.
	/// </summary>
	public void Retry(){
	
		PlayerPrefs.SetInt ("Level",levn);
		ShowLoading ();

		SceneManager.LoadScene ("GamePlay");
	}

	public void ShareBack(){
		ReslStatus.SetActive (true);
		shareMen.SetActive (false);
	}
	public void Sharemnuu(){
		ReslStatus.SetActive(false);
		shareMen.SetActive (true);
	}

	/// <summary>
	/// Hides the result widgets and shows the loading panel before a scene load.
	/// </summary>
	void ShowLoading(){
		Loadn.SetActive (true);
		Pass.SetActive (false);
		Fail.SetActive (false);
		ReslStatus.SetActive (false);
		Playbtn.SetActive (false);
		Retrybtn.SetActive (false);
	}

}
