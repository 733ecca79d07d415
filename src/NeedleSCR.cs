using UnityEngine;

public class NeedleSCR : MonoBehaviour {

	public GearTest GT;
	float Rot;

	void Start () {
		GT.enabled = true;
		
	}
	
	// Update is called once per frame
	void Update () {



		Rot= (GT.Comp);
		// Past 0.85 on the slider, the needle jitters near its full -270 degree sweep.
		if (GT.GearObj.GetComponent<UISlider>().value>0.85) {
			float Rot2= Random.Range (0.975f, 1f);
			transform.rotation = Quaternion.Euler (0, 0, -270*(Rot2));
		} else {
			transform.rotation= Quaternion.Euler(0,0,-270*(Rot));
		}
	}
}
