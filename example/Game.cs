// The start: plays the engine's part. It builds the scenes (Scenes.cs), runs the frame loop of the
// engine stand-in and passes the player's commands, one a line on standard input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Game
{
	public static void Main()
	{
		Console.Write(Start());
		string line;
		while (!Engine.Quit && (line = Console.ReadLine()) != null)
		{
			if (line.Trim() == "quit") break;
			Console.Write(Do(line));
		}
	}

	/// <summary>Starts the game afresh at the first scene and returns what it printed.</summary>
	public static string Start()
	{
		return Capture(() =>
		{
			Engine.Reset();
			Scenes.Register();
			Engine.LoadScene(Scenes.First);
			Engine.Frame();
		});
	}

	/// <summary>Runs one command and returns what it caused.</summary>
	public static string Do(string line)
	{
		string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return "";
		return Capture(() =>
		{
			switch (w[0])
			{
				case "wait": Engine.Run(Number(w[1])); break;
				case "click": Click(w[1], w.Length > 2 ? w[2] : null); break;
				case "key": Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1])); Engine.Frame(); break;
				case "slide":
					Object(w[1]).GetComponent<Slider>().value = Number(w[2]);
					if (Scenes.Sliders.TryGetValue(w[1], out Action handler)) Engine.Call(() => { handler(); return null; });
					break;
				case "joystick":
					var stick = (EasyJoystick)UnityEngine.Object.FindObjectOfType(typeof(EasyJoystick));
					if (stick == null) Console.WriteLine("no active joystick");
					else stick.Move(Number(w[1]), Number(w[2]));
					break;
				case "move": Object(w[1]).transform.position = new Vector3(Number(w[2]), Number(w[3]), Number(w[4])); break;
				case "trigger": Touch(Object(w[1]), Object(w[2]), "OnTriggerEnter", o => o.GetComponent<Collider>()); break;
				case "leave": Touch(Object(w[1]), Object(w[2]), "OnTriggerExit", o => o.GetComponent<Collider>()); break;
				case "hit": Touch(Object(w[1]), Object(w[2]), "OnCollisionEnter", o => new Collision(o, new Vector3(0, 0, Number(w[3])))); break;
				case "show": Console.Write(w.Length > 1 ? Show(Object(string.Join(" ", w.Skip(1)))) : Show()); break;
				default: Console.WriteLine("unknown command: " + w[0]); break;
			}
		});
	}

	static float Number(string s) { return float.Parse(s, System.Globalization.CultureInfo.InvariantCulture); }

	static string Capture(Action action)
	{
		TextWriter old = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		try { action(); }
		catch (Exception e) { output.WriteLine("error: " + (e.InnerException ?? e).Message); }
		finally { Console.SetOut(old); }
		return output.ToString();
	}

	/// <summary>An object of the scene by name, inactive ones too; a prefab's copy is found by the prefab's name.</summary>
	static GameObject Object(string name)
	{
		List<GameObject> all = Engine.Objects(true).ToList();
		GameObject go = all.FirstOrDefault(o => o.name == name) ?? all.FirstOrDefault(o => o.name == name + "(Clone)");
		if (go == null) throw new ArgumentException("no object " + name);
		return go;
	}

	/// <summary>Calls a public method of the active component of that type, as a button or event trigger wired in the scene would.</summary>
	static void Click(string target, string arg)
	{
		string[] p = target.Split('.');
		Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(p[0])).FirstOrDefault(t => t != null);
		if (type == null) throw new ArgumentException("no type " + p[0]);
		var component = UnityEngine.Object.FindObjectOfType(type);
		if (component == null) { Console.WriteLine("no active " + p[0]); return; }
		MethodInfo m = type.GetMethods().Where(x => x.Name == p[1]).OrderBy(x => x.GetParameters().Length).First();
		GameObject selected = arg != null && m.GetParameters().Any(x => x.ParameterType == typeof(BaseEventData)) ? Object(arg) : null;
		if (selected != null && selected.GetComponent<Button>() is Button button && !button.interactable) { Console.WriteLine(arg + " is off"); return; }
		object[] args = m.GetParameters().Select(x =>
			x.ParameterType == typeof(BaseEventData) ? new BaseEventData { selectedObject = selected } :
			arg == null ? x.DefaultValue : Convert.ChangeType(arg, x.ParameterType, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
		object result = Engine.Call(() => m.Invoke(component, args));
		if (result is System.Collections.IEnumerator routine) ((MonoBehaviour)component).StartCoroutine(routine);
	}

	/// <summary>Sends a trigger or collision message to the components of both objects, each given the other.</summary>
	static void Touch(GameObject a, GameObject b, string message, Func<GameObject, object> other)
	{
		if (!a.activeInHierarchy || !b.activeInHierarchy) { Console.WriteLine("nothing touches: " + (a.activeInHierarchy ? b : a).name + " is not active"); return; }
		foreach (var (target, arg) in new[] { (a, other(b)), (b, other(a)) })
			foreach (Component c in target.GetComponents(typeof(Component)))
			{
				MethodInfo m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m != null) Engine.Call(() => m.Invoke(c, new[] { arg }));
			}
	}

	/// <summary>The screen: the scene, then each active object with a widget.</summary>
	static string Show()
	{
		var s = new StringBuilder("scene: " + Application.loadedLevelName + "\n");
		s.Append("sound: " + (AudioListener.pause ? "paused" : "on") + ", volume " + AudioListener.volume.ToString("0.##") + "\n");
		foreach (GameObject go in Engine.Objects(false))
		{
			var parts = new List<string>();
			foreach (Component c in go.GetComponents(typeof(Component)))
			{
				string off = c is Behaviour b && !b.enabled ? " (disabled)" : "";
				if (c is Text t) parts.Add("\"" + t.text + "\"" + off);
				else if (c is Slider sl) parts.Add("slider " + sl.value.ToString("0.##") + (sl.interactable ? "" : " off"));
				else if (c is Button bt) parts.Add(bt.interactable ? "on" : "off");
				else if (c is Image im && (im.overrideSprite ?? im.sprite) != null) parts.Add("picture " + (im.overrideSprite ?? im.sprite).name + off);
				else if (c is Animator an) parts.Add("throw " + an.GetInteger("throw"));
			}
			if (parts.Count > 0) s.Append(go.name + ": " + string.Join(", ", parts) + "\n");
		}
		return s.ToString();
	}

	/// <summary>One object: position, rotation, active state, and its components' public numbers, bools and strings.</summary>
	static string Show(GameObject go)
	{
		var s = new StringBuilder(go.name + " at " + go.transform.position + " rotation " + go.transform.rotation + (go.activeInHierarchy ? " active" : " inactive") + "\n");
		foreach (Component c in go.GetComponents(typeof(Component)))
		{
			var values = new List<string>();
			foreach (MemberInfo m in c.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static))
			{
				Type t = (m as FieldInfo)?.FieldType ?? (m is PropertyInfo pi && pi.CanRead && pi.GetIndexParameters().Length == 0 ? pi.PropertyType : null);
				if (t == null || !(t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(Vector2) || t == typeof(Vector3)) || m.Name == "name" || m.Name == "tag") continue;
				object v = m is FieldInfo f ? f.GetValue(c) : ((PropertyInfo)m).GetValue(c);
				values.Add(m.Name + "=" + (v is float x ? x.ToString("0.##") : v));
			}
			if (c is Renderer r) values.Add("texture=" + r.sharedMaterial.mainTexture + " alpha=" + r.sharedMaterial.color.a.ToString("0.##") + " offset=" + r.sharedMaterial.mainTextureOffset + " scale=" + r.sharedMaterial.mainTextureScale);
			s.Append("  " + c.GetType().Name + ": " + string.Join(" ", values) + "\n");
		}
		return s.ToString();
	}
}
