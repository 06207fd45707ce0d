using UnityEngine;

/// <summary>
/// Main menu camera: moves smoothly, frame by frame, to the chosen car's mount point and turns the
/// way it looks.
/// </summary>
public class Flying_Camera : MonoBehaviour {
	public float speed = 2f;
	Transform mount;

	public void setMount(Transform newMount){
		mount = newMount;
	}
	void Update () {
		if (mount == null) {
			return;
		}
		transform.position = Vector3.Lerp(transform.position, mount.position, speed * Time.deltaTime);
		transform.rotation = Quaternion.Slerp(transform.rotation, mount.rotation, speed * Time.deltaTime);
	}
}
