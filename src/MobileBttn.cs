/*
 * Records the pressed state of the forward, reverse and brake buttons as the world position of
 * three objects. Each press handler moves its object to (1,0,0), and each release handler moves it
 * back to the origin.
 */
using UnityEngine;

public class MobileBttn : MonoBehaviour {
	public GameObject forward , backward  , brake;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void forwardBttnpressed(){
		// Sets the world position rather than localPosition, so the stored value does not depend
		// on the object's parent.
		forward.transform.position = new Vector3(1,0,0);
	}
	public void reverseBttnpressed(){
		backward.transform.position = new Vector3(1,0,0);
	}
	public void brakeBttnpressed(){
		brake.transform.position = new Vector3(1,0,0);
	}

	public void forwardBttn_unpressed(){
		forward.transform.position = new Vector3(0,0,0);
	}
	public void reverseBttn_unpressed(){
		backward.transform.position = new Vector3(0,0,0);
	}
	public void brakeBttnun_pressed(){
		brake.transform.position = new Vector3(0,0,0);
	}
}
