// The host's typed commands (one a line), each followed by one frame: click, set, mouse, key,
// wait, show and quit.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Commands
{
	const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

	/// <summary>Runs one command; false once the host should end.</summary>
	public static bool Execute(string line)
	{
		string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return true;
		string rest = words.Length > 2 ? words[2] : null;
		try
		{
			switch (words[0])
			{
				case "quit": return false;
				case "click": Click(words[1], rest); break;
				case "set": Set(words[1], rest ?? string.Empty); break;
				case "mouse": World.SetMousePosition(Number(words[1]), Number(rest)); break;
				case "key": World.PressKey(Enum.Parse<KeyCode>(words[1])); break;
				case "wait": World.Run(Number(words[1])); return !World.QuitRequested;
				case "show": Show(words[1]); break;
				default: World.Output.WriteLine("unknown command: " + words[0]); break;
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
		{
			World.Output.WriteLine("bad command: " + line + " (" + e.Message + ")");
		}
		World.Step();
		return !World.QuitRequested;
	}

	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	/// <summary>Follows a path such as DNABrain.greentop1.LetGo to the object that holds its last name.</summary>
	static object Target(string path, out string member)
	{
		string[] names = path.Split('.');
		object target = World.Find(names[0]);
		for (int i = 1; i < names.Length - 1 && target != null; i++)
			target = Field(target, names[i])?.GetValue(target);
		member = names[names.Length - 1];
		if (target != null && !target.Equals(null)) return target;
		World.Output.WriteLine("not found: " + path);
		return null;
	}

	/// <summary>The field of that name on the object's class or a class it derives from.</summary>
	public static FieldInfo Field(object target, string name)
	{
		for (Type t = target.GetType(); t != null; t = t.BaseType)
		{
			FieldInfo f = t.GetField(name, Fields | BindingFlags.DeclaredOnly);
			if (f != null) return f;
		}
		return null;
	}

	/// <summary>Calls a public method, as its button would, or invokes a Button field's onClick.</summary>
	static void Click(string path, string arg)
	{
		object target = Target(path, out string member);
		if (target == null) return;
		if (Field(target, member)?.GetValue(target) is Button button)
		{
			if (button && button.IsInteractable() && button.gameObject.activeInHierarchy) button.onClick.Invoke();
			else World.Output.WriteLine(path + " is not interactable");
			return;
		}
		int count = arg == null ? 0 : 1;
		MethodInfo method = target.GetType().GetMethods().FirstOrDefault(m => m.Name == member && m.GetParameters().Length == count);
		if (method == null)
		{
			World.Output.WriteLine("no method: " + path);
			return;
		}
		object[] args = count == 0 ? null : new object[] { Convert.ChangeType(arg, method.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
		try { method.Invoke(target, args); }
		catch (TargetInvocationException e) { World.Report(e); }
	}

	/// <summary>Types into a Text, flips a Toggle or moves a Slider.</summary>
	static void Set(string path, string value)
	{
		object target = Target(path, out string member);
		if (target == null) return;
		switch (Field(target, member)?.GetValue(target))
		{
			case Text text: text.text = value; break;
			case Toggle toggle: toggle.isOn = bool.Parse(value); break;
			case Slider slider: slider.value = Number(value); break;
			default: World.Output.WriteLine("cannot set: " + path); break;
		}
	}

	/// <summary>Prints the fields of a component, or of a field on a path such as DNABrain.dna1, as the
	/// screen shows them, with the position of each object, image and transform.</summary>
	static void Show(string path)
	{
		object target;
		if (!path.Contains('.')) target = World.Find(path);
		else if ((target = Target(path, out string member)) == null) return;
		else target = Field(target, member)?.GetValue(target);
		if (target == null || target.Equals(null))
		{
			World.Output.WriteLine("not found: " + path);
			return;
		}
		World.Output.WriteLine(path + ":");
		for (Type t = target.GetType(); t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
		{
			foreach (FieldInfo f in t.GetFields(Fields | BindingFlags.DeclaredOnly))
			{
				string shown = null;
				switch (f.GetValue(target))
				{
					case Text text when text: shown = text.text; break;
					case Button button when button: shown = button.IsInteractable() ? "interactable" : "not interactable"; break;
					case Slider slider when slider: shown = slider.value.ToString(CultureInfo.InvariantCulture); break;
					case Toggle toggle when toggle: shown = toggle.isOn ? "on" : "off"; break;
					case AudioSource audio when audio: shown = (audio.clip ? audio.clip.name : "no clip") + (audio.isPlaying ? " playing" : " not playing"); break;
					case Image image when image:
						shown = (image.enabled && image.gameObject.activeInHierarchy ? "shown " : "hidden ") + (image.sprite ? image.sprite.name : "no sprite") + At(image.transform);
						break;
					case GameObject go when go: shown = (go.activeSelf ? "active" : "inactive") + At(go.transform); break;
					case Component component when component: shown = At(component.transform).Substring(1); break;
				}
				if (shown != null) World.Output.WriteLine("  " + f.Name + ": " + shown);
			}
		}
	}

	static string At(Transform transform)
	{
		return string.Format(CultureInfo.InvariantCulture, " at {0} {1}", transform.position.x, transform.position.y);
	}
}
