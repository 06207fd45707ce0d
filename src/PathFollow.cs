using UnityEngine;

public class PathFollow : MonoBehaviour {
	public enum direction{
		Forward,Backward
	}
	public enum rotateTOObject{
		yes,no
	}
	//path variable
	public Transform path;
	public float speed = 1f;
	public float reachDist = 1f;
	public int currentPoint;
	public bool stopWalk;
	public rotateTOObject rotateOrNot;
	//direction variable
	public direction PlayerDirection;

	// Use this for initialization
	void Start () {
		stopWalk = true;
		// Hides the waypoint markers. The loop stops at the first child without a Renderer, so
		// children after it stay visible.
		for (int i=0; i<path.childCount; i++) {
			if(path.GetChild(i).GetComponent<Renderer>()==false){
				break;
			}
			path.GetChild (i).GetComponent<Renderer> ().enabled = false;
		}
	}

	// Update is called once per frame
	void Update () {
		//if stop walk is enable then it will work
		if (stopWalk==false) {
			// Moves only while stopWalk is true. Start sets it true, and the player leaving the
			// trigger sets it false.
			return;
		}
		//to calculate distance between the current node and the vehicle
		float dist = Vector3.Distance (path.GetChild (currentPoint).transform.position, transform.position);
		//move the vehicle toward the current node
		transform.position = Vector3.MoveTowards (transform.position, path.GetChild (currentPoint).transform.position, Time.deltaTime * speed);
		//offset from the vehicle to the current node
		Vector3 pos =path.GetChild (currentPoint).transform.position - transform.position ;
		//calculate the direction of vehicle i.e.; look forward
		Quaternion rotation = Quaternion.LookRotation (pos);
		//it will slerp or interpolate from the current dir to next pos dir
		Quaternion curerntDirection = transform.rotation;
		if (rotateOrNot == rotateTOObject.yes) {
			// The turn rate grows with speed because the Slerp factor is deltaTime times speed.
			transform.rotation = Quaternion.Slerp (curerntDirection, rotation, Time.deltaTime * speed);
		}

		if (dist <= reachDist) {
			//move on to the next node
			if(PlayerDirection==direction.Forward){
				// Wraps to the first node, so with 5 children node 4 is followed by node 0.
				currentPoint = (currentPoint + 1) % path.childCount;
			}
			else if(PlayerDirection==direction.Backward){
				// Going backward, node 0 is followed by the last child.
				currentPoint= currentPoint>0? currentPoint-1:path.childCount-1;
			}

		}
	}

	void OnTriggerEnter(Collider collider){
		if (collider.gameObject.tag == "Player") {
			stopWalk=true;
		}

	}

	void OnTriggerExit(Collider collider){
		if (collider.gameObject.tag == "Player") {
						stopWalk=false;
				}
		
	}
}
