/*
 * Runs the gear HUD and shift grading each frame from CarController. In the idle gear (-1) the
 * gauge sweeps on its own. In the other gears the gauge shows speed divided by a per-gear number.
 * When cc.shift is set, the gauge value grades the shift. A value above 0.85 counts as an
 * over-rev: it brakes the car and sets AddingForce's b flag, and Res and Forc clear the flags
 * later. A timed intro chain moves the camera animator through its start states and works with
 * Fade before the gauge is shown.
 */
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GearTest : MonoBehaviour 
{
	public GameObject GearObj,TrainPlayer,MainCam,guage;
	public UILabel Gear;
	public UILabel Display,Speed;
	[HideInInspector]
	public float Comp;
	[HideInInspector]
	public float traf;
	/// <summary>
	/// These are mostly one-shot latches. yellowRevReady and redRevReady are reopened by Revs, and
	/// sweepUp and sweepDown steer the idle gauge sweep.
	/// </summary>
	private bool introPending = true,speedCamPending = true,yellowRevReady = true,redRevReady = true,reopenRevs = true,sixthGearCamPending = true,sweepUp = true,sweepDown;
	public CarController cc;
	public CarUserControl Con;
	public CarAIControl CA;
	public SparkTest SP;
	public GameObject Prefab;
	Animator anim;
	[HideInInspector]
	public bool overrev;
	// Use this for initialization
	void Awake () 
	{
		// Taken in Awake so that Start can play the start state on it.
		anim = MainCam.GetComponent<Animator> ();
		anim.enabled = true;
	}
	void Start () 
	{	
		GearObj.SetActive(false);
		guage.SetActive (false);
		CA.enabled = false;
		anim.Play ("MainCamAnimStartState");
		PlayerPrefs.SetInt ("Tut", 0);
	}
	
	// Update is called once per frame
	void Update ()
	{
		Gear.text = "" + cc.PlayerGear;
		Speed.text = "" + cc.curSpeed;
		
		//Rev Animation
		if (cc.m_GearNum == -1) 
		{
			// The bounds are checked against the slider value from the previous frame. Comp climbs
			// until the value passes 0.83, then falls until it drops under 0.1. Lerp with t = 1
			// returns Comp unchanged.
			if (sweepUp) 
			{
				Comp = Comp + 0.01f;
			}
			if (sweepDown) 
			{
				Comp = Comp - 0.01f;
			}
			if (GearObj.GetComponent<UISlider>().value  > 0.83) 
			{
				sweepDown = true;
				sweepUp = false;
			}
			if (GearObj.GetComponent<UISlider>().value < 0.1) 
			{
				sweepUp = true;
				sweepDown = false;
			}
			GearObj.GetComponent<UISlider>().value = Mathf.Lerp(0, Comp, 1);
		}
		
		//Guage
		if (cc.m_GearNum == 0) 
		{
			// The cast happens before the division, so the result is not rounded down. For
			// example, at m_GearNum 1 and curSpeed 40, the value is 40/80 = 0.5. Gear 6 has no
			// branch, so the slider keeps its last value.
			Comp = (float)cc.curSpeed/50;
			GearObj.GetComponent<UISlider>().value = Comp;
		}
		if (cc.m_GearNum == 1) 
		{
			Comp = (float)cc.curSpeed/80;
			GearObj.GetComponent<UISlider>().value = Comp;
		}
		if (cc.m_GearNum == 2) 
		{
			Comp = (float)cc.curSpeed/100;
			GearObj.GetComponent<UISlider>().value = Comp;
		}
		if (cc.m_GearNum == 3) 
		{
			Comp = (float)cc.curSpeed/150;
			GearObj.GetComponent<UISlider>().value = Comp;
		}
		if (cc.m_GearNum == 4) 
		{
			Comp = (float)cc.curSpeed/170;
			GearObj.GetComponent<UISlider>().value = Comp;
		} 
		if (cc.m_GearNum == 5) 
		{
			Comp = (float)cc.curSpeed/166;
			GearObj.GetComponent<UISlider>().value = Comp;
		}
		
		// Grading bands: under 0.5 is bad, 0.5 to 0.55 is good, and 0.65 to 0.75 is perfect. A
		// value of exactly 0.5, or one in the 0.55 to 0.65 or 0.75 to 0.85 gaps, gets no grade.
		if (GearObj.GetComponent<UISlider>().value < 0.5 && cc.shift && cc.m_GearNum != -1) 
		{
			cc.m_CarDriveType = CarDriveType.RearWheelDrive;
			Display.text = "Bad Shift";
			if (cc.CurrentSpeed <= 90) 
			{
				anim.Play ("MainCamAnim");
			}
			Invoke ("Res", 1f);
		}
		if (GearObj.GetComponent<UISlider>().value > 0.5 && GearObj.GetComponent<UISlider>().value < 0.55 && cc.shift && cc.m_GearNum != -1) 
		{
			cc.m_CarDriveType = CarDriveType.RearWheelDrive;
			Display.text = "Good Shift";
			if (cc.CurrentSpeed <= 90) 
			{
				anim.Play ("MainCamAnim");
			}
			Invoke ("Res", 1f);
		}
		
		if (GearObj.GetComponent<UISlider>().value > 0.65 && GearObj.GetComponent<UISlider>().value < 0.75 && cc.shift && cc.m_GearNum != -1) 
		{
			Display.text = "Perfect Shift";
			if (cc.CurrentSpeed <= 90) 
			{
				anim.Play ("MainCamAnimSpeed");
				AddingForce.AFref.Spp = true;
			}
			Invoke ("Res", 1f);
		}
		
		//Yellow Rev
		if (GearObj.GetComponent<UISlider>().value > 0.85 && cc.m_GearNum != 5 &&  cc.m_GearNum != -1 && cc.CurrentSpeed <= 90) 
		{
			Display.text = "Over Rev";
			traf = Random.Range(0.95f,1f);
			Comp = traf;
			SP.Parti = true;
			cc.m_CarDriveType = CarDriveType.FourWheelDrive;
			cc.Move (0, 0, -0.05f, 1);
			// The latch plays the camera clip and schedules Revs once per 4 s window. Forc and Res
			// are scheduled again on every frame the over-rev lasts.
			if(yellowRevReady)
			{
				anim.Play ("MainCamAnimSpeed 4");
				
				Invoke ("Revs", 4f);
				yellowRevReady = false;
			}
			AddingForce.AFref.b = true;
			Invoke ("Forc", 3f);
			Con.can = false;
			Invoke ("Res", 1f);
		}

		if (cc.CurrentSpeed > 50 && !SP.Parti) {
			SP.Parti = true;
		}
		
		//Red Rev
		if (GearObj.GetComponent<UISlider>().value > 0.85 && cc.m_GearNum != 5 &&  cc.m_GearNum != -1 && cc.CurrentSpeed >= 90) 
		{ 
			Display.text = "Over Rev";
			cc.m_CarDriveType = CarDriveType.FourWheelDrive;
			cc.Move (0, 0, -0.05f, 1);
			SP.Parti = true;
			if(redRevReady)
			{
				anim.Play ("MainCamAnimSpeed 3");
				overrev = true;
				
				Invoke ("Revs", 4f);
				redRevReady = false;
			}
			AddingForce.AFref.b = true;
			Invoke ("Forc", 3f);
			Con.can = false;
			Invoke ("Res", 1f);
			
		}

		// In idle, any slider value below 1 removes drive torque and turns off the AI.
		if (GearObj.GetComponent<UISlider>().value < 1 && cc.m_GearNum == -1) 
		{
			cc.m_CurrentTorque = 0;
			CA.enabled = false;
		}
		if (cc.m_GearNum == 0) 
		{
			Display.text = "";
		}
		// Leaving idle needs the sweeping gauge between 0.6 and 0.85 at the moment O or the
		// dashboard up flag arrives. It sets gear 0 and gives TrainPlayer a 100 impulse.
		if (GearObj.GetComponent<UISlider>().value > 0.6 && GearObj.GetComponent<UISlider>().value < 0.85 && cc.m_GearNum == -1) {
			if(Input.GetKeyDown(KeyCode.O) || cc.Gearrup)
			{
				cc.m_GearNum = 0;
				Con.b1 = true;
				cc.m_CarDriveType = CarDriveType.RearWheelDrive;
				TrainPlayer.GetComponent<Rigidbody>().AddForce (0, 0, 100, ForceMode.Impulse);
				Display.text = "Perfect Shift";
				Invoke ("Res", 1f);
			}
		}
		if (cc.m_GearNum != -1) 
		{
			// Torque is reduced by the traction fraction. For example, a full torque of 2000 with
			// traction 0.25 gives 1500.
			cc.m_CurrentTorque = cc.m_FullTorqueOverAllWheels - (cc.m_TractionControl * cc.m_FullTorqueOverAllWheels);
			CA.enabled = true;
		}
		
		if (cc.CurrentSpeed >= 90 && speedCamPending) 
		{
			anim.Play("MainCamAnimSpeed 2");
			speedCamPending = false;
		}
		if (cc.m_GearNum == 6 && sixthGearCamPending) 
		{
			anim.Play("MainCamAnimSpeed 2");
			sixthGearCamPending = false;
		}
		
		// Gives control back during a shift once the gauge is above 0.95.
		if (cc.shift && !Con.can && GearObj.GetComponent<UISlider>().value > 0.95) 
		{
			Con.can = true;
			Con.b1 = true;
			Invoke ("Res", 1f);
		}
		// Intro chain, started once by introPending: fade in, then after 1 s Low2 fades out and plays
		// StartState2. 2.3 s later Low1 fades in, and 2 s after that Low plays StartState3.
		if (anim.GetCurrentAnimatorStateInfo(0).IsName("MainCamIdleState") && introPending) 
		{
			Fade.fadeRef.FullFad = true;
			Invoke("Low2", 1);
			introPending = false;
		}
		// Keeps running on every frame the state stays active, showing the gauge and setting Tut
		// to 1.
		if (anim.GetCurrentAnimatorStateInfo(0).IsName("MainCamAnimStartState3")) 
		{
			Fade.fadeRef.FullFad = false;
			GearObj.SetActive(true);
			guage.SetActive (true);
			PlayerPrefs.SetInt ("Tut", 1);
		}
	}
	
	
	void Low2()
	{
		Fade.fadeRef.ZeroFad = true;
		anim.Play("MainCamAnimStartState2");
		Invoke ("Low1", 2.3f);
	}
	void Low()
	{
		Fade.fadeRef.ZeroFad = true;
		anim.Play ("MainCamAnimStartState3");
		Fade.fadeRef.FullFad = false;
	}
	void Low1()
	{
		Fade.fadeRef.FullFad = true;
		Invoke ("Low", 2);
	}
	/// <summary>
	/// Reopens both over-rev latches, so the next over-rev plays its camera clip again.
	/// </summary>
	void Revs()
	{
		if (reopenRevs) 
		{
			redRevReady = true;
			yellowRevReady = true;
		}
	}
	/// <summary>
	/// Clears the text, the control flags and AddingForce's Spp one second after a graded shift or
	/// over-rev.
	/// </summary>
	void Res()
	{
		Con.can = true;
		Con.b1 = true;
		Display.text = "";
		anim.StopPlayback ();
		AddingForce.AFref.Spp = false;
	}
	void Forc()
	{
		AddingForce.AFref.b = false;
		overrev = false;
	}
	public void Load()
	{
		SceneManager.LoadScene ("GamePlay");
	}
}
