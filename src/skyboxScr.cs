/*
 * Sets the scene skybox to Skybox[SelectLevel], reading the index in Awake and applying it in
 * Start.
 */
using UnityEngine;

public class skyboxScr : MonoBehaviour {


	public  Material[] Skybox;
	int num;
	

	void Awake () {
		num = PlayerPrefs.GetInt ("SelectLevel") ;
		
		
	}void Start () {
 
		RenderSettings.skybox = Skybox[num];
		
		
	}
}
