using UnityEngine;

public class TrainAllign : MonoBehaviour {
	Quaternion fi;
	// Use this for initialization
	void Start () {
		
		// Euler(0, 0, 0) is the identity rotation, meaning no rotation.
		fi = Quaternion.Euler (0, 0, 0);
                
		
	}
	
}
