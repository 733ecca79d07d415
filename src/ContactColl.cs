/*
 * On the first Player collision, stores a derailed result with Lev 2 and loads the Result scene
 * 1.5 s later. firstHit keeps later hits from doing this again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ContactColl : MonoBehaviour 
{
	private bool firstHit = true;
	void OnCollisionEnter(Collision collision)
	{
		if (collision.transform.tag == "Player" && firstHit) 
		{
			PlayerPrefs.SetInt ("Lev", 2);
			PlayerPrefs.SetString ("Result", "Train DeRailed");
			Invoke ("Retry", 1.5f);
			firstHit = false;
		}
	}
	void Retry()
	{
		Application.LoadLevel("Result");
	}
}
