/*
 * Watches for a Player-tagged collider inside this trigger. Once that player's root rigidbody
 * slows below 0.7, it sets the static parked flag, calls GamePlay.CheckParking and deactivates the
 * parent object.
 */
using UnityEngine;

public class ParkingTrigger : MonoBehaviour {
	GameObject PlayerCar;
	
	/// <summary>
	/// Static, so one flag is shared by every instance; each Start resets it to false.
	/// </summary>
	public static bool parked;
	private bool IsinnerCollider;
	
	GamePlay parking;
	
	public GameObject planeGroundCollider;
	// Use this for initialization
	void Start () {
		IsinnerCollider=false;
		
		parking = (GamePlay)(FindObjectOfType(typeof(GamePlay)));
		parked = false;
		
	}
	// Update is called once per frame
	void Update () {
		if(parked==false && IsinnerCollider==true){
			
			if(PlayerCar.GetComponent<Rigidbody>().velocity.magnitude<0.7f ){
				parked=true;
				parking.CheckParking();
				transform.parent.gameObject.SetActive(false);
			}
			
		}
		
	}
	
	public void OnTriggerEnter(Collider ParkingArea){
		if(ParkingArea.gameObject.tag=="Player"){
			IsinnerCollider=true;
			Debug.Log(ParkingArea.transform.root.gameObject.name);
			// Keeps the root object so Update can read the whole vehicle's Rigidbody.
			PlayerCar=ParkingArea.transform.root.gameObject;
		}
	}
	public void OnTriggerExit(Collider ParkingArea){
		
		if(ParkingArea.gameObject.tag=="Player"){
			IsinnerCollider=false;
			Debug.Log("carExit");
		}
	}
	
	
}
