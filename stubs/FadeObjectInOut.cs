// Replacement for the asset-store FadeObjectInOut (not the package): fades the renderers of its
// object and its children in or out over fadeTime through their material colour's alpha.
using System.Collections;
using UnityEngine;

public class FadeObjectInOut : MonoBehaviour
{
	public float fadeTime = 0.5f;

	public void FadeIn() { StopFade(); StartCoroutine(Fade(1f)); }
	public void FadeOut() { StopFade(); StartCoroutine(Fade(0f)); }

	int fade;
	void StopFade() { fade++; }

	IEnumerator Fade(float target)
	{
		int mine = fade;
		var renderers = new System.Collections.Generic.List<Renderer>();
		Collect(transform, renderers);
		float start = renderers.Count > 0 ? renderers[0].material.color.a : target;
		for (float t = 0f; mine == fade; t += Time.deltaTime)
		{
			float a = Mathf.Lerp(start, target, fadeTime <= 0f ? 1f : t / fadeTime);
			foreach (Renderer r in renderers)
			{
				Color c = r.material.color;
				r.material.color = new Color(c.r, c.g, c.b, a);
			}
			if (a == target) yield break;
			yield return null;
		}
	}

	static void Collect(Transform t, System.Collections.Generic.List<Renderer> into)
	{
		if (t.GetComponent<Renderer>() is Renderer r) into.Add(r);
		for (int i = 0; i < t.childCount; i++) Collect(t.GetChild(i), into);
	}
}
