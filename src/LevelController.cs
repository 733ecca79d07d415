/*
 * Start picks the level index from the saved Level. It uses 0 when Level is outside Levels, stores
 * the result as SelectLevel and raises MaxLevelNo if needed. Update shows only the matching level
 * object and sets the light intensity by level.
 */
using UnityEngine;

public class LevelController : MonoBehaviour {
	public GameObject[] Levels;
	public Light DirLight;
	private int levno;
	// Use this for initialization
	void Start () 
	{
		// levno stays 0 when Level is at or above Levels.Length.
		if (PlayerPrefs.GetInt ("Level") < Levels.Length) 
		{
			levno = PlayerPrefs.GetInt("Level");
		}
		if (PlayerPrefs.GetInt ("Level") >= Levels.Length) 
		{
			// For example, with 5 Levels and a saved Level of 7, MaxLevelNo becomes 7 and levno
			// stays 0.
			PlayerPrefs.SetInt("MaxLevelNo", PlayerPrefs.GetInt("Level"));
		}

		PlayerPrefs.SetInt ("SelectLevel", levno);
		
		if(PlayerPrefs.GetInt("SelectLevel") >= PlayerPrefs.GetInt("MaxLevelNo"))
		{
		    PlayerPrefs.SetInt("MaxLevelNo", PlayerPrefs.GetInt("SelectLevel"));
		}
	}
	
	// Update is called once per frame
	void Update () {
		// When Level was out of range, levno is 0 and does not equal Level, so nothing is shown or
		// hidden here.
		if(PlayerPrefs.GetInt("Level") == levno)
		{
			foreach (GameObject item in Levels) 
			{
				item.SetActive(false);
			}
			Levels[levno].SetActive (true);
			DirLight.intensity = 1.3f;
		}
		// Runs after the block above, so levels 6 to 8 end the frame at 0.7 even when that block
		// set 1.3.
		if(PlayerPrefs.GetInt("Level") == 6 || PlayerPrefs.GetInt("Level") == 7 ||PlayerPrefs.GetInt("Level") == 8)
		{
			DirLight.intensity = 0.7f;
		}
		else 
		{
			DirLight.intensity = 1.3f;
		}

		// Escape quits the application.
		if (Input.GetKey("escape"))
			Application.Quit();
	}
}
