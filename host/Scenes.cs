// The host's part of Unity's player: the scenes in build order, each built with the objects its
// scene file would hold. The blank scene of the engine stand-in fills the rest.
using System;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	static bool registered;

	public static void Register()
	{
		if (registered) return;
		registered = true;
		World.RegisterScene("startBioLab", () => Add<startBioLab>("startBioLab"));
		World.RegisterScene("MainMenu", BuildMainMenu);
		World.RegisterScene("Intro", () => { Add<SlideManager>("SlideManager"); Add<Intro>("Intro"); });
		World.RegisterScene("MainLobby", () => Hide(Add<LabMain>("LabMain"), "menu", "optionsMenu", "saveGUI", "saveOverwriteGUI", "newspGUI", "newsExc"));
		World.RegisterScene("Logistics", () => Add<Logistics>("Logistics"));
		World.RegisterScene("Lab", () => Add<LabMenu>("LabMenu"));
		World.RegisterScene("VirusCreation", () => Add<CreateVirusMenu>("CreateVirusMenu"));
		World.RegisterScene("VaccineCreation", () => Add<CreateVaccineMenu>("CreateVaccineMenu"));
		World.RegisterScene("Storage", () => Add<StorageMenu>("StorageMenu"));
		World.RegisterScene("Upgrades", () => Add<UpgradeMenu>("UpgradeMenu"));
		World.RegisterScene("Sales", () => Add<Sales>("Sales"));
		World.RegisterScene("DNAGame", () => Add<DNABrain>("DNABrain"));
		World.RegisterScene("LiquidGame", BuildLiquidGame);
		World.RegisterScene("JudgeEvent", () => { Add<SlideManager>("SlideManager"); Add<JudgeEvent>("JudgeEvent"); });
		World.RegisterScene("Outro", () => Add<Outro>("Outro"));
	}

	static T Add<T>(string name) where T : Component
	{
		return new GameObject(name).AddComponent<T>();
	}

	static void BuildMainMenu()
	{
		GameObject camera = new GameObject("Main Camera");
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraFixAspect>();
		GameObject engine = new GameObject("GameEngine");
		GameEngine game = engine.AddComponent<GameEngine>();
		Wire(game, "tutArrowTrans", ((TutArrowMovement)Field(game, "tutArrow").GetValue(game)).transform);
		MainMenu menu = Add<MainMenu>("MainMenu");
		Wire(menu, "engine", engine);
		Hide(menu, "loadScreen", "linkScreen", "creditScreen", "back", "loadback");
		Add<SoundManager>("SoundManager");
		Add<Tutorial>("Tutorial");
	}

	/// <summary>The liquid levels and arrow stops, eight each, rising in y.</summary>
	static void BuildLiquidGame()
	{
		LiquidGameBrain brain = Add<LiquidGameBrain>("LiquidGameBrain");
		brain.liqpos = new Transform[8];
		brain.arrowPos = new Transform[8];
		for (int i = 0; i < 8; i++)
		{
			brain.liqpos[i] = Place("liqpos" + i, brain.transform, 300f, 100f + 50f * i);
			brain.arrowPos[i] = Place("arrowPos" + i, brain.transform, 400f, 100f + 50f * i);
		}
	}

	static Transform Place(string name, Transform parent, float x, float y)
	{
		Transform t = new GameObject(name).transform;
		t.SetParent(parent);
		t.position = new Vector3(x, y, 0f);
		return t;
	}

	static FieldInfo Field(Component owner, string field)
	{
		return owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
	}

	/// <summary>Panels that the scene keeps hidden until the code opens them.</summary>
	static void Hide(Component owner, params string[] fields)
	{
		foreach (string field in fields) ((GameObject)Field(owner, field).GetValue(owner)).SetActive(false);
	}

	/// <summary>Points a serialized field at a scene object in place of its blank one.</summary>
	static void Wire(Component owner, string field, UnityEngine.Object value)
	{
		FieldInfo f = Field(owner, field);
		UnityEngine.Object blank = (UnityEngine.Object)f.GetValue(owner);
		UnityEngine.Object.Destroy(blank is Component c ? c.gameObject : blank);
		f.SetValue(owner, value);
	}
}
