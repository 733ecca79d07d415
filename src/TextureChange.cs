/*
 * At start, copies the main texture of eng1, eng2, eng3 or eng4 onto this renderer's first
 * material, chosen by TrainTex 0 to 3; any other value leaves the texture as it is.
 */
using UnityEngine;

public class TextureChange : MonoBehaviour {

	public Material Glass;

	public Material eng1;
	public Material eng2;
	public Material eng3;
	public Material eng4;
	// Use this for initialization
	void Start () {

		if (PlayerPrefs.GetInt ("TrainTex" ) == 0 ) {
			// Renderer.materials gives this renderer its own material instances, so the shared
			// material asset is not changed.
			gameObject.GetComponent<MeshRenderer> ().materials [0].mainTexture=eng1.mainTexture;
		}
		if (PlayerPrefs.GetInt ("TrainTex" ) == 1 ) {
			gameObject.GetComponent<MeshRenderer> ().materials [0].mainTexture=eng2.mainTexture;
		}
		if (PlayerPrefs.GetInt ("TrainTex" ) == 2 ) {
			gameObject.GetComponent<MeshRenderer> ().materials [0].mainTexture=eng3.mainTexture;
		}
		if (PlayerPrefs.GetInt ("TrainTex" ) == 3 ) {
			gameObject.GetComponent<MeshRenderer> ().materials [0].mainTexture=eng4.mainTexture;
		}


	}

}
