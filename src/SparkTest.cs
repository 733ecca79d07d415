/*
 * Shows the six objects w1 to w6 while Parti is true and hides them otherwise. Other code reaches
 * this instance through the static SparkTRef set in Start.
 */
using UnityEngine;

public class SparkTest : MonoBehaviour {


	public GameObject w1;
	public GameObject w2;
	public GameObject w3;
	public GameObject w4;
	public GameObject w5;
	public GameObject w6;

	[HideInInspector]
	public	bool Parti;
	public static SparkTest SparkTRef;
	// Use this for initialization
	void Start () {
		SparkTRef=this;
		w1.SetActive (false);

		w2.SetActive (false);
		w3.SetActive (false);
		w4.SetActive (false);
		w5.SetActive (false);
		w6.SetActive (false);
		
	}
	
	// Update is called once per frame
	void Update () {


		if (Parti){
			w1.SetActive (true);
			
			w2.SetActive (true);
			w3.SetActive (true);
			w4.SetActive (true);
			w5.SetActive (true);
			w6.SetActive (true);
		}if (!Parti) {
			// Calling Start hides all six objects and stores SparkTRef again on every frame that
			// Parti is false.
			Start ();
		}
	
	}
}
