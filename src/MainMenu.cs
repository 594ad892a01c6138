/*
 * Drives the title screen: it slides one parent panel between the main, options and new-game
 * positions, and it swaps button groups for the load, links and credits screens. The flags atMain,
 * atOptions and atNewGame hold the current screen. Update reads them every frame to pick the slide
 * target and to route Escape. On first launch Start writes default volumes and sets a PlayerPrefs
 * marker. The new-game and load paths keep the GameEngine object alive across the scene change.
 * They then hand control to the Intro or MainLobby scene.
 */
using UnityEngine;
using UnityEngine.UI;


using System;

public class MainMenu : MonoBehaviour {
	
	/// <summary>
	/// Options wins over new game when both are set. Only OptionsBack clears them both together.
	/// </summary>
	private bool atOptions;
	private bool atNewGame;
	/// <summary>
	/// When true, Back quits the application, so Escape on the main screen exits the game.
	/// </summary>
	private bool atMain = true;
	
	[SerializeField]
	private Image parentGUI;
	
	[SerializeField]
	private Image optionsTarget;
	[SerializeField]
	private Image newGameTarget;
	
	/// <summary>
	/// Anchored position the parent panel returns to when neither the options nor the new-game flag
	/// is set.
	/// </summary>
	private Vector3 mainPos = new Vector3(-427.136f,269.8264f,0.0f);
	
	/// <summary>
	/// Fraction of the remaining distance covered per second in Update. At 60 fps that is about
	/// 5/60 ≈ 8% per frame, so the slide eases out and never quite lands.
	/// </summary>
	private float moveSpeed = 5.0f;
	
	
	[SerializeField]
	private Button loadManual, loadManual2, loadAuto;
	[SerializeField]
	private Text loadManText, loadMan2Text, loadAutoText;
	
	[SerializeField]
	private Slider fxSlider, musicSlider;
	
	[SerializeField]
	private Image fxMuteX, musicMuteX;
	
	[SerializeField]
	private Text nameInput, labInput;
	
	[SerializeField]
	private Toggle maleToggle;
	
	[SerializeField]
	private Button startGame;
	
	[SerializeField]
	private Text newGameText;
	
	[SerializeField]
	private GameObject engine, mainMenuGUI, newGame, loadGame, options, exitGame, back, loadback, loadScreen, linkScreen, creditScreen;
	
	// Use this for initialization
	void Start () {
		// The marker is written only in the else branch, so only the first launch pushes the 0.5
		// defaults into SoundManager. Later launches just copy its stored volumes and mute states
		// into the sliders and X marks.
		if (PlayerPrefs.GetInt("hasPlayedBefore") == 1)
		{
			musicSlider.value = SoundManager.instance.getMusicVol();
			fxSlider.value = SoundManager.instance.getFXVol();
			
			musicMuteX.enabled = SoundManager.instance.getMusicMuted();
			fxMuteX.enabled = SoundManager.instance.getFXMuted();
			
		}else{
			musicSlider.value = 0.5f;
			fxSlider.value = 0.5f;
			
			UpdateMusic();
			UpdateSoundFX();
			
			musicMuteX.enabled = false;
			fxMuteX.enabled = false;
			
			PlayerPrefs.SetInt("hasPlayedBefore", 1);
		}
		
		SoundManager.instance.atMenu();
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if (atOptions)
		{
			// The lerp starts from the current position each frame, so the slide slows as it nears
			// its target.
			parentGUI.rectTransform.anchoredPosition = Vector3.Lerp(parentGUI.rectTransform.anchoredPosition,optionsTarget.rectTransform.anchoredPosition,Time.deltaTime * moveSpeed);
		}else{
			if (atNewGame)
			{
				parentGUI.rectTransform.anchoredPosition = Vector3.Lerp(parentGUI.rectTransform.anchoredPosition,newGameTarget.rectTransform.anchoredPosition,Time.deltaTime * moveSpeed);
			}else{
				parentGUI.rectTransform.anchoredPosition = Vector3.Lerp(parentGUI.rectTransform.anchoredPosition,mainPos,Time.deltaTime * moveSpeed);
			}
		}
		
		if (Input.GetKeyDown(KeyCode.Escape)) {
			// Both slid-in screens go back through OptionsBack. Other screens go through Back,
			// which also covers the exit case.
			if (atOptions)
			{
				OptionsBack();
			}else{
				if (atNewGame)
				{
					OptionsBack();
				}else{
					Back();
				}
			}
        }
		
	}
	
	public void NewGame()
	{
		atMain = false;
		atNewGame = true;
	}
	
	public void StartNewGame()
	{
		GameEngine temp = (GameEngine)engine.GetComponent("GameEngine");
		temp.newPlayer(nameInput.text, labInput.text, maleToggle.isOn);
		temp.setDate(DateTime.Now.Month,DateTime.Now.Day,DateTime.Now.Year);
		
		// Without this the engine, with the player just created, would be destroyed when Intro
		// loads.
		DontDestroyOnLoad(this.engine);
		
		Application.LoadLevel("Intro");
		
	}
	
	public void Back()
	{
		
		// Exit is requested, and the rest still runs, so the main buttons are restored either way.
		if (atMain)
		{
			Exit();
		}
		
		atMain = true;
		
		loadScreen.SetActive(false);
		linkScreen.SetActive(false);
		creditScreen.SetActive(false);
		
		loadback.SetActive(false);
		back.SetActive(false);
		
		newGame.SetActive(true);
		loadGame.SetActive(true);
		options.SetActive(true);
		exitGame.SetActive(true);
		
	}
	
	/// <summary>
	/// Each load path marks the engine to survive the scene change first, then fills it from the
	/// save, loads MainLobby and starts the simulation on the surviving engine. Only the save slot
	/// differs between the three.
	/// </summary>
	public void LoadAutoSaveGame()
	{
		GameEngine temp = (GameEngine)engine.GetComponent("GameEngine");
		
		DontDestroyOnLoad(this.engine);
		
		SaveGame.LoadAutoSave(temp);
		
		Application.LoadLevel("MainLobby");
		
		temp.StartSimulation();
		
	}
	
	public void LoadManualSaveGame1()
	{
		
		GameEngine temp = (GameEngine)engine.GetComponent("GameEngine");
		
		DontDestroyOnLoad(this.engine);
		
		SaveGame.LoadManualSave1(temp);
		
		Application.LoadLevel("MainLobby");
		
		temp.StartSimulation();
		
	}
	
	public void LoadManualSaveGame2()
	{
		
		GameEngine temp = (GameEngine)engine.GetComponent("GameEngine");
		
		DontDestroyOnLoad(this.engine);
		
		SaveGame.LoadManualSave2(temp);
		
		Application.LoadLevel("MainLobby");
		
		temp.StartSimulation();
		
	}
	
	public void Load()
	{
		atMain = false;
		
		newGame.SetActive(false);
		loadGame.SetActive(false);
		options.SetActive(false);
		exitGame.SetActive(false);
		
		loadback.SetActive(true);
		back.SetActive(false);
		
		loadScreen.SetActive(true);
		linkScreen.SetActive(false);
		creditScreen.SetActive(false);
		
		// Each slot button is enabled only when that save exists. Its label shows the save info or
		// is cleared, so a slot that has no save never shows stale text.
		if(SaveGame.hasAutoSave()){
			loadAutoText.text = SaveGame.getAutoSaveInfo();
			loadAuto.interactable = true;
		}else{
			loadAuto.interactable = false;
			loadAutoText.text = String.Empty;
		}
		
		if(SaveGame.hasManualSave1()){
			loadManText.text = SaveGame.getManualSave1Info();
			loadManual.interactable = true;
		}else{
			loadManual.interactable = false;
			loadManText.text = String.Empty;
		}
		
		if(SaveGame.hasManualSave2()){
			loadMan2Text.text = SaveGame.getManualSave2Info();
			loadManual2.interactable = true;
		}else{
			loadManual2.interactable = false;
			loadMan2Text.text = String.Empty;
		}
		
	}
	
	public void checkReadyForNewGame()
	{
	
		// Both fields must be non-empty. For example, name "Kim", lab "Bio" and male on give "Mr.
		// Kim, click the button below to deploy your Bio Laboratory. …".
		if ((!(nameInput.text.Equals(String.Empty)))&&(!(labInput.text.Equals(String.Empty))))
		{
			
			startGame.interactable = true;
			
			String temp = String.Empty;
			
			if (maleToggle.isOn)
			{
				temp += "Mr. ";
			}else{
				temp += "Ms. ";
			}
			
			temp += nameInput.text;
			temp += ", click the button below to deploy your ";
			temp += labInput.text;
			temp += " Laboratory. Our dedicated scientists are waiting for you!";
			
			newGameText.text = temp;
			
		}else{
		
			startGame.interactable = false;
			newGameText.text = String.Empty;
		
		}
		
		
	}
	
	public void PressButton()
	{
		SoundManager.instance.PressButton();
	}
	
	public void Options()
	{
		atMain = false;
		atOptions = true;
	}
	
	public void Links()
	{
		atMain = false;
		
		newGame.SetActive(false);
		loadGame.SetActive(false);
		options.SetActive(false);
		exitGame.SetActive(false);
		
		loadback.SetActive(false);
		back.SetActive(true);
		
		loadScreen.SetActive(false);
		linkScreen.SetActive(true);
		creditScreen.SetActive(false);
	}
	
	public void Credits()
	{
		atMain = false;
		
		newGame.SetActive(false);
		loadGame.SetActive(false);
		options.SetActive(false);
		exitGame.SetActive(false);
		
		loadback.SetActive(false);
		back.SetActive(true);
		
		loadScreen.SetActive(false);
		linkScreen.SetActive(false);
		creditScreen.SetActive(true);
	}
	
	public void OptionsBack()
	{
		atNewGame = false;
		atOptions = false;
		atMain = true;
	}
	
	public void Exit()
	{
		Application.Quit();
	}
	
	public void muteFX()
	{
		// The X image and the SoundManager mute flip together. Start copies SoundManager's mute
		// state into the image so the two begin matched.
		fxMuteX.enabled = !fxMuteX.enabled;
		
		SoundManager.instance.muteFX();
	}
	
	public void muteMusic()
	{
		musicMuteX.enabled = !musicMuteX.enabled;
		
		SoundManager.instance.muteMusic();
	}
	
    public void UpdateSoundFX() {
		SoundManager.instance.updateFXVol(fxSlider.value);
    }
	
    public void UpdateMusic() {
		SoundManager.instance.updateMusicVol(musicSlider.value);
    }
	
	public void loadWebsite()
	{
		
		Application.OpenURL("http://www.gamestudio.example/");
		
	}
	
	public void loadFacebook()
	{
		
		Application.OpenURL("https://www.facebook.com/gamestudio");
		
	}
	
	public void loadTwitter()
	{
		
		Application.OpenURL("https://twitter.com/GameStudio");
		
	}
}
