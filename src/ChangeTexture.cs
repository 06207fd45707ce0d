using UnityEngine;

public class ChangeTexture : MonoBehaviour
{
    public Texture[] textures; 
	public float changeInterval = 0.33F;
	// Use this for initialization
	void Start ()
	{
	}
	// Update is called once per frame
	void Update ()
	{
		// Avoids a modulo by zero when no textures are set.
		if (textures.Length == 0)
			return;
		
		// With a 0.33 interval, 1 second gives index 3, which wraps to 0 when there are 3
		// textures.
		int index = Mathf.FloorToInt (Time.time / changeInterval);
		index = index % textures.Length;
		GetComponent<Renderer>().material.mainTexture = textures[index];
	}
}
