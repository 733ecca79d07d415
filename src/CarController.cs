using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car
{
	public enum CarDriveType
	{
		RearWheelDrive,
		FourWheelDrive
	}

	/// <summary>
	/// The train's drive. m_GearNum is -1 in neutral, which only GearTest's launch leaves, then 0 to 5.
	/// A Gearrup or GearrDown press shifts one gear: shift is raised for one frame while m_GearNum still
	/// holds the gear being left, so GearTest grades that gear's gauge, and the gear moves on the next.
	/// The train is made before GearTest, so a press is read here before GearTest's launch reads it.
	/// </summary>
	public class CarController : MonoBehaviour
	{
		// Rigidbody speed is in metres per second; GearTest's thresholds are in miles per hour.
		const float MilesPerHour = 2.23693629f;
		public CarDriveType m_CarDriveType;
		public float m_FullTorqueOverAllWheels;
		public float m_TractionControl;
		[HideInInspector]
		public float m_CurrentTorque;
		[HideInInspector]
		public int m_GearNum = -1;
		[HideInInspector]
		public bool Gearrup, GearrDown, shift;
		Rigidbody m_Rigidbody;
		bool m_PressRead;
		int m_NextGear;

		public int PlayerGear { get { return m_GearNum + 1; } }
		public float CurrentSpeed { get { return m_Rigidbody.velocity.z * MilesPerHour; } }
		public int curSpeed { get { return (int)CurrentSpeed; } }

		void Start ()
		{
			m_Rigidbody = GetComponent<Rigidbody> ();
			m_CurrentTorque = m_FullTorqueOverAllWheels - (m_TractionControl * m_FullTorqueOverAllWheels);
		}

		void Update ()
		{
			if (shift)
			{
				m_GearNum = m_NextGear;
				shift = false;
			}
			if (!Gearrup && !GearrDown)
			{
				m_PressRead = false;
				return;
			}
			// One shift a press; a press in neutral is the launch's alone.
			if (m_PressRead)
			{
				return;
			}
			m_PressRead = true;
			if (m_GearNum == -1)
			{
				return;
			}
			if (Gearrup && m_GearNum < 5)
			{
				m_NextGear = m_GearNum + 1;
				shift = true;
			}
			if (GearrDown && m_GearNum > 0)
			{
				m_NextGear = m_GearNum - 1;
				shift = true;
			}
		}

		/// <summary>
		/// accel drives the train forward with m_CurrentTorque; a negative footbrake and the handbrake
		/// slow it with the full torque, never past standstill. A train on rails does not steer.
		/// </summary>
		public void Move (float steering, float accel, float footbrake, float handbrake)
		{
			Vector3 velocity = m_Rigidbody.velocity;
			velocity.z += accel * m_CurrentTorque / m_Rigidbody.mass * Time.deltaTime;
			float braking = (handbrake - footbrake) * m_FullTorqueOverAllWheels / m_Rigidbody.mass * Time.deltaTime;
			velocity.z = velocity.z > braking ? velocity.z - braking : 0;
			m_Rigidbody.velocity = velocity;
		}
	}
}
