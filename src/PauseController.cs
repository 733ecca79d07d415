/*
 * Runs the in-game pause menu and the sound switch. pausebtn sets Time.timeScale to 0 to freeze
 * play, and PauseBack, PlayBtn and Restart set it back to 1. The Sound preference, 1 for muted and
 * 0 for on, is re-read every frame to enable or disable the AudioListener on TrainAudio.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseController : MonoBehaviour {
	public GameObject PauseMenu;
	public GameObject shareMenu;
	public    GameObject TrainAudio;
	public    GameObject  mute;
	public    GameObject  unmute;
	public    GameObject  Loadn;
	/// <summary>
	/// Filled by StopAllAudio with the AudioSources found at the moment of the call.
	/// </summary>
	AudioSource[] aud;
	
	// Use this for initialization
	void  Start () {
		PauseMenu.SetActive (false);
		shareMenu.SetActive (false);
		Loadn.SetActive (false);
	}
	
	// Update is called once per frame
	void   Update () {

		if (PlayerPrefs.GetInt ("Sound") == 0) {
			TrainAudio.GetComponent<AudioListener>().enabled=true;
		}
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			TrainAudio.GetComponent<AudioListener>().enabled=false;
		}
	}
	public void pausebtn(){
		PauseMenu.SetActive (true);
		Time.timeScale = 0;
	}
	public void PauseBack(){
		PauseMenu.SetActive (false);
		shareMenu.SetActive (false);
		Time.timeScale = 1;
	}
	/// <summary>
	/// Time.timeScale is global and survives scene loads, so PauseBack must reset it to 1 or the
	/// reloaded GamePlay would start frozen. It still runs because LoadScene completes on the next
	/// frame.
	/// </summary>
	public void Restart(){
		 PauseMenu.SetActive (false);
		shareMenu.SetActive (false);
		Loadn.SetActive (true);
		SceneManager.LoadScene ("GamePlay");
		PauseBack ();
	}

	/// <summary>
	/// Saves Sound as 1 and stops every active AudioSource at once; Update switches the listener
	/// off on the following frame.
	/// </summary>
	public void Mute(){
		PlayerPrefs.SetInt ("Sound", 1);

		unmute.SetActive (true);
		mute.SetActive (false);
		StopAllAudio ();
	}
	void StopAllAudio(){
		
		aud = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
		
		foreach (AudioSource audio in aud) {
			audio.Stop ();
		}
	}
	public void MoreGames(){
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
	}
	public void Share(){
		PauseMenu.SetActive (false);
		shareMenu.SetActive (true);
	}
	public void ShareBack(){
		PauseMenu.SetActive (true);
		shareMenu.SetActive (false);
	}
	public void PlayBtn(){
		PauseMenu.SetActive (false);
		shareMenu.SetActive (false);
		Time.timeScale = 1;
	}
	/// <summary>
	/// Saves Sound as 0 and swaps the buttons back; sources stopped by Mute are not restarted here.
	/// </summary>
	public void Mutee(){
		PlayerPrefs.SetInt ("Sound", 0);

		unmute.SetActive (false);
		mute.SetActive (true);
	}

}
