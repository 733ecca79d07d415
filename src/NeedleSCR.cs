/*
 * Turns this object about z to -270 degrees times GT.Comp each frame, and shakes it between
 * -263.25 and -270 once GT.GearObj's UISlider passes 0.85.
 */
using UnityEngine;

public class NeedleSCR : MonoBehaviour {

	public GearTest GT;

	void Start () {
		GT.enabled = true;
		
	}
	
	// Update is called once per frame
	void Update () {



		if (GT.GearObj.GetComponent<UISlider>().value>0.85) {
			transform.rotation = Quaternion.Euler (0, 0, -270*Random.Range (0.975f, 1f));
		} else {
			transform.rotation= Quaternion.Euler(0,0,-270*GT.Comp);
		}
	}
}
