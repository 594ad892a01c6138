using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Ends the game: plays the good or evil ending music and shows the ending for that side.
/// </summary>
public class Outro : MonoBehaviour {

	private GameEngine engine;

	[SerializeField]
	private Text endText;

	void Start () {
		engine = GameObject.Find("GameEngine").GetComponent ("GameEngine") as GameEngine;

		// LabMain.LoadOutro arrives with time running, so it is stopped here.
		engine.pauseTime();
		engine.disableFunds();
		engine.disableMorality();
		engine.disableSpeedOptions();

		// A morality of exactly zero counts as good, as at the judge event.
		bool isGood = engine.player.getMorality () >= 0;
		SoundManager.instance.Outro(isGood);

		if (isGood) {
			endText.text = "Thanks to "+engine.player.getLabName()+", the world is free of disease at last!";
		}
		else {
			endText.text = "Thanks to "+engine.player.getLabName()+", humanity is gone and a new order rises!";
		}
	}

	public void MainMenu() {
		GameObject cam = GameObject.Find ("Main Camera");
		Destroy (cam);
		Destroy (engine.gameObject);
		Application.LoadLevel("MainMenu");
	}
}
