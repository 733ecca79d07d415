/*
 * While a Player stays inside the trigger, each physics step turns SparkTest's Parti off and sets
 * part. When any collider leaves, part is cleared.
 */
using UnityEngine;

public class JumpSparkSCR : MonoBehaviour {
	public SparkTest SPT;
	[HideInInspector]
	public bool part;
	public static JumpSparkSCR JumRef;
	// Use this for initialization
	void Start () 
	{
		JumRef = this;
		gameObject.GetComponent<BoxCollider> ().isTrigger = true;
	}
	
	void OnTriggerStay(Collider other)
	{
		if (other.transform.tag == "Player") 
		{
			SPT.Parti = false;
			part = true;
		}
	}
	
	void OnTriggerExit(Collider other)
	{
		part = false;
	}
}
