using UnityEngine;

public class TrainAllign : MonoBehaviour {
	Quaternion upright;
	// Use this for initialization
	void Start () {
		
		// Euler(0, 0, 0) is the identity rotation, meaning no rotation.
		upright = Quaternion.Euler (0, 0, 0);
                
		
	}
	
}
