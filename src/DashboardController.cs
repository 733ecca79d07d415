/*
 * Each button raises one of CarController's shift flags for 0.2 s and swaps the two button
 * objects, then GearShit clears both flags.
 */
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;

public class DashboardController : MonoBehaviour 
{
	public GameObject GearUp;
	public GameObject GearDown;
	public CarController CC;
	public CarUserControl CU;
	public void GeaarUp()
	{
		CC.Gearrup = true;
		GearDown.SetActive(true);
		GearUp.SetActive(false);
		Invoke ("GearShit", 0.2f);
	}
	public void GeaarDown()
	{
		CC.GearrDown = true;
		GearUp.SetActive(true);
		GearDown.SetActive(false);
		Invoke ("GearShit", 0.2f);
	}
	void GearShit()
	{
		// The two checks run in order, so whenever either object was active, GearUp ends up shown
		// and GearDown hidden.
		if (GearDown.activeSelf) 
		{
			GearUp.SetActive (true);
			GearDown.SetActive(false);
		}
		if (GearUp.activeSelf) 
		{
			GearDown.SetActive(false);
			GearUp.SetActive(true);
		}
		
		CC.Gearrup = false;
		CC.GearrDown = false;
	}
}
