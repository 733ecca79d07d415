/*
 * Moves a UISprite's alpha by 0.03 per frame, up while FullFad is set or down while ZeroFad is
 * set. Each direction clears the opposing flag, and a flag drops once alpha reaches 1 or 0.
 */
using UnityEngine;

public class Fade : MonoBehaviour {
	public UISprite FadeObj;
	public bool FullFad,ZeroFad;
	public static Fade fadeRef;
	void Start () 
	{
		fadeRef = this;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (FullFad) 
		{
			// Counted in frames, so going from 0 to at least 1 takes 34 frames (34 × 0.03 = 1.02).
			FadeObj.alpha = FadeObj.alpha + 0.03f;
			ZeroFad = false;
		}
		if (FadeObj.alpha >= 1) 
		{
			FullFad = false;
		}
		
		if (ZeroFad) 
		{
			FadeObj.alpha = FadeObj.alpha - 0.03f;
			FullFad = false;
		}
		if (FadeObj.alpha <= 0)
		{
			ZeroFad = false;
		}
	}
}
