using UnityEngine;

/// <summary>
/// On the end and pause screen: plays its show animation again each time the screen is updated.
/// </summary>
public class AnimationControl : MonoBehaviour {
	public string showState = "show";

	public void _animator(){
		GetComponent<Animator>().Play(showState, -1, 0f);
	}
}
