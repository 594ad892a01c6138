/*
 * Controls the lab hub scene. Start finds the GameEngine and shows up to two one-time tutorial
 * messages, each flagged as seen right after it is created. The button methods load the virus
 * creation, vaccine creation, storage, upgrade and lobby scenes by name.
 */
using UnityEngine;
using UnityEngine.UI;

public class LabMenu : MonoBehaviour {
	GameEngine engine;

	float arrowAngle = 180f;

	[SerializeField] Transform secPos;
	[SerializeField] Transform textPos;
	[SerializeField] Transform textPos2;
	[SerializeField] Transform arrowPos;

	[SerializeField] Button storageBut;
	
	// Use this for initialization
	void Start () {
		engine = (GameEngine) GameObject.Find("GameEngine").GetComponent("GameEngine");

		if (!Tutorial.instance.getLabTut()) {
			engine.clearTutCreate("Welcome to the Lab! Here you can create and sell your inventions. You can also upgrade our facility!", secPos.position, textPos.position);
			Tutorial.instance.sawLabTut();
		}

		// The storage prompt needs the liquid-game tutorial seen and this prompt unseen. The two
		// checks are independent, so both messages can be created in the same Start.
		if (!Tutorial.instance.getPostLiqTut() && Tutorial.instance.getLiqTut() ) {
			engine.clearTutCreate("Alright, let's go to our Storage to check out your creation!", secPos.position, arrowPos.position, arrowAngle, textPos2.position, storageBut);
			Tutorial.instance.sawPostLiqTut();
		}
	}

	public void PressButton() {
		SoundManager.instance.PressButton ();
	}
	
	public void CreateVirus() {
		Application.LoadLevel("VirusCreation");
	}

	public void CreateVaccine() {
		Application.LoadLevel("VaccineCreation");
	}
	
	public void Storage() {
		Application.LoadLevel("Storage");
	}
	
	public void Upgrade() {
		Application.LoadLevel("Upgrades");
	}
	
	public void Back()
	{
		Application.LoadLevel("MainLobby");
	}
}
