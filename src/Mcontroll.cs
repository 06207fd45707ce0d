/*
 * Routes on-screen button, slider and joystick input to either a car or a plane user-control
 * component, picked by carControlMode. Start loads the plane components after 2 s and then, from 3
 * s on, polls the speedometer and altitude every 0.1 s. Handlers store input in shared fields, and
 * updateInput pushes those fields to whichever controller is active. CheckHight locks the
 * control-swap button while the plane is above effectiveHeight after its first takeoff.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityStandardAssets.CrossPlatformInput;
using UnityStandardAssets.Vehicles.Car;
using UnityStandardAssets.Vehicles.Aeroplane;
using UnityStandardAssets.Utility;

public class Mcontroll : MonoBehaviour {

	GameObject MainPlayer;
	AeroplaneUserControl4Axis aeroPlaneUserController;
	AeroplaneController aeroPlaneController;
	UnityStandardAssets.Vehicles.Car.CarUserControl carUserController;
	UnityStandardAssets.Vehicles.Car.CarController carController;
	UnityStandardAssets.Vehicles.Car.CarAudio carAudio;
	[SerializeField] private WheelCollider[] carWheel;
	[SerializeField] private GameObject[] gameControl;

	/// <summary>
	/// Shared input state, written by the UI and joystick handlers and read by updateInput.
	/// </summary>
	private float moveCar,handbrake_value,steerangle,pitch,throttle;
	private int controllNumber;
	[HideInInspector]
	public bool carControlMode;
	/// <summary>
	/// forward sets the sign AccDown uses; takeOff latches true once and is never cleared here.
	/// </summary>
	private bool forward=true,controle_active,takeOff;
    private float effectiveHeight=5f;
	[SerializeField] Button controlSwap;
	[SerializeField] RectTransform speedoMeter;

	// Use this for initialization
	void Start () {
		// The polls start at 3 s, after this 2 s load, because both read aeroPlaneController,
		// which stays null until LoadScriptassets runs.
		Invoke ("LoadScriptassets", 2f);
		InvokeRepeating ("updateSpeedoMeter", 3f, 0.1f);
		InvokeRepeating ("CheckHight", 3f, 0.1f);

		carControlMode = false;

	}

	void LoadScriptassets(){
	
		// Needs a GamePlay component on this same object whose PlayerVehicle is already set.
		MainPlayer = GetComponent<GamePlay> ().PlayerVehicle;
		aeroPlaneUserController = MainPlayer.GetComponent<AeroplaneUserControl4Axis> ();
		aeroPlaneController = MainPlayer.GetComponent<AeroplaneController> ();
	}

	/// <summary>
	/// Enables the plane components only when carControlMode is false; it reads the flag and does
	/// not flip it. It does nothing while CheckHight has the swap button locked.
	/// </summary>
	public void carControlChange(){
		if(controlSwap.interactable==false){
			return;
		}
		aeroPlaneController.enabled = carControlMode == true ? false : true;
		aeroPlaneUserController.enabled = carControlMode == true ? false : true;
	}

	/// <summary>
	/// Stores the flag and shows or hides every object in gameControl to match it.
	/// </summary>
	public void controlActiceStat(bool n){
		controle_active = n;
		for (int i = 0; i < gameControl.Length; i++) {
			gameControl[i].SetActive(n);
		}
	}

	#region UI events
	/// <summary>
	/// In reverse, drive and throttle become -0.5 and the handbrake is left as it was; going
	/// forward gives full 1 and releases the handbrake.
	/// </summary>
	public void AccDown(BaseEventData eventData){
		if (forward == false)
		{	
			moveCar = -0.5f;
			throttle = -0.5f;
		}
		else{
			moveCar=1;
			handbrake_value=0;
			throttle = 1;	
		}
		if (carUserController != null)
			carUserController.moveCar=moveCar;

		updateInput();
	}
	/// <summary>
	/// In car mode the handbrake is left at a small nonzero value instead of 0.
	/// </summary>
	public void AccUp(BaseEventData eventData){
		
			if(carControlMode==true)
				handbrake_value=-0.001f;
			moveCar = 0;
			throttle = 0;
		updateInput();

	}
	/// <summary>
	/// The third entry of gameControl must carry a Slider.
	/// </summary>
	public void SliderUpdate(){
		throttle = gameControl[2].GetComponent<Slider> ().value;
		updateInput();
	}

	public void RevDown(BaseEventData eventData){
		// Only flips the direction; it takes effect on the next AccDown press.
		forward  = !forward;
	}

	public void LeftDown(BaseEventData eventData){
		// Button steering only stores steerangle; it reaches a controller on the next updateInput
		// call.
		steerangle = -1f;

	}

	public void LeftUp(BaseEventData eventData){
		steerangle = 0f;
      
	}


	public void RightDown(BaseEventData eventData){
		steerangle = 1f;
	}

	public void BrakeDown(BaseEventData eventData){
		// Any nonzero handbrake_value turns the plane's air brakes on in updateInput.
		handbrake_value=1f;
        updateInput();
	}

	public void BrakeUp(BaseEventData eventData){
		handbrake_value=0f;
        updateInput();
	}


	#endregion

	#region Touch events
    private void OnEnable() {
        // Each subscription here is removed in OnDisable and OnDestroy, so the static joystick
        // events stop calling this object once it is disabled.
        EasyJoystick.On_JoystickMove += On_JoystickMove;
		EasyJoystick.On_JoystickMoveEnd += On_JoystickMoveEnd;
    }

    private void OnDisable() {
        // Make sure to unsubscribe so we avoid errors and spaguetti code ;)
        EasyJoystick.On_JoystickMove -= On_JoystickMove;
		EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd;
    }

    private void OnDestroy() {
        // Make sure to unsubscribe so we avoid errors and spaguetti code ;)
        EasyJoystick.On_JoystickMove -= On_JoystickMove;
		EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd;
    }


    /// <summary>
    /// Only the named joystick is handled; releasing it resets both axes to 0.
    /// </summary>
    void On_JoystickMoveEnd(MovingJoystick move) {
     if (move.joystickName == "Move_Turn_Joystick") {
         steerangle = 0;
         pitch=0;
         updateInput();
     }
    }

    void On_JoystickMove(MovingJoystick move) {
     if (move.joystickName == "Move_Turn_Joystick") {
         // x steers the car or rolls the plane; y sets pitch, which only the plane branch reads.
         steerangle = move.joystickAxis.x;
         pitch = move.joystickAxis.y;
         updateInput();

     }
    }
	#endregion

   void updateInput(){
       if (carControlMode) {
           carUserController.moveCar=moveCar;
           carUserController.steerangle=steerangle;
           carUserController.handbrake=handbrake_value;
       }else{
           aeroPlaneUserController._Roll=steerangle;
           aeroPlaneUserController._Throttle=throttle;
           aeroPlaneUserController._pitch=pitch;
           if (handbrake_value!=0) {
               aeroPlaneUserController._AirBrakes=true;
           }else{
               aeroPlaneUserController._AirBrakes=false;
           }
       }

   }

	/// <summary>
	/// Needle angle: car is -180 × v, plane is -270 × Throttle, so throttle 0.5 gives -135°.
	/// Slerp's t grows with Time.time and reaches 1 at 20 s, after which the needle jumps straight
	/// to its target.
	/// </summary>
	public void updateSpeedoMeter(){
		if(carControlMode==true){
			Quaternion target = Quaternion.Euler(speedoMeter.GetComponent<RectTransform>().rotation.x, 0, -180 * carUserController.v);
			
			// Dampen towards the target rotation
			speedoMeter.rotation = Quaternion.Slerp(speedoMeter.GetComponent<RectTransform>().rotation, target, Time.time * 0.05f);
		}else
		{
			Quaternion target = Quaternion.Euler(speedoMeter.GetComponent<RectTransform>().rotation.x, 0, -270 * aeroPlaneController.Throttle);
			// Dampen towards the target rotation
			speedoMeter.rotation = Quaternion.Slerp(speedoMeter.GetComponent<RectTransform>().rotation, target, Time.time * 0.05f);
		}
	}

	public void CheckHight(){
		// Before the first climb above 5, neither branch runs. After it, the button is locked
		// above 5 and unlocked below 5, and an altitude of exactly 5 leaves it unchanged.
		if(takeOff==false && aeroPlaneController.Altitude>effectiveHeight){
			takeOff=true;
		}
		if(aeroPlaneController.Altitude>effectiveHeight && takeOff==true){
			controlSwap.interactable=false;
		}
		else if(aeroPlaneController.Altitude<effectiveHeight && takeOff==true){
			controlSwap.interactable=true;
		}
	}
}
