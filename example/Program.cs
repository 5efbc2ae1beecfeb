// The start: does the engine's part and no more. It loads "MainMenu", then reads one command a line
// (load, tap, click, key, mouse, wait, show) and prints what the game logs and what show reads.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

Commands.Run ("load MainMenu");
string line;
while ((line = System.Console.ReadLine ()) != null)
{
	try
	{
		Commands.Run (line);
	}
	catch (System.Exception e)
	{
		System.Console.WriteLine ("error: " + e.Message);
	}
}

/// <summary>
/// Turns a typed line into what a player does and runs the frames that follow it.
/// </summary>
public static class Commands
{
	static Commands ()
	{
		Engine.sceneBuilder = Scenes.Build;
	}

	public static void Run (string line)
	{
		string[] words = line.Split (' ', System.StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		System.Console.WriteLine ("> " + line);
		switch (words [0])
		{
			case "load":
				SceneManager.LoadScene (words [1]);
				Frames (1);
				break;
			case "tap":
				Find (words [1]).SendMessage ("OnMouseUp");
				Frames (1);
				break;
			case "click":
				Click (Find (words [1]), words [2], words.Length > 3 ? words [3] : null);
				Frames (1);
				break;
			case "key":
				Input.PressKey (System.Enum.Parse<KeyCode> (words [1]));
				Frames (1);
				break;
			case "mouse":
				Input.mousePosition = new Vector3 (float.Parse (words [1]), float.Parse (words [2]), 0f);
				break;
			case "wait":
				Frames ((int)System.Math.Ceiling (float.Parse (words [1]) / Time.deltaTime));
				break;
			case "show":
				Show (words.Length > 1 ? Find (words [1]) : null);
				break;
			default:
				throw new System.ArgumentException ("unknown command " + words [0]);
		}
	}

	/// <summary>
	/// The active object of that name, or else a hidden one.
	/// </summary>
	public static GameObject Find (string name)
	{
		GameObject found = Engine.All ().Where (g => g.name == name).OrderBy (g => !g.activeInHierarchy).FirstOrDefault ();
		return found ?? throw new System.ArgumentException ("no object named " + name);
	}

	static void Frames (int count)
	{
		for (int i = 0; i < count; i++)
			Engine.Frame ();
	}

	/// <summary>
	/// A UI button bound to a public method of the object, of one of its components or of a component
	/// of an object it sits in. SetActive stands for a button elsewhere that shows or hides the object.
	/// </summary>
	static void Click (GameObject target, string method, string argument)
	{
		Button button = target.GetComponent<Button> ();
		if (method != "SetActive" && (!target.activeInHierarchy || button && !button.interactable))
		{
			Debug.Log (target.name + " can't be clicked now");
			return;
		}
		List<object> owners = new List<object> { target };
		for (Transform t = target.transform; t != null; t = t.parent)
			owners.AddRange (t.gameObject.GetComponents<Component> ());
		foreach (object owner in owners)
		{
			MethodInfo info = owner.GetType ().GetMethods ().FirstOrDefault (m => m.Name == method && m.GetParameters ().Length == (argument == null ? 0 : 1));
			if (info != null)
			{
				object[] args = argument == null ? null : new[] { System.Convert.ChangeType (argument, info.GetParameters () [0].ParameterType) };
				info.Invoke (owner, BindingFlags.DoNotWrapExceptions, null, args, null);
				return;
			}
		}
		throw new System.ArgumentException ("no method " + method + " on " + target.name);
	}

	/// <summary>
	/// Each active object under the given one (or in the scene), indented under its parent, with
	/// what the screen would show of it.
	/// </summary>
	static void Show (GameObject root)
	{
		if (root && !root.activeInHierarchy)
			System.Console.WriteLine (root.name + " hidden");
		foreach (GameObject obj in root ? Engine.All (new[] { root.transform }) : Engine.All ())
			if (obj.activeInHierarchy)
				System.Console.WriteLine (new string (' ', 2 * Depth (obj.transform)) + obj.name + Describe (obj));
	}

	static int Depth (Transform t)
	{
		return t.parent == null ? 0 : 1 + Depth (t.parent);
	}

	static string Describe (GameObject obj)
	{
		string text = "";
		foreach (Component c in obj.GetComponents<Component> ())
		{
			if (c is Text label)
				text += " text \"" + label.text + "\"";
			if (c is TextMesh mesh)
				text += " text \"" + mesh.text + "\"";
			if (c is Image image)
				text += " image " + Name (image.sprite) + " fill " + image.fillAmount.ToString ("0.##") + " alpha " + image.alpha.ToString ("0.##");
			if (c is SpriteRenderer sprite)
				text += " sprite " + Name (sprite.sprite);
			if (c is Renderer renderer && renderer.sortingLayerName != "Default")
				text += " layer " + renderer.sortingLayerName + ":" + renderer.sortingOrder;
			if (c is Button button)
				text += " interactable " + button.interactable;
			if (c is AudioSource source)
				text += " clip " + Name (source.clip);
			if (c is Behaviour behaviour && !behaviour.enabled)
				text += " " + c.GetType ().Name + " disabled";
		}
		if (obj.transform.localPosition.magnitude > 0f)
			text += " position " + obj.transform.localPosition;
		return text + (obj.transform.localScale.ToString () == "(1, 1, 1)" ? "" : " scale " + obj.transform.localScale);
	}

	static string Name (Object obj)
	{
		return obj ? obj.name : "none";
	}
}
