/*
 * Finish trigger. The first Player or enemy to enter records Lev, switches to the finish camera
 * and loads Result after a delay.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Vehicles.Car;
public class FinishTest : MonoBehaviour {
	public GameObject MainCam,FinishCam;
	private bool firstFinisher = true;
	// Use this for initialization
	void Start ()
	{
		gameObject.GetComponent<BoxCollider> ().isTrigger = true;
		FinishCam.SetActive(false);
	}
	
	void OnTriggerEnter(Collider other)
	{
		if (other.transform.tag == "Player")
		{
			if(firstFinisher)
			{
				PlayerPrefs.SetInt("Lev", 1);
				// firstFinisher is shared by both tags, so Level rises only if the Player gets
				// here before any enemy.
				PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1);
				firstFinisher = false;
			}
			MainCam.SetActive (false);
			FinishCam.SetActive(true);
			// Invoke runs on scaled time, so at 0.4 the 0.2 s wait lasts 0.5 s of real time before
			// TimeFun restores full speed.
			Time.timeScale = 0.4f; 
			Invoke("TimeFun", 0.2f);
			Invoke("Crazzy", 3.5f);	

		}

		if (other.transform.tag == "enemy") 
		{
			if(firstFinisher)
			{
				PlayerPrefs.SetInt("Lev", 0);
				firstFinisher = false;
			}
			MainCam.SetActive (false);
			FinishCam.SetActive(true);	
			Invoke("Crazzy", 2.5f);	
		
		}
	}
	void Crazzy()
	{
		SceneManager.LoadScene ("Result");
	}
	void TimeFun()
	{
		Time.timeScale = 1; 	
	}
}
