using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car
{
	/// <summary>
	/// The enemy's driver: full throttle on its own train while enabled. GearTest enables it once the
	/// player leaves neutral.
	/// </summary>
	public class CarAIControl : MonoBehaviour
	{
		CarController m_CarController;

		void Awake ()
		{
			m_CarController = GetComponent<CarController> ();
		}

		void Update ()
		{
			m_CarController.Move (0, 1, 0, 0);
		}
	}
}
