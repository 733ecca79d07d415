using UnityEngine;
using UnityStandardAssets.Vehicles.Car;

public class FinishCam : MonoBehaviour 
{
private	Animator anm;
	// Use this for initialization
	void Start () 
	{
		// An Animator must be on this same object.
		anm = gameObject.GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (gameObject.activeSelf)
		{
			anm.Play("FinishcamAnim");
		}
		
	}
}
