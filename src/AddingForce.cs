/*
 * Turns trigger hits into speed boosts for the train. OnTriggerEnter sets flag a on Player or
 * enemy contact, and Update turns that flag into a step of count. While count is between 1 and 7
 * and GearTest's overrev is false, Update pushes every Train rigidbody forward along Z on each
 * frame, with a bigger push for higher counts. GearTest sets the b and Spp flags through the
 * static AFref to add braking or an extra push.
 */
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;

public class AddingForce : MonoBehaviour 
{
	public GameObject[] Train;
	public CarUserControl Con;
	public CarController cc;
	/// <summary>
	/// Number of trigger contacts so far. It has no upper limit, and past 7 none of the boost
	/// branches match.
	/// </summary>
	private int count;
	[HideInInspector]
	public bool a,b,Spp,need;
	public GearTest GT;
	/// <summary>
	/// Assigned in Start, so it holds null until this component has started.
	/// </summary>
	public static AddingForce AFref;
	// Use this for initialization
	void Start () 
	{
		AFref = this;
	}
	public void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player")
		{
			a = true;
		}
		if(other.tag == "enemy")
		{
			a = true;
			// Enemy contacts also turn off the limits of the first HingeJoint in the enemy's
			// children.
			other.gameObject.GetComponentInChildren<HingeJoint>().useLimits = false;
		}
	}

	void Update () 
	{
		// a is a bool, so several contacts in one frame raise count by only one.
		if (a == true) {
			count = count + 1;
			a = false;
		}
		
		// The count branches run on every frame, not once. For example, after a second contact
		// count is 2, and each frame adds a 250 impulse per train until a third contact moves it
		// to 3.
		if (count == 1 && !GT.overrev) {
			foreach(GameObject train in Train)
			{
				train.GetComponent<Rigidbody>().AddForce (0, 0, 100, ForceMode.Impulse);
				Invoke("Speed", 1);
			}
		}
		if (count == 2 && !GT.overrev) {
			foreach(GameObject train in Train)
			{
				train.GetComponent<Rigidbody>().AddForce (0, 0, 250, ForceMode.Impulse);
				Invoke("Speed", 1);
			}
			
		}
		if (count == 3 && !GT.overrev) {
			foreach(GameObject train in Train)
			{
				train.GetComponent<Rigidbody>().AddForce (0, 0, 250, ForceMode.Impulse);
				Invoke("Speed", 1);
			}
		}
		if (count == 4 && !GT.overrev) {
			foreach(GameObject train in Train)
			{
				
				train.GetComponent<Rigidbody>().AddForce (0, 0, 300, ForceMode.Impulse);
				Invoke("Speed", 1);
			}
		}
		if (count == 5 && !GT.overrev) {
			foreach(GameObject train in Train)
			{
				train.GetComponent<Rigidbody>().AddForce (0, 0, 300, ForceMode.Impulse);
				Invoke("Speed", 1);
			}
		}
		if (count == 6 && !GT.overrev) {
			foreach(GameObject train in Train)
			{
				train.GetComponent<Rigidbody>().AddForce (0, 0, 400, ForceMode.Impulse);
				Invoke("Speed", 1);
			}
		}
		if (count == 7 && !GT.overrev) {
			foreach(GameObject train in Train)
			{
				train.GetComponent<Rigidbody>().AddForce (0, 0, 400, ForceMode.Impulse);
				Invoke("Speed", 1);
			}
		}
		
		// cc.Move runs once for each Train element, so the same braking input goes to one
		// controller Train.Length times per frame.
		if (b == true) 
		{
			foreach(GameObject train in Train)
			{
				cc.Move(0, 0, -0.05f, 1);
			}
		}
		// GearTest sets Spp on a perfect shift at 90 or less, and Res clears it 1 s later. In that
		// window every train gets a 500 impulse each frame.
		if(Spp == true)
		{
			foreach(GameObject train in Train)
			{
				train.GetComponent<Rigidbody>().AddForce (0, 0, 500, ForceMode.Impulse);
			}
		}
		if (need == true) 
		{
			foreach(GameObject train in Train)
			{
				cc.Move(0, 0, -0.01f, 0);
			}
		}
	}
	void Speed()
	{
		foreach(GameObject train in Train)
		{
			train.GetComponent<Rigidbody>().AddForce (0, 0, 0, ForceMode.Impulse);
		}
	}
}
