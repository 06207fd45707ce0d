using UnityEngine;

/// <summary>
/// Coin animation: plays the coin gain or loss sound, then deletes itself.
/// </summary>
public class delete : MonoBehaviour {
	// 0 = coin gain, 1 = coin loss
	public AudioClip[] coinClips;
	public float lifeTime = 1f;

	void Start () {
		Destroy(gameObject, lifeTime);
	}
	public void coinSound(int i){
		GetComponent<AudioSource>().PlayOneShot(coinClips[i]);
	}
}
