using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the given slides one at a time, a tap moving to the next. After the last slide it loads
/// the next level and hands the simulation back to the engine.
/// </summary>
public class SlideManager : MonoBehaviour {

	public bool toBlack = false;

	[SerializeField]
	private Text slideText;
	[SerializeField]
	private Image background;
	[SerializeField]
	private Image blackScreen;

	private TextSlide[] slides;
	private int count;
	private int current;
	private string nextLevel;
	private bool finished = false;

	public void giveSlides(TextSlide[] slides, int count, string nextLevel){
		this.slides = slides;
		this.count = count;
		this.nextLevel = nextLevel;
		finished = false;
		current = -1;
		nextSlide();
	}

	/// <summary>
	/// Called by the screen's tap. Taps before any slides are given, or after the last one, do
	/// nothing, so the level is loaded only once.
	/// </summary>
	public void nextSlide(){
		if (slides == null || finished) {
			return;
		}
		current++;
		if (current < count) {
			showSlide(slides[current]);
		}
		else {
			endSlides();
		}
	}

	void showSlide(TextSlide slide){
		slideText.text = slide.text;
		slideText.transform.position = slide.textPosition.position;
		slideText.rectTransform.sizeDelta = new Vector2(slide.width, slide.height);

		// A background stays up until a later slide brings its own; its clip becomes the music.
		if (slide.background != null) {
			background.sprite = slide.background;
			background.enabled = true;
			SoundManager.instance.setBG(slide.clip);
		}
		else if (slide.clip != null) {
			SoundManager.instance.playFX(slide.clip);
		}
	}

	void endSlides(){
		finished = true;
		if (toBlack) {
			blackScreen.enabled = true;
			blackScreen.color = Color.black;
		}

		// Callers reach the slides with time paused and the controls hidden, so they are given
		// back as GameEngine.loadLastLevel does, with the music for the player's moral level.
		GameEngine engine = GameObject.Find("GameEngine").GetComponent("GameEngine") as GameEngine;
		engine.enableFunds();
		engine.enableMorality();
		engine.enableSpeedOptions();
		engine.resumeTime();

		Application.LoadLevel(nextLevel);
		SoundManager.instance.inGame(engine.player.getMoralLevel());
	}
}
