/*
 * Awake hides the ToDisable objects and shows the intro camera. Start hides the main camera. After
 * 6 s of scaled time, camOFF swaps the cameras and shows the objects again.
 */
using UnityEngine;

public class introScript : MonoBehaviour 
{
	public GameObject introcam, maincam;
	public GameObject[] ToDisable;

	void Awake()
	{
		foreach (var item in ToDisable) 
		{
			item.SetActive(false);
		}
		introcam.SetActive (true);
	}
	
	void Start () 
	{
		maincam.SetActive (false);
		Invoke ("camOFF", 6);
	}

	void camOFF()
	{
		introcam.SetActive (false);
		maincam.SetActive (true);
		
		foreach (var item in ToDisable) 
		{
			item.SetActive(true);
		}
	}
}
