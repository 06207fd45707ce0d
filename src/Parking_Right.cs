/*
 * Trigger callbacks that check for a Player-tagged collider and then do nothing.
 */
using UnityEngine;

public class Parking_Right : MonoBehaviour {

	public void OnTriggerEnter(Collider ParkingArea){
		if(ParkingArea.gameObject.tag=="Player"){
		}
	}
	
	public void OnTriggerExit(Collider ParkingArea){
		if(ParkingArea.gameObject.tag=="Player"){
		}
		
	}
}
