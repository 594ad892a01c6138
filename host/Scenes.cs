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
		World.RegisterScene("Intro", () => { Slides(); Add<Intro>("Intro"); });
		World.RegisterScene("MainLobby", () => Hide(Add<LabMain>("LabMain"), "menu", "optionsMenu", "saveGUI", "saveOverwriteGUI", "newspGUI", "newsExc"));
		World.RegisterScene("Logistics", BuildLogistics);
		World.RegisterScene("Lab", () => Add<LabMenu>("LabMenu"));
		World.RegisterScene("VirusCreation", () => Hide(Add<CreateVirusMenu>("CreateVirusMenu"), "strGUI", "sympGUI"));
		World.RegisterScene("VaccineCreation", () => Hide(Add<CreateVaccineMenu>("CreateVaccineMenu"), "strengthGUI", "ampcard"));
		World.RegisterScene("Storage", () => Hide(Add<StorageMenu>("StorageMenu"), "container2", "shadow2", "container3", "shadow3",
			"selected1pic", "selected2pic", "selected3pic", "contractsGUI", "sellContractGUI", "trashGUI"));
		World.RegisterScene("Upgrades", () => Hide(Add<UpgradeMenu>("UpgradeMenu"), "researchtick", "salestick", "coldtick", "deeptick", "liquidtick",
			"gammatick", "leveltick", "expandedtick", "extratick", "costWarningGUI"));
		World.RegisterScene("Sales", () => Hide(Add<Sales>("Sales"), "hireGUI", "fireGUI", "salaryGUI"));
		World.RegisterScene("DNAGame", BuildDNAGame);
		World.RegisterScene("LiquidGame", BuildLiquidGame);
		World.RegisterScene("JudgeEvent", () => { Slides(); Add<JudgeEvent>("JudgeEvent"); });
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
		Hide(game, "tutGUI", "scaleGUI");
		Wire(game, "tutArrowTrans", ((TutArrowMovement)Commands.Field(game, "tutArrow").GetValue(game)).transform);
		MainMenu menu = Add<MainMenu>("MainMenu");
		Wire(menu, "engine", engine);
		Hide(menu, "loadScreen", "linkScreen", "creditScreen", "back", "loadback");
		Add<SoundManager>("SoundManager");
		Add<Tutorial>("Tutorial");
	}

	/// <summary>The slide show, its black screen off until the last slide.</summary>
	static void Slides()
	{
		SlideManager slides = Add<SlideManager>("SlideManager");
		((UnityEngine.UI.Image)Commands.Field(slides, "blackScreen").GetValue(slides)).enabled = false;
	}

	/// <summary>Its panels hidden and the sales door locked until the upgrade opens it.</summary>
	static void BuildLogistics()
	{
		Logistics logistics = Add<Logistics>("Logistics");
		Hide(logistics, "statsTexts", "contractsGUI", "contractCard", "contSelectGUI", "potcontractGUI", "exchangeGUI");
		((UnityEngine.UI.Button)Commands.Field(logistics, "sales").GetValue(logistics)).interactable = false;
	}

	/// <summary>Its slot images off until the code shows the pre-filled one of each colour.</summary>
	static void BuildDNAGame()
	{
		DNABrain brain = Add<DNABrain>("DNABrain");
		foreach (FieldInfo f in typeof(DNABrain).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
			if (f.Name.StartsWith("p") && f.GetValue(brain) is UnityEngine.UI.Image image) image.enabled = false;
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

	/// <summary>Panels and marks that the scene keeps hidden until the code shows them.</summary>
	static void Hide(Component owner, params string[] fields)
	{
		foreach (string field in fields) ((GameObject)Commands.Field(owner, field).GetValue(owner)).SetActive(false);
	}

	/// <summary>Points a serialized field at a scene object in place of its blank one.</summary>
	static void Wire(Component owner, string field, UnityEngine.Object value)
	{
		FieldInfo f = Commands.Field(owner, field);
		UnityEngine.Object blank = (UnityEngine.Object)f.GetValue(owner);
		UnityEngine.Object.Destroy(blank is Component c ? c.gameObject : blank);
		f.SetValue(owner, value);
	}
}
