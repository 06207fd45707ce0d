using UnityEngine;

public class ObjectFade : MonoBehaviour
{ 
	// Use this for initialization
	void Start ()
	{

	}
	// Update is called once per frame
	void Update ()
	{  
		for(int i = 0; i < transform.childCount; i++)
		{
		}
	}
}
