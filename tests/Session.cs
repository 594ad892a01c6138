using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh world with an empty PlayerPrefs store, driven by the host's scenes and commands.</summary>
public class Session
{
	public readonly StringWriter Log = new StringWriter();
	public readonly string PrefsFile = Path.Combine(Path.GetTempPath(), "game-tests-prefs.json");

	public Session(int seed = 1)
	{
		File.Delete(PrefsFile);
		World.Output = Log;
		World.Reset(PrefsFile, seed);
		Scenes.Register();
		World.Boot();
		World.Step();
	}

	/// <summary>Runs host commands, one a line; fails on any exception the game threw.</summary>
	public Session Do(params string[] lines)
	{
		foreach (string line in lines) Commands.Execute(line);
		Assert.Empty(World.Errors);
		return this;
	}

	/// <summary>What `show Type` prints for one field, without the position that follows an object's state.</summary>
	public string Show(string type, string field)
	{
		int start = Log.ToString().Length;
		Do("show " + type);
		string prefix = "  " + field + ": ";
		string shown = Log.ToString().Substring(start).Split('\n').Select(l => l.TrimEnd('\r')).First(l => l.StartsWith(prefix)).Substring(prefix.Length);
		return Regex.Replace(shown, @" at -?[\d.E+-]+ -?[\d.E+-]+$", string.Empty);
	}

	public static T Find<T>() where T : Component { return World.Find<T>(); }

	/// <summary>A field that no screen shows.</summary>
	public static T Get<T>(object owner, string field)
	{
		return (T)Commands.Field(owner, field).GetValue(owner);
	}

	/// <summary>From the main menu to a new game in the lobby, through the Intro slides.</summary>
	public Session NewGame(string name = "Ada", string lab = "Helix")
	{
		return Do("wait 1", "set MainMenu.nameInput " + name, "set MainMenu.labInput " + lab,
			"click MainMenu.checkReadyForNewGame", "click MainMenu.StartNewGame", "wait 0.5",
			"click SlideManager.nextSlide", "click SlideManager.nextSlide", "click SlideManager.nextSlide", "wait 0.5");
	}

	/// <summary>A new game in the lobby, its first tutorial dismissed and time running.</summary>
	public static Session Lobby()
	{
		return new Session().NewGame().Do("click GameEngine.surrogateButton");
	}
}
