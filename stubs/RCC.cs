// Stand-in for the car-controller package: the player camera, the car controller and the AI
// driver keep the settings the scripts give them. Driving itself is the engine's physics and is
// not simulated.
using UnityEngine;

namespace RCC
{
	public class RCC_Camera : MonoBehaviour
	{
		public Transform playerCar;
	}

	public class RCC_CarControllerV3 : MonoBehaviour
	{
		public float maxspeed, engineTorque, brakeTorque, maxEngineRPM, minEngineRPM;
		public bool canControl = true;
	}
}

namespace Opsive.UltimateCharacterController.Utility
{
	public class RCC_AICarController : MonoBehaviour
	{
		public float maximumSpeed;
		public bool inBrakeZone;
		public int currentWaypoint;

		public void SetCurrentWayPoint(int index)
		{
			currentWaypoint = index;
		}
	}

	public class RCC_AIWaypointsContainer : MonoBehaviour
	{
	}
}
