/*
 * Runs the lab lobby scene. Start finds the GameEngine object, shows the scientist portrait for
 * the player's moral level, updates the music when that level changed, marks unread news and shows
 * the intro tutorial once. The public methods are UI handlers that switch between the pause menu,
 * options, save slots and newspaper panels, or pass the call to SoundManager, SaveGame, the engine
 * or a scene load. openMenu pauses engine time and backMenu resumes it, so the two must stay
 * paired. A manual save into a slot owned by another player name first shows an overwrite warning.
 */
using UnityEngine;
using UnityEngine.UI;
using SMovieTexture;

public class LabMain : MonoBehaviour {
	GameEngine engine;
	
	[SerializeField]
	Image scientist;
	
	//Menu
	[SerializeField] GameObject menu;

	[SerializeField] GameObject optionsMenu;

	[SerializeField] Button LogisticsBut;
	[SerializeField] Image MenuBG;

	[SerializeField] Slider musicSlider;
	[SerializeField] Slider fxSlider;

	[SerializeField] Button MenuBut;

	[SerializeField] GameObject saveGUI;
	[SerializeField] GameObject saveOverwriteGUI;
	/// <summary>
	/// Slot number (1 or 2) stored by saveOverwriteWarning and read by acceptOverwrite; any other
	/// value makes acceptOverwrite save nothing.
	/// </summary>
	int overwriteToSave;
	[SerializeField] Text save1ButText;
	[SerializeField] Text save2ButText;

	//Scientist Images
	[SerializeField]
	Sprite good1;
	
	[SerializeField]
	Sprite good2;
	
	[SerializeField]
	Sprite good3;
	
	[SerializeField]
	Sprite good4;
	
	[SerializeField]
	Sprite bad1;
	
	[SerializeField]
	Sprite bad2;
	
	[SerializeField]
	Sprite bad3;
	
	[SerializeField]
	Sprite bad4;
	
	/// <summary>
	/// Indexed by moral level plus 4, so levels -4..4 map to slots 0..8: bad sprites fill 0–3 and
	/// good sprites fill 5–8. Slot 4, for level 0, is not assigned here.
	/// </summary>
	Sprite[] scientists;
	
	[SerializeField] Image musicMuteX;
	[SerializeField] Image fxMuteX;

	
	[SerializeField] GameObject newspGUI;
	[SerializeField] Button newsIcon;
	[SerializeField] GameObject newsExc;
	[SerializeField] Text newsHeadline;

	[SerializeField] Transform tutTextPos;
	[SerializeField] Transform tutSecPos;
	[SerializeField] Transform tutArrowPos;
	float tutArrowAngle = 0f;
	
	// Use this for initialization
	void Start () {
		engine = (GameEngine) GameObject.Find("GameEngine").GetComponent("GameEngine");
		
		scientists = new Sprite[9];
		scientists[0] = bad4;
		scientists[1] = bad3;
		scientists[2] = bad2;
		scientists[3] = bad1;
		scientists[5] = good1;
		scientists[6] = good2;
		scientists[7] = good3;
		scientists[8] = good4; 
		
		// Example: moral level -2 gives index 2 (bad2), and level 3 gives index 7 (good3).
		scientist.sprite = scientists[engine.player.getMoralLevel()+4];

		int newMorality = engine.player.getMoralLevel();
		// inGame is called only when the moral level differs from the one SoundManager last
		// recorded.
		if (SoundManager.instance.getCurMoralLevel() != newMorality)
		{
			SoundManager.instance.inGame(newMorality);
		}
		if (!engine.eventTracker.seenEvent() )
		{
			newsExc.SetActive(true);
		}

		// The flag is set right after the message is created, so the intro tutorial appears only
		// once.
		if(!Tutorial.instance.getIntroTut())
		{
			engine.clearTutCreate("Welcome to " + engine.player.getLabName() + "! To get started, you'll want to find a client who you can make a Virus or Vaccine for! Go to Logistics to start!", tutSecPos.position, tutArrowPos.position, tutArrowAngle, tutTextPos.position, LogisticsBut);
			Tutorial.instance.sawIntroTut();
		}
	}
	
	public void Logistics() {
		Application.LoadLevel("Logistics");
	}
	public void Lab(){
		Application.LoadLevel("Lab");
	}
	public void Back(){
		Application.Quit();
	}
	
	public void PressButton() {
		SoundManager.instance.PressButton ();
	}
	
	
	
	public void changeMorality(int change){
		engine.player.addMorality(change);
	}
	
	// Menu
	public void openMenu() {
		// The news and menu buttons are locked while the menu is open, so neither panel can be
		// opened on top of the other.
		newsIcon.interactable = false;
		MenuBG.enabled = true;
		menu.SetActive(true);
		MenuBut.interactable = false;
		engine.pauseTime();
	}
	
	public void backMenu() {
		newsIcon.interactable = true;
		MenuBG.enabled = false;
		menu.SetActive(false);
		MenuBut.interactable = true;
		engine.resumeTime();
	}
	
	public void openOptions() {
		menu.SetActive(false);
		optionsMenu.SetActive(true);
		
		musicSlider.value = SoundManager.instance.getMusicVol();
		fxSlider.value = SoundManager.instance.getFXVol();
		
		fxMuteX.enabled = SoundManager.instance.getFXMuted();
		musicMuteX.enabled = SoundManager.instance.getMusicMuted();
	}
	
	public void openSave() {
		menu.SetActive(false);
		saveGUI.SetActive(true);

		save1ButText.text = SaveGame.getManualSave1Info();
		save2ButText.text = SaveGame.getManualSave2Info();
	}

	public void backSave() {
		menu.SetActive(true);
		saveGUI.SetActive(false);
	}
	
	public void muteFX() {
		// The X is flipped locally instead of being read back. It stays in step with SoundManager
		// only because openOptions sets it from the real muted state.
		fxMuteX.enabled = !fxMuteX.enabled;
		SoundManager.instance.muteFX();
	}
	
	public void muteMusic() {
		musicMuteX.enabled = !musicMuteX.enabled;
		SoundManager.instance.muteMusic();
	}
	
	public void backOptions() {
		optionsMenu.SetActive(false);
		menu.SetActive(true);
	}
	
	public void updateFXVol() {
		SoundManager.instance.updateFXVol(fxSlider.value);
	}
	
	public void updateMusicVol() {
		SoundManager.instance.updateMusicVol(musicSlider.value);
	}
	
	public void MainMenu() {
		GameObject cam = GameObject.Find ("Main Camera");
		Destroy (cam);
		Destroy (engine.gameObject);
		Application.LoadLevel("MainMenu");
	}

	public void ManSave1Game() {
		string sName = SaveGame.getManualSave1Name();
		// Only a slot that holds a save under a different player name triggers the warning. An
		// empty slot, or one with the same name, is saved straight away and its label refreshed.
		if (SaveGame.hasManualSave1() && sName != engine.player.getName()) {
			saveOverwriteWarning(1);
		} else {
			SaveGame.ManualSave1(engine);
			save1ButText.text = SaveGame.getManualSave1Info();
		}
	}
	
	public void ManSave2Game() {
		string sName = SaveGame.getManualSave2Name();
		if (SaveGame.hasManualSave2() && sName != engine.player.getName()) {
			saveOverwriteWarning(2);
		} else {
			SaveGame.ManualSave2(engine);
			save2ButText.text = SaveGame.getManualSave2Info();
		}
	}

	void saveOverwriteWarning(int slot) {
		saveGUI.SetActive(false);
		saveOverwriteGUI.SetActive(true);
		overwriteToSave = slot;
	}

	public void cancelOverwrite() {
		saveGUI.SetActive(true);
		saveOverwriteGUI.SetActive(false);
	}

	public void acceptOverwrite() {
		// Returns to the main menu panel, not the save panel. The slot labels are reloaded the
		// next time openSave runs.
		if (overwriteToSave == 1) SaveGame.ManualSave1(engine);
		if (overwriteToSave == 2) SaveGame.ManualSave2(engine);
		saveOverwriteGUI.SetActive(false);
		menu.SetActive(true);
	}

	public void viewNewsPaper() {
		// Unlike openMenu, this does not pause engine time. Its buttons stay locked until
		// newsPaperBack.
		newsExc.SetActive(false);
		newsIcon.interactable = false;
		MenuBut.interactable = false;
		newsHeadline.text = engine.eventTracker.getCurEventText();
		newspGUI.SetActive(true);
	}

	public void newsPaperBack() {
		newspGUI.SetActive(false);
		newsIcon.interactable = true;
		MenuBut.interactable = true;
	}
	
	public void LoadDNAGame() {
		engine.LoadDNAGame();
	}

	public void LoadLiquidGame() {
		engine.LoadLiquidGame();
	}

	public void LoadJudgeGame() {
		engine.LoadJudgeEvent();
	}

	public void addMoney() {
		engine.player.giveMoney(1000);
	}

	public void LoadOutro() {
		Application.LoadLevel("Outro");
	}
}
