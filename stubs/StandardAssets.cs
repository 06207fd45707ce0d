// Replacement for the parts of Unity's Standard Assets that the scripts use (not the package). The
// flight model is not rebuilt: Throttle follows the user control's throttle within 0..1, the plane
// (once not kinematic) moves forward at Throttle times MaxSpeed, and Altitude is its height above
// the ground at y = 0.
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Aeroplane
{
	public class AeroplaneController : MonoBehaviour
	{
		public float Throttle { get; private set; }
		public bool AirBrakes { get; private set; }
		public float RollInput { get; private set; }
		public float PitchInput { get; private set; }
		public float Altitude { get { return transform.position.y; } }
		public float MaxSpeed = 50f;

		public void Move(float rollInput, float pitchInput, float throttleInput, bool airBrakes)
		{
			RollInput = Mathf.Clamp(rollInput, -1f, 1f);
			PitchInput = Mathf.Clamp(pitchInput, -1f, 1f);
			Throttle = Mathf.Clamp01(throttleInput);
			AirBrakes = airBrakes;
			Rigidbody body = GetComponent<Rigidbody>();
			if (body != null && !body.isKinematic) body.velocity = transform.TransformDirection(Vector3.forward) * Throttle * MaxSpeed * (airBrakes ? 0.5f : 1f);
		}
	}

	/// <summary>Holds the player's input and hands it on to the controller every frame.</summary>
	public class AeroplaneUserControl4Axis : MonoBehaviour
	{
		public float _Roll, _pitch, _Throttle;
		public bool _AirBrakes;
		AeroplaneController controller;

		void Awake() { controller = GetComponent<AeroplaneController>(); }

		void Update()
		{
			if (controller.enabled) controller.Move(_Roll, _pitch, _Throttle, _AirBrakes);
		}
	}

	public class AeroplaneAudio : MonoBehaviour
	{
		public bool engineSound = true;

		/// <summary>Turns the engine sound on or off.</summary>
		public void audioState(bool on)
		{
			engineSound = on;
			Debug.Log("engine sound " + (on ? "on" : "off"));
		}
	}
}

namespace UnityStandardAssets.Vehicles.Car
{
	public class CarUserControl : MonoBehaviour
	{
		public float moveCar, steerangle, handbrake, v;
	}

	public class CarController : MonoBehaviour { }
	public class CarAudio : MonoBehaviour { }
}

namespace UnityStandardAssets.Cameras
{
	public class ProtectCameraFromWallClip : MonoBehaviour
	{
		/// <summary>Camera distance for each car, by car index.</summary>
		public float[] cameraDistances = { 10f, 12f, 14f };
		public float closestDistance;

		public void changeCameraDistance(int carIndex) { closestDistance = cameraDistances[carIndex]; }
	}
}

namespace UnityStandardAssets.CrossPlatformInput
{
	/// <summary>Only named in a using; nothing is called.</summary>
	public static class CrossPlatformInputManager { }
}

namespace UnityStandardAssets.Utility
{
	/// <summary>Only named in a using; nothing is called.</summary>
	public class AutoMoveAndRotate : MonoBehaviour { }
}
