using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car
{
	/// <summary>
	/// The player's throttle: full while both can and b1 are true. GearTest gives b1 at the launch and
	/// takes can away during an over-rev.
	/// </summary>
	public class CarUserControl : MonoBehaviour
	{
		[HideInInspector]
		public bool can = true, b1;
		CarController m_Car;

		void Awake ()
		{
			m_Car = GetComponent<CarController> ();
		}

		void Update ()
		{
			if (can && b1)
			{
				m_Car.Move (0, 1, 0, 0);
			}
		}
	}
}
