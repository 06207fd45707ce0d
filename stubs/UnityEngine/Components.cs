// Stand-in for the Unity engine (not the engine itself): UI, sound, rendering and physics components.
// Nothing is drawn or heard and nothing is simulated: the start program moves objects and sends the
// collisions and triggers; a sound that plays prints a line.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Components that mostly just hold values; Camera.main and Physics.Raycast search the active
	/// objects, and a sound that plays prints a line.
	/// </summary>
	public class Sprite : Object { }
	public class Texture : Object { }
	public class AudioClip : Object { }

	public class Material : Object
	{
		public Texture mainTexture;
		public Vector2 mainTextureScale = new Vector2(1, 1), mainTextureOffset;
		public Color color = Color.white;
		public Material(Material source = null) { if (source != null) { name = source.name; mainTexture = source.mainTexture; mainTextureScale = source.mainTextureScale; mainTextureOffset = source.mainTextureOffset; color = source.color; } }
		/// <summary>
		/// Unity sets any named texture property, but this stub handles only _MainTex and ignores
		/// other names.
		/// </summary>
		public void SetTextureOffset(string propertyName, Vector2 offset) { if (propertyName == "_MainTex") mainTextureOffset = offset; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial = new Material();
		bool own;
		/// <summary>The renderer's own material, copied from the shared one the first time it is read.</summary>
		public Material material
		{
			get { if (!own) { sharedMaterial = new Material(sharedMaterial); own = true; } return sharedMaterial; }
			set { sharedMaterial = value; own = true; }
		}
		internal override void Reset() { base.Reset(); own = false; }
	}

	public class Camera : Behaviour
	{
		/// <summary>The first active camera tagged "MainCamera".</summary>
		public static Camera main
		{
			// Unlike Unity, the camera's enabled flag is not checked.
			get { foreach (GameObject go in Engine.Active()) if (go.tag == "MainCamera" && go.GetComponent<Camera>() is Camera c) return c; return null; }
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public string state = "";
		public int GetInteger(string name) { return ints.TryGetValue(name, out int v) ? v : 0; }
		public void SetInteger(string name, int value) { ints[name] = value; }
		public void Play(string stateName, int layer = -1, float normalizedTime = 0f) { state = stateName; Debug.Log(gameObject.name + " plays " + stateName); }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		/// <summary>
		/// Unlike Unity, isPlaying stays true until Stop is called.
		/// </summary>
		public bool loop, mute, isPlaying;
		public float volume = 1f;
		public void Play() { isPlaying = true; Sound(clip); }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { Sound(clip); }
		void Sound(AudioClip c) { if (enabled && !mute && !AudioListener.pause) Debug.Log("sound: " + (c ? c.name : "none")); }
	}

	public static class AudioListener
	{
		public static bool pause;
		public static float volume = 1f;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float drag;
		public bool isKinematic;
	}

	/// <summary>An axis-aligned box: the object's position and localScale.</summary>
	public class Collider : Component
	{
		public bool isTrigger, enabled = true;
	}

	public class WheelCollider : Collider { }

	public class Collision
	{
		public GameObject gameObject;
		public Vector3 relativeVelocity;
		/// <summary>The stand-in's own constructor: the start program sends the collisions.</summary>
		public Collision(GameObject gameObject, Vector3 relativeVelocity) { this.gameObject = gameObject; this.relativeVelocity = relativeVelocity; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		/// <summary>The nearest active collider whose box the ray meets.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
		{
			hit = new RaycastHit { distance = float.MaxValue };
			float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
			foreach (GameObject go in Engine.Active())
			{
				Collider c = go.GetComponent<Collider>();
				if (c == null || !c.enabled) continue;
				Vector3 p = go.transform.position, s = go.transform.localScale;
				float[] lo = { p.x - s.x / 2, p.y - s.y / 2, p.z - s.z / 2 }, hi = { p.x + s.x / 2, p.y + s.y / 2, p.z + s.z / 2 };
				// A ray that starts inside a box hits it at distance 0, which Unity does not
				// report. Layers are not checked either, so objects on the Ignore Raycast layer
				// are hit too.
				float near = 0f, far = float.MaxValue;
				for (int i = 0; i < 3 && near <= far; i++)
				{
					if (System.Math.Abs(d[i]) < 1e-9f) { if (o[i] < lo[i] || o[i] > hi[i]) near = far + 1; continue; }
					float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
					near = System.Math.Max(near, System.Math.Min(t1, t2));
					far = System.Math.Min(far, System.Math.Max(t1, t2));
				}
				if (near <= far && near < hit.distance) hit = new RaycastHit { collider = c, distance = near };
			}
			return hit.collider != null;
		}
	}

	public static class LayerMask
	{
		static readonly string[] layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "BG" };
		public static int NameToLayer(string layerName) { return System.Array.IndexOf(layers, layerName); }
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		public RectTransform rectTransform { get { return (RectTransform)transform; } }
	}

	public class Text : Graphic { public string text = ""; }

	public class Image : Graphic { public Sprite sprite, overrideSprite; }

	public class Selectable : Behaviour { public bool interactable = true; }

	public class Button : Selectable { }

	public class Slider : Selectable
	{
		public float minValue = 0f, maxValue = 1f;
		float _value;
		/// <summary>Kept within minValue..maxValue.</summary>
		public float value { get { return _value; } set { _value = Mathf.Clamp(value, minValue, maxValue); } }
	}

	public class Canvas : Behaviour { }
}

namespace UnityEngine.EventSystems
{
	public class BaseEventData
	{
		public GameObject selectedObject { get; set; }
	}
}
