// Replacement for the asset-store scene loader bl_SceneLoader (not the package): LoadLevel loads the
// named scene through SceneManager.
using UnityEngine;
using UnityEngine.SceneManagement;

public class bl_SceneLoader : MonoBehaviour
{
	public void LoadLevel(string level)
	{
		Debug.Log("Loading " + level);
		SceneManager.LoadScene(level);
	}
}
