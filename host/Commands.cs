// What a player does, one command a line (README.md): each runs, then frames run.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Commands
{
	/// <summary>Game seconds of frames run after each command but wait and show.</summary>
	public const float Settle = 1f;

	/// <summary>Runs one command line; returns false on quit.</summary>
	public static bool Run(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return true;
		string arg = words.Length > 1 ? words[1] : null;
		switch (words[0])
		{
		case "wait": Engine.Run(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture)); return !Engine.Quitting;
		case "show": Console.Write(Show()); return true;
		case "quit": return false;
		case "tap": Tap(arg); break;
		case "slide": Slide(arg); break;
		case "type": Type(arg ?? ""); break;
		case "back": Input.PressBack(); break;
		case "pause": Engine.Pause(true); break;
		case "resume": Engine.Pause(false); break;
		default: Console.WriteLine("unknown command: " + words[0]); return true;
		}
		Engine.Run(Settle);
		return !Engine.Quitting;
	}

	/// <summary>The button that a tap line ("Type.Method arg") stands for, where host/ wires one.</summary>
	public static readonly Dictionary<string, Button> Wired = new Dictionary<string, Button>();

	/// <summary>Calls Type.Method [arg] on the live component of that type, as its button would.</summary>
	public static void Tap(string target)
	{
		if (Wired.TryGetValue(target, out Button wired) && wired != null && !(wired.enabled && wired.interactable && wired.gameObject.activeInHierarchy))
		{ Console.WriteLine("cannot be pressed: " + target); return; }
		string[] parts = target.Split(' ', 2);
		string[] name = parts[0].Split('.');
		Type type = typeof(GlobalManager).Assembly.GetType(name[0]);
		Component c = type == null ? null : (Component)UnityEngine.Object.FindObjectOfType(type);
		MethodInfo method = type?.GetMethods().FirstOrDefault(m => m.Name == name[1] && m.GetParameters().Length == (parts.Length > 1 ? 1 : 0));
		if (c == null || method == null) { Console.WriteLine("nothing to tap: " + target); return; }
		object[] args = parts.Length > 1 ? new[] { Convert.ChangeType(parts[1], method.GetParameters()[0].ParameterType) } : null;
		method.Invoke(c, args);
	}

	/// <summary>Holds the pointer down over the object of that name.</summary>
	public static void Slide(string name)
	{
		EventTrigger trigger = Slidable().FirstOrDefault(t => t.gameObject.name == name);
		if (trigger == null) { Console.WriteLine("nothing to slide over: " + name); return; }
		Input.HoldPointer(true);
		trigger.OnPointerEnter(new PointerEventData());
		Input.HoldPointer(false);
	}

	/// <summary>Types into the input field that is open.</summary>
	public static void Type(string text)
	{
		InputField field = Active<InputField>().FirstOrDefault();
		if (field == null) { Console.WriteLine("no input field is open"); return; }
		field.text = text;
	}

	static IEnumerable<T> Active<T>() where T : Component
	{
		// Components only, not GetComponent: looking must not add a T to a placeholder.
		return Engine.Live.Where(g => g.activeInHierarchy).SelectMany(g => g.Components.OfType<T>()).Where(c => c != null);
	}

	static IEnumerable<EventTrigger> Slidable()
	{
		return Active<EventTrigger>().Where(t => t.triggers.Any(e => e.eventID == EventTriggerType.PointerEnter));
	}

	public static string PathOf(GameObject go)
	{
		string path = go.name;
		for (Transform t = go.transform.parent; t != null; t = t.parent) path = t.gameObject.name + "/" + path;
		return path;
	}

	/// <summary>The scene, every active Text and Slider, each active Button, and what can be slid over.</summary>
	public static string Show()
	{
		var s = new System.Text.StringBuilder("scene: " + Engine.SceneName + "\n");
		foreach (GameObject g in Engine.Live.Where(g => g.activeInHierarchy))
			foreach (Component c in g.Components)
			{
				if (c is Text text && text.text != "") s.Append("text   " + PathOf(g) + ": " + text.text.Replace("\n", " / ") + "\n");
				else if (c is Slider slider) s.Append("slider " + PathOf(g) + ": " + slider.value + " / " + slider.maxValue + "\n");
				else if (c is Button button) s.Append("button " + PathOf(g) + (button.interactable && button.enabled ? "" : " (greyed out)") + "\n");
			}
		foreach (EventTrigger t in Slidable()) s.Append("slide  " + t.gameObject.name + "\n");
		return s.ToString();
	}
}
