// Stand-in for the NGUI widget kit: a label's text, a sprite's alpha and a slider's value, which the
// scripts set and the example shows. Nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	float spriteAlpha = 1;
	public float alpha { get { return spriteAlpha; } set { spriteAlpha = value < 0 ? 0 : value > 1 ? 1 : value; } }
}

public class UISlider : MonoBehaviour
{
	float sliderValue;
	public float value { get { return sliderValue; } set { sliderValue = value < 0 ? 0 : value > 1 ? 1 : value; } }
}
