using UnityEngine;

public class textureOffset : MonoBehaviour {
	public Renderer rend;
	public float scrollSpeed=0.01f;
	// Use this for initialization
	void Start () {
		rend = GetComponent<Renderer>();
	}
	
	// Update is called once per frame
	void Update () {
		// At 0.01 per second, the x offset reaches -0.1 after 10 seconds.
		float offset = Time.time * scrollSpeed;
		rend.material.SetTextureOffset ("_MainTex", new Vector2(-offset,0f));

	}
}
