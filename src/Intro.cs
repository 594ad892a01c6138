using UnityEngine;

/// <summary>
/// Plays the intro music and welcomes the new player with a few slides before the main lobby
/// opens.
/// </summary>
public class Intro : MonoBehaviour {

	private SlideManager slideManager;
	private GameEngine engine;

	[SerializeField]
	private Transform textPos;

	void Start () {
		slideManager = GameObject.Find("SlideManager").GetComponent("SlideManager") as SlideManager;
		engine = GameObject.Find("GameEngine").GetComponent ("GameEngine") as GameEngine;
		SoundManager.instance.Intro();

		string name = string.Empty;
		if(engine.player.getGender())
			name = "Mr. ";
		else
			name = "Ms. ";

		name += engine.player.getName();

		TextSlide[] slides = new TextSlide[3];
		slides[0] = new TextSlide("Welcome, "+name+"! Your new lab, "+engine.player.getLabName()+", is ready for business.",textPos,750,180);
		slides[1] = new TextSlide("Clients from all over the world will pay us to make viruses and vaccines. Whether we cure the world or bring it to its knees is up to you.",textPos,750,180);
		slides[2] = new TextSlide("Your secretary will show you around. Good luck!",textPos,750,180);

		// The slide manager starts the simulation when it loads the lobby.
		slideManager.toBlack = true;
		slideManager.giveSlides(slides, 3, "MainLobby");
	}
}
