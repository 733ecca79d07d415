/*
 * Records the tapped social network as a number from 1 to 4 in the Social preference and does
 * nothing else.
 */
using UnityEngine;

public class ShareMenu : MonoBehaviour {

	public void Facebook(){
		PlayerPrefs.SetInt ("Social", 1);
	}
	public void Instagram(){
		PlayerPrefs.SetInt ("Social", 2);
	}
	public void Youtube(){
		PlayerPrefs.SetInt ("Social", 3);
	}
	public void Twitter(){
		PlayerPrefs.SetInt ("Social", 4);
	}
}
