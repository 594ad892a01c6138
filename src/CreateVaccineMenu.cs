/*
 * Runs the vaccine-building screen, where the player fills three body slots (upper, middle,
 * lower), each with a type, a strength level and an amplification level, then pays to turn them
 * into a Vaccine. Start pauses the engine and restores any saved slots. The Select methods choose
 * which slot the Strength and Amplification panels edit. On the strength panel, StrengthType and
 * StrengthLevel stage curType and curLvl until AddComponent writes a new body into the chosen
 * slot. Every frame, UpdateMainGUI recomputes curPrice and the totals, and checkVaccineReady uses
 * that price to enable creation. One-shot tutorial flags start hint coroutines in a fixed order as
 * the player reaches each step.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CreateVaccineMenu : MonoBehaviour {
	[SerializeField]
	private Button strengthbut;
	[SerializeField]
	private Button amplificationbut;

	/// <summary>
	/// Total cost of the current slots plus amplification, rebuilt by UpdateMainGUI; CreateVaccine
	/// charges this value and checkVaccineReady tests it against the player's funds.
	/// </summary>
	private int curPrice;

	[SerializeField]
	private Button createSerum;

	[SerializeField]
	private GameObject mainGUI;

	[SerializeField]
	private GameObject strengthGUI;

	[SerializeField]
	private GameObject ampcard;

	[SerializeField]
	private Button amp1;

	[SerializeField]
	private Button amp2;

	[SerializeField]
	private Button amp3;

	[SerializeField]
	private Button amp4;

	[SerializeField]
	private Button tornado;

	[SerializeField]
	private Button cascade;

	[SerializeField]
	private Button spark;

	[SerializeField]
	private Button polar;

	[SerializeField]
	private Button influx;

	[SerializeField]
	private Button strlvl1;

	[SerializeField]
	private Button strlvl2;

	[SerializeField]
	private Button strlvl3;

	[SerializeField]
	private Button strlvl4;

	[SerializeField]
	private Sprite strlvl1selected;

	[SerializeField]
	private Sprite strlvl2selected;

	[SerializeField]
	private Sprite strlvl3selected;

	[SerializeField]
	private Sprite strlvl4selected;

	[SerializeField]
	private Sprite strlvl1unselected;

	[SerializeField]
	private Sprite strlvl2unselected;

	[SerializeField]
	private Sprite strlvl3unselected;

	[SerializeField]
	private Sprite strlvl4unselected;

	[SerializeField]
	private Image upperampimg;

	[SerializeField]
	private Image middleampimg;

	[SerializeField]
	private Image lowerampimg;

	[SerializeField]
	private Text strcosttext;

	[SerializeField]
	private Text stresttext;

	[SerializeField]
	private Text strprodtext;

	[SerializeField]
	private Text strdesctext;

	[SerializeField]
	private Text prodtimetext;

	[SerializeField]
	private Text strengthtext;

	[SerializeField]
	private Text costtext;

	[SerializeField]
	private Button removeupper;

	[SerializeField]
	private Button removemiddle;

	[SerializeField]
	private Button removelower;

	[SerializeField]
	private Sprite amplvl1;

	[SerializeField]
	private Sprite amplvl2;

	[SerializeField]
	private Sprite amplvl3;

	[SerializeField]
	private Sprite amplvl4;

	[SerializeField]
	private Button stradd;

	[SerializeField]
	private Image strtypeSelect;

	/// <summary>
	/// Base scale for the slot display images; each body's sizeMod multiplies it in UpdateMainGUI.
	/// </summary>
	private float defDispSize = 1f;

	/// <summary>
	/// Anchored position of the type highlight: yPos is the shared row, and each per-type value is
	/// that type's x coordinate.
	/// </summary>
	private float yPos = 118.1f;
	private float tornadoPos = -459.9f;
	private float cascadePos = -229.3f;
	private float sparkPos = -0.4f;
	private float polarPos = 229.8f;
	private float influxPos = 458.08f;
	/// <summary>
	/// Position the type highlight is moved to by StrengthBack once no type is staged.
	/// </summary>
	private Vector2 strtypehidden = new Vector2(-337f, 785f);

	/// <summary>
	/// Anchored position of the slot highlight: xPos is the shared column, and the three values are
	/// the y coordinates of the upper, middle and lower slots.
	/// </summary>
	private float xPos = -142f;
	private float upperPos = 216.2f;
	private float middlePos = 68.1f;
	private float lowerPos = -80f;

	private bool atStrengthScreen;

	private string cascadeDesc = "This unique vaccine can withstand high temperatures.";
	private string polarDesc = "This magnificent vaccine can survive in polar conditions.";
	private string tornadoDesc = "This particular vaccine can be transmitted through the air.";
	private string sparkDesc = "Water is this vaccine's specialty.";
	private string influxDesc = "This powerful vaccine can be transmitted easily through touch.";

	[SerializeField]
	private AudioClip beep1FX;
	[SerializeField]
	private AudioClip beep2FX;
	[SerializeField]
	private AudioClip createFX;

	/// <summary>
	/// Exactly one of these is set by each Select method; setAmp, Strength and AddComponent use
	/// them to decide which slot they act on.
	/// </summary>
	private bool selectedUpper;
	private bool selectedMiddle;
	private bool selectedLower;

	[SerializeField]
	private Image selectedPic;

	/// <summary>
	/// The three bodies of the vaccine being built; null means empty, which CompIsNull detects.
	/// </summary>
	private VacComponent upper;
	private VacComponent middle;
	private VacComponent lower;

	[SerializeField]
	private Image upperdisplay;
	[SerializeField]
	private Image middledisplay;
	[SerializeField]
	private Image lowerdisplay;

	/// <summary>
	/// Amplification level for each slot, from 0 to 4; kept apart from the bodies so that it
	/// survives when a slot's body is replaced.
	/// </summary>
	private int upperamp;
	private int middleamp;
	private int loweramp;

	/// <summary>
	/// Type and level staged on the strength panel; None and 0 mean that nothing is chosen yet.
	/// </summary>
	private Vaccine.Category curType;
	private int curLvl;

	private GameEngine engine;

	/// <summary>
	/// One-shot tutorial triggers; each is cleared as soon as its hint coroutine is started, so no
	/// hint repeats.
	/// </summary>
	private bool tutStrengthOpen;
	private bool tutStrengthType;
	private bool tutStrengthLevel;
	private bool tutStrengthAdd;
	private bool tutCreateVaccine;

	[SerializeField]
	private Transform secPos1;
	[SerializeField]
	private Transform secPos2;
	[SerializeField]
	private Transform textPos1;
	[SerializeField]
	private Transform textPos2;
	[SerializeField]
	private Transform arrowPos1;
	[SerializeField]
	private Transform arrowPos2;
	[SerializeField]
	private Transform arrowPos3;
	[SerializeField]
	private Transform arrowPos4;
	[SerializeField]
	private Transform arrowPos5;
	private float arrowAngle1 = 0f;
	private float arrowAngle2 = 180f;

	[SerializeField]
	private Button middleSelectBut;

	private float tutWaitLength = 0.01f;

	// Use this for initialization
	void Start () {
		// Freezes the game clock, morality and speed controls while this menu is open; Back undoes
		// all three.
		engine = (GameEngine)GameObject.Find("GameEngine").GetComponent("GameEngine");

		engine.disableMorality();
		engine.pauseTime();
		engine.disableSpeedOptions();

		// Saved slots must be loaded before the tutorial check, because the full tutorial only
		// runs when all three slots come back empty.
		loadSavedSerum();

		// First visit with an empty build: run the whole guided sequence from the strength button,
		// preselecting the upper slot so that Strength has a target.
		if(!Tutorial.instance.getVacTut() && CompIsNull(upper) && CompIsNull(middle) && CompIsNull(lower)){
			StartCoroutine("createTut1");
			SelectUpper();

			tutStrengthOpen = true;
			tutStrengthType = true;
			tutStrengthLevel = true;
			tutStrengthAdd = true;
			tutCreateVaccine = true;
		}
		else if(!Tutorial.instance.getVacTut()){
			tutCreateVaccine = true;
		}

		SoundManager.instance.createVaccine();
	}

	/// <summary>
	/// Restores the slots the player saved with SaveandExit. It uses the two-argument setAmp, which
	/// only updates the amp field and its icon, because the saved body already carries its own amp.
	/// </summary>
	private void loadSavedSerum(){
		upper = engine.player.getSavedVacTop();
		middle = engine.player.getSavedVacMid();
		lower = engine.player.getSavedVacLow();

		if(!CompIsNull(upper)){
			upperamp = upper.getAmp();
			setAmp(upperamp, 1);
		}
		if(!CompIsNull(middle)){
			middleamp = middle.getAmp();
			setAmp(middleamp, 2);
		}
		if(!CompIsNull(lower)){
			loweramp = lower.getAmp();
			setAmp(loweramp, 3);
		}

		UpdateMainGUI();
	}
	
	// Update is called once per frame
	void Update () {
		// UpdateMainGUI runs first so that checkVaccineReady compares funds against this frame's
		// curPrice.
		UpdateMainGUI();
		checkVaccineReady();
	}

	public void CreateVaccine(){
		// A full storage aborts before any sound, payment or state change, so the build stays
		// intact.
		if(!engine.player.storage.hasRoom())
		{
			SoundManager.instance.error();
			engine.setSecNotification("Oops! Looks like your storage is full! Sell or throw away one of your creations to make room!");
			return;
		}

		SoundManager.instance.playFX(createFX);

		// Reapplies each slot's amp to its body so that the Vaccine is built with the levels shown
		// on screen.
		upper.SetAmp(upperamp);
		middle.SetAmp(middleamp);
		lower.SetAmp(loweramp);

		Vaccine vac = new Vaccine(upper, middle, lower);
		engine.player.storage.addVirVac(vac);
		engine.player.payMoney(curPrice);
		engine.player.madeVaccine();

		// logging
		float lvl = (upper.getLevel() + middle.getLevel() + lower.getLevel()) / 3f;
		GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Create:Vaccine:" + middle.getType(), lvl);

		// Clears the saved build so that the next visit starts empty, then leaves for the liquid
		// game.
		engine.player.setSavedVac(null, null, null);
		
		engine.LoadLiquidGame();
	}

	public void checkVaccineReady(){
		// All three slots must be filled before the price is checked; otherwise Create stays
		// disabled.
		if(CompIsNull(upper) || CompIsNull(middle) || CompIsNull(lower)){
			createSerum.interactable = false;
			return;
		}
		if(engine.player.canAfford(curPrice)){
			createSerum.interactable = true;
		}else{
			createSerum.interactable = false;
		}
		// The final hint fires once all three slots are filled, even if the player cannot afford
		// the vaccine, and it marks the vaccine tutorial as seen.
		if(tutCreateVaccine){
			StartCoroutine("createTut6");
			tutCreateVaccine = false;
			Tutorial.instance.sawVacTut();
		}
	}

	/// <summary>
	/// Both exits return to the Lab through Back; this one discards the slots, while SaveandExit
	/// stores them on the player for loadSavedSerum to reload.
	/// </summary>
	public void ClearAndExit(){
		engine.player.setSavedVac(null, null, null);
		Back();
	}

	public void SaveandExit(){
		engine.player.setSavedVac(upper, middle, lower);
		Back();
	}

	public void PressButton(){
		SoundManager.instance.PressButton();
	}

	public void SelectUpper(){
		// AmpBack closes any open amplification card before the selection changes. Amplification
		// is only offered once the newly selected slot holds a body.
		AmpBack();
		selectedUpper = true;
		selectedMiddle = false;
		selectedLower = false;
		strengthbut.interactable = true;
		if(CompIsNull(upper)){
			amplificationbut.interactable = false;
		}else{
			amplificationbut.interactable = true;
		}
		selectedPic.rectTransform.anchoredPosition = new Vector2(xPos, upperPos);
	}

	public void SelectMiddle(){
		AmpBack();
		selectedUpper = false;
		selectedMiddle = true;
		selectedLower = false;
		strengthbut.interactable = true;
		if(CompIsNull(middle)){
			amplificationbut.interactable = false;
		}else{
			amplificationbut.interactable = true;
		}
		selectedPic.rectTransform.anchoredPosition = new Vector2(xPos, middlePos);
	}

	public void SelectLower(){
		AmpBack();
		selectedUpper = false;
		selectedMiddle = false;
		selectedLower = true;
		if(CompIsNull(lower)){
			amplificationbut.interactable = false;
		}else{
			amplificationbut.interactable = true;
		}
		strengthbut.interactable = true;
		selectedPic.rectTransform.anchoredPosition = new Vector2(xPos, lowerPos);
	}

	/// <summary>
	/// While the amplification card is open, both panel buttons and the funds display are disabled;
	/// AmpBack restores them.
	/// </summary>
	public void Amplification(){
		strengthbut.interactable = false;
		amplificationbut.interactable = false;
		engine.disableFunds();
		ampcard.SetActive(true);
	}

	/// <summary>
	/// Closes the amplification card and re-enables the strength button and funds. The amp button
	/// is only switched on if the selected slot holds a body, and it is never switched off here.
	/// </summary>
	public void AmpBack(){
		ampcard.SetActive(false);
		strengthbut.interactable = true;
		engine.enableFunds();

		if(selectedUpper && !CompIsNull(upper)){
			amplificationbut.interactable = true;
		}
		if(selectedMiddle && !CompIsNull(middle)){
			amplificationbut.interactable = true;
		}
		if(selectedLower && !CompIsNull(lower)){
			amplificationbut.interactable = true;
		}

		UpdateMainGUI();
	}

	/// <summary>
	/// Sets the amp for whichever slot is selected, on both the field and the body, and swaps that
	/// slot's icon: 0 hides it, and 1–4 show the matching sprite. Other values are stored, but the
	/// icon is left as it was. The call ends by closing the card.
	/// </summary>
	public void setAmp(int num){
		if(selectedUpper){
			upperamp = num;
			upper.SetAmp(num);
			switch(num){
				case 0:
					upperampimg.enabled = false;
					upperampimg.sprite = null;
					break;
				case 1:
					upperampimg.sprite = amplvl1;
					upperampimg.enabled = true;
					break;
				case 2:
					upperampimg.sprite = amplvl2;
					upperampimg.enabled = true;
					break;
				case 3:
					upperampimg.sprite = amplvl3;
					upperampimg.enabled = true;
					break;
				case 4:
					upperampimg.sprite = amplvl4;
					upperampimg.enabled = true;
					break;
				default:
					break;
			}
		}else if(selectedMiddle){
			middleamp = num;
			middle.SetAmp(num);
			switch(num){
				case 0:
					middleampimg.enabled = false;
					middleampimg.sprite = null;
					break;
				case 1:
					middleampimg.sprite = amplvl1;
					middleampimg.enabled = true;
					break;
				case 2:
					middleampimg.sprite = amplvl2;
					middleampimg.enabled = true;
					break;
				case 3:
					middleampimg.sprite = amplvl3;
					middleampimg.enabled = true;
					break;
				case 4:
					middleampimg.sprite = amplvl4;
					middleampimg.enabled = true;
					break;
				default:
					break;
			}
		}else if(selectedLower){
			loweramp = num;
			lower.SetAmp(num);
			switch(num){
				case 0:
					lowerampimg.enabled = false;
					lowerampimg.sprite = null;
					break;
				case 1:
					lowerampimg.sprite = amplvl1;
					lowerampimg.enabled = true;
					break;
				case 2:
					lowerampimg.sprite = amplvl2;
					lowerampimg.enabled = true;
					break;
				case 3:
					lowerampimg.sprite = amplvl3;
					lowerampimg.enabled = true;
					break;
				case 4:
					lowerampimg.sprite = amplvl4;
					lowerampimg.enabled = true;
					break;
				default:
					break;
			}
		}
			
		AmpBack();
	}

	/// <summary>
	/// Position-based variant, where pos 1, 2 or 3 stands for upper, middle or lower. It changes
	/// only the amp field and icon, never a body or the card, so it works on empty slots such as
	/// those cleared by Remove.
	/// </summary>
	public void setAmp(int num, int pos){
		if(pos == 1){
			upperamp = num;
			switch(num){
				case 0:
					upperampimg.enabled = false;
					upperampimg.sprite = null;
					break;
				case 1:
					upperampimg.sprite = amplvl1;
					upperampimg.enabled = true;
					break;
				case 2:
					upperampimg.sprite = amplvl2;
					upperampimg.enabled = true;
					break;
				case 3:
					upperampimg.sprite = amplvl3;
					upperampimg.enabled = true;
					break;
				case 4:
					upperampimg.sprite = amplvl4;
					upperampimg.enabled = true;
					break;
				default:
					break;
			}
		}else if(pos == 2){
			middleamp = num;
			switch(num){
				case 0:
					middleampimg.enabled = false;
					middleampimg.sprite = null;
					break;
				case 1:
					middleampimg.sprite = amplvl1;
					middleampimg.enabled = true;
					break;
				case 2:
					middleampimg.sprite = amplvl2;
					middleampimg.enabled = true;
					break;
				case 3:
					middleampimg.sprite = amplvl3;
					middleampimg.enabled = true;
					break;
				case 4:
					middleampimg.sprite = amplvl4;
					middleampimg.enabled = true;
					break;
				default:
					break;
			}
		}else if(pos == 3){
			loweramp = num;
			switch(num){
				case 0:
					lowerampimg.enabled = false;
					lowerampimg.sprite = null;
					break;
				case 1:
					lowerampimg.sprite = amplvl1;
					lowerampimg.enabled = true;
					break;
				case 2:
					lowerampimg.sprite = amplvl2;
					lowerampimg.enabled = true;
					break;
				case 3:
					lowerampimg.sprite = amplvl3;
					lowerampimg.enabled = true;
					break;
				case 4:
					lowerampimg.sprite = amplvl4;
					lowerampimg.enabled = true;
					break;
				default:
					break;
			}
		}
	}

	/// <summary>
	/// Opens the strength panel in place of the main panel and prefills it from the selected slot's
	/// body, if there is one.
	/// </summary>
	public void Strength(){
		atStrengthScreen = true;
		strengthGUI.SetActive(true);
		mainGUI.SetActive(false);
		engine.disableFunds();

		if(selectedUpper){
			setStrengthGUI(upper);
		}
		else if(selectedMiddle){
			setStrengthGUI(middle);
		}
		else if(selectedLower){
			setStrengthGUI(lower);
		}

		if(tutStrengthOpen){
			StartCoroutine("createTut2");
			tutStrengthOpen = false;
		}
	}

	public void Back(){
		// Switches to the Lab scene, then restores the engine state that Start suspended and
		// resumes in-game music for the player's moral level.
		Application.LoadLevel("Lab");
		engine.enableMorality();
		engine.enableSpeedOptions();
		engine.resumeTime();

		SoundManager.instance.inGame(engine.player.getMoralLevel());
	}

	public void StrengthBack(){
		atStrengthScreen = false;

		// The highlighted level button must be reset before curLvl is zeroed below, because curLvl
		// identifies which button to reset.
		switch(curLvl){
			case 1:
				strlvl1.image.sprite = strlvl1unselected;
				break;
			case 2:
				strlvl2.image.sprite = strlvl2unselected;
				break;
			case 3:
				strlvl3.image.sprite = strlvl3unselected;
				break;
			case 4:
				strlvl4.image.sprite = strlvl4unselected;
				break;
			default:
				break;
		}

		engine.enableFunds();
		strcosttext.text = string.Empty;
		strdesctext.text = string.Empty;
		stresttext.text = string.Empty;
		strprodtext.text = string.Empty;

		// Refreshes the main panel now rather than waiting for the next Update, so it reflects any
		// body just added.
		checkVaccineReady();
		UpdateMainGUI();

		// Clears the staged choice and disables every level button and the add button;
		// StrengthType re-enables them when a type is picked.
		curType = Vaccine.Category.None;
		curLvl = 0;
		stradd.interactable = false;
		strlvl1.interactable = false;
		strlvl2.interactable = false;
		strlvl3.interactable = false;
		strlvl4.interactable = false;
		strtypeSelect.rectTransform.anchoredPosition = strtypehidden;

		mainGUI.SetActive(true);
		strengthGUI.SetActive(false);
	}

	/// <summary>
	/// Expects one of "tornado", "cascade", "spark", "polar" or "influx". Any other name only plays
	/// the sound and advances the tutorial. Level 1 is always offered, and levels 2–4 depend on the
	/// player's unlocks for that type.
	/// </summary>
	public void StrengthType(string name){
		SoundManager.instance.playFX(beep1FX);

		if(tutStrengthType){
			StartCoroutine("createTut3");
			tutStrengthType = false;
		}

		if(name.Equals("tornado")){
			curType = Vaccine.Category.Tornado;
			strtypeSelect.rectTransform.anchoredPosition = new Vector2(tornadoPos, yPos);

			strlvl1.interactable = true;

			if(engine.player.hasVaccineUnlocked(Vaccine.Category.Tornado, 2)){
				strlvl2.interactable = true;
			} else { strlvl2.interactable = false; }

			if(engine.player.hasVaccineUnlocked(Vaccine.Category.Tornado, 3)){
				strlvl3.interactable = true;
			} else { strlvl3.interactable = false; }

			if(engine.player.hasVaccineUnlocked(Vaccine.Category.Tornado, 4)){
				strlvl4.interactable = true;
			} else { strlvl4.interactable = false; }

			// Keeps an already chosen level only if it is also unlocked for the new type. For
			// example, with level 3 staged on Tornado, switching to a type that has only levels
			// 1–2 unlocked calls StrengthLevel(0), which clears the level.
			if(curLvl != 0 && !engine.player.hasVaccineUnlocked(Vaccine.Category.Tornado, curLvl)){
				StrengthLevel(0);
			}

			strdesctext.text = tornadoDesc;
		}else if(name.Equals("cascade")){
			curType = Vaccine.Category.Cascade;
			strtypeSelect.rectTransform.anchoredPosition = new Vector2(cascadePos, yPos);

			strlvl1.interactable = true;

			if(engine.player.hasVaccineUnlocked(Vaccine.Category.Cascade, 2)){
				strlvl2.interactable = true;
			} else { strlvl2.interactable = false; }

			if(engine.player.hasVaccineUnlocked(Vaccine.Category.Cascade, 3)){
				strlvl3.interactable = true;
			} else { strlvl3.interactable = false; }

			if(engine.player.hasVaccineUnlocked(Vaccine.Category.Cascade, 4)){
				strlvl4.interactable = true;
			} else { strlvl4.interactable = false; }

			if(curLvl != 0 && !engine.player.hasVaccineUnlocked(Vaccine.Category.Cascade, curLvl)){
				StrengthLevel(0);
			}

			strdesctext.text = cascadeDesc;
		}else if(name.Equals("spark")){
			curType = Vaccine.Category.Spark;
			strtypeSelect.rectTransform.anchoredPosition = new Vector2(sparkPos, yPos);

			strlvl1.interactable = true;

			if(engine.player.hasVaccineUnlocked(Vaccine.Category.Spark, 2)){
				strlvl2.interactable = true;
			} else { strlvl2.interactable = false; }

			if(engine.player.hasVaccineUnlocked(Vaccine.Category.Spark, 3)){
				strlvl3.interactable = true;
			} else { strlvl3.interactable = false; }

			if(engine.player.hasVaccineUnlocked(Vaccine.Category.Spark, 4)){
				strlvl4.interactable = true;
			} else { strlvl4.interactable = false; }

			if(curLvl != 0 && !engine.player.hasVaccineUnlocked(Vaccine.Category.Spark, curLvl)){
				StrengthLevel(0);
			}

			strdesctext.text = sparkDesc;
		}else if(name.Equals("polar")){
			curType = Vaccine.Category.Polar;
			strtypeSelect.rectTransform.anchoredPosition = new Vector2(polarPos, yPos);

			strlvl1.interactable = true;

			if(engine.player.hasVaccineUnlocked(Vaccine.Category.Polar, 2)){
				strlvl2.interactable = true;
			} else { strlvl2.interactable = false; }

			if(engine.player.hasVaccineUnlocked(Vaccine.Category.Polar, 3)){
				strlvl3.interactable = true;
			} else { strlvl3.interactable = false; }

			if(engine.player.hasVaccineUnlocked(Vaccine.Category.Polar, 4)){
				strlvl4.interactable = true;
			} else { strlvl4.interactable = false; }

			if(curLvl != 0 && !engine.player.hasVaccineUnlocked(Vaccine.Category.Polar, curLvl)){
				StrengthLevel(0);
			}

			strdesctext.text = polarDesc;
		}else if(name.Equals("influx")){
			curType = Vaccine.Category.Influx;
			strtypeSelect.rectTransform.anchoredPosition = new Vector2(influxPos, yPos);

			strlvl1.interactable = true;

			if(engine.player.hasVaccineUnlocked(Vaccine.Category.Influx, 2)){
				strlvl2.interactable = true;
			} else { strlvl2.interactable = false; }

			if(engine.player.hasVaccineUnlocked(Vaccine.Category.Influx, 3)){
				strlvl3.interactable = true;
			} else { strlvl3.interactable = false; }

			if(engine.player.hasVaccineUnlocked(Vaccine.Category.Influx, 4)){
				strlvl4.interactable = true;
			} else { strlvl4.interactable = false; }

			if(curLvl != 0 && !engine.player.hasVaccineUnlocked(Vaccine.Category.Influx, curLvl)){
				StrengthLevel(0);
			}

			strdesctext.text = influxDesc;
		}
	}

	/// <summary>
	/// Fills in the price, cure estimate and production days, and enables Add, but only once both a
	/// type and a level are staged. With no type staged, nothing changes. Production is shown as
	/// level + 1 days, so level 2 shows "3 Days".
	/// </summary>
	public void CheckForStrAdd(){
		if(curType != Vaccine.Category.None){
			if(curLvl != 0){
				strcosttext.text = "$" +  Vaccine.findPrice(curType, curLvl);
				stresttext.text = Vaccine.getGeneralMinPercent(curType, curLvl) + "-" + Vaccine.getGeneralMaxPercent(curLvl) + "%";
				strprodtext.text = (curLvl + 1) + " Days";
				stradd.interactable = true;
			}else{
				stradd.interactable = false;
			}
		}
	}

	public void AddComponent(){
		// Turns on amplification because the selected slot is about to hold a body.
		amplificationbut.interactable = true;

		if(tutStrengthAdd){
			StartCoroutine("createTut5");
			tutStrengthAdd = false;
		}

		if(selectedUpper){
			// The middle argument of getImage is the slot position (1 upper, 2 middle, 3 lower).
			// The slot's existing amp carries over to the new body, and StrengthBack then returns
			// to the main panel.
			upper = new VacComponent(curType, curLvl, VacSprites.getImage(curType, 1, curLvl));
			upper.SetAmp(upperamp);
			StrengthBack();
		}else if(selectedMiddle){
			middle = new VacComponent(curType, curLvl, VacSprites.getImage(curType, 2, curLvl));
			middle.SetAmp(middleamp);
			StrengthBack();
		}else if(selectedLower){
			lower = new VacComponent(curType, curLvl, VacSprites.getImage(curType, 3, curLvl));
			lower.SetAmp(loweramp);
			StrengthBack();
		}
	}

	/// <summary>
	/// Moves the selected sprite from the previous level button to the new one; lvl 0 only clears
	/// the previous highlight.
	/// </summary>
	public void StrengthLevel(int lvl){
		SoundManager.instance.playFX(beep2FX);

		switch(curLvl){
			case 1:
				strlvl1.image.sprite = strlvl1unselected;
				break;
			case 2:
				strlvl2.image.sprite = strlvl2unselected;
				break;
			case 3:
				strlvl3.image.sprite = strlvl3unselected;
				break;
			case 4:
				strlvl4.image.sprite = strlvl4unselected;
				break;
			default:
				break;
		}

		curLvl = lvl;

		switch(curLvl){
			case 1:
				strlvl1.image.sprite = strlvl1selected;
				break;
			case 2:
				strlvl2.image.sprite = strlvl2selected;
				break;
			case 3:
				strlvl3.image.sprite = strlvl3selected;
				break;
			case 4:
				strlvl4.image.sprite = strlvl4selected;
				break;
			default:
				break;
		}

		if(tutStrengthLevel){
			StartCoroutine("createTut4");
			tutStrengthLevel = false;
		}
	}

	private void setStrengthGUI(VacComponent comp){
		// Unlocks the Spark, Polar and Influx type buttons at level 1. This code only ever enables
		// them and leaves Tornado and Cascade as they are.
		if(engine.player.hasVaccineUnlocked(Vaccine.Category.Spark, 1)){
			spark.interactable = true;
		}
		if(engine.player.hasVaccineUnlocked(Vaccine.Category.Polar, 1)){
			polar.interactable = true;
		}
		if(engine.player.hasVaccineUnlocked(Vaccine.Category.Influx, 1)){
			influx.interactable = true;
		}

		// An empty slot opens the panel with nothing staged; the player must then pick a type and
		// level.
		if(CompIsNull(comp)){
			return;
		}

		Vaccine.Category type = comp.getType();
		int level = comp.getLevel();

		strcosttext.text = "$" +  Vaccine.findPrice(type, level);
		strprodtext.text = (level + 1) + " Days";

		// Editing an existing body stages its type and level, and its unlocked level buttons are
		// enabled so the player can change them.
		strlvl1.interactable = true;


		if(engine.player.hasVaccineUnlocked(type, 2)){
			strlvl2.interactable = true;
		}
		if(engine.player.hasVaccineUnlocked(type,3)){
			strlvl3.interactable = true;
		}
		if(engine.player.hasVaccineUnlocked(type,4)){
			strlvl4.interactable = true;
		}

		if(type == Vaccine.Category.Tornado){
			strdesctext.text = tornadoDesc;

			curType = Vaccine.Category.Tornado;
			strtypeSelect.rectTransform.anchoredPosition = new Vector2(tornadoPos, yPos);
		}else if(type == Vaccine.Category.Cascade){
			curType = Vaccine.Category.Cascade;
			strdesctext.text = cascadeDesc;
			strtypeSelect.rectTransform.anchoredPosition = new Vector2(cascadePos, yPos);
		}else if(type == Vaccine.Category.Spark){
			curType = Vaccine.Category.Spark;
			strdesctext.text = sparkDesc;
			strtypeSelect.rectTransform.anchoredPosition = new Vector2(sparkPos, yPos);
		}else if(type == Vaccine.Category.Polar){
			strdesctext.text = polarDesc;
			curType = Vaccine.Category.Polar;
			strtypeSelect.rectTransform.anchoredPosition = new Vector2(polarPos, yPos);
		}else if(type == Vaccine.Category.Influx){
			curType = Vaccine.Category.Influx;
			strdesctext.text = influxDesc;
			strtypeSelect.rectTransform.anchoredPosition = new Vector2(influxPos, yPos);
		}

		curLvl = level;

		switch(curLvl){
			case 1:
				strlvl1.image.sprite = strlvl1selected;
				break;
			case 2:
				strlvl2.image.sprite = strlvl2selected;
				break;
			case 3:
				strlvl3.image.sprite = strlvl3selected;
				break;
			case 4:
				strlvl4.image.sprite = strlvl4selected;
				break;
			default:
				break;
		}

		// Completes the prefill with the estimate text and enables Add, since both a type and a
		// level are now staged.
		CheckForStrAdd();
	}

	/// <summary>
	/// index is 1 for upper, 2 for middle and 3 for lower. Amplification is turned off if the
	/// removed body was the one selected, and the slot's amp and amp image are cleared.
	/// </summary>
	public void Remove(int index){
		switch(index){
			case 1:
				if(selectedUpper){
					amplificationbut.interactable = false;
				}
				upper = null;
				// Clears the slot's amp and icon through the position variant, because the slot's
				// body is now null.
				setAmp(0, 1);
				break;
			case 2:
				if(selectedMiddle){
					amplificationbut.interactable = false;
				}
				middle = null;
				setAmp(0, 2);
				break;
			case 3:
				if(selectedLower){
					amplificationbut.interactable = false;
				}
				lower = null;
				setAmp(0, 3);
				break;
			default:
				break;
		}

		checkVaccineReady();
		UpdateMainGUI();
	}

	/// <summary>
	/// Recomputes price, production time and cure range from scratch on every call. Price is the
	/// sum of each body's findPrice plus 5000 per amp level in each slot. Production time is the
	/// largest body level plus 1. The cure range sums each body's bounds. Empty slots add nothing,
	/// and their display and remove button are turned off.
	/// </summary>
	public void UpdateMainGUI(){
		int tempProdTime = 0;
		curPrice = 0;
		float tempMinRate = 0;
		float tempMaxRate = 0;

		if(CompIsNull(upper)){
			removeupper.interactable = false;
			upperdisplay.enabled = false;
		}else{
			if(upper.getLevel() + 1 > tempProdTime) tempProdTime = upper.getLevel() + 1;
			Vaccine.Category type = upper.getType();
			int level = upper.getLevel();
			curPrice += Vaccine.findPrice(type, level);
			// The body's bounds already hold its amplification, 0.5 per level at each end.
			tempMinRate += upper.getMinCure();
			tempMaxRate += upper.getMaxCure();
			removeupper.interactable = true;
			upperdisplay.sprite = upper.getSprite();
			upperdisplay.transform.localScale = new Vector3(upper.sizeMod * defDispSize, upper.sizeMod * defDispSize, 0);
			upperdisplay.enabled = true;
		}

		if(CompIsNull(middle)){
			removemiddle.interactable = false;
			middledisplay.enabled = false;
		}else{
			if(middle.getLevel() + 1 > tempProdTime) tempProdTime = middle.getLevel() + 1;
			Vaccine.Category type = middle.getType();
			int level = middle.getLevel();
			curPrice += Vaccine.findPrice(type, level);
			tempMinRate += middle.getMinCure();
			tempMaxRate += middle.getMaxCure();
			removemiddle.interactable = true;
			middledisplay.sprite = middle.getSprite();
			middledisplay.transform.localScale = new Vector3(middle.sizeMod * defDispSize, middle.sizeMod * defDispSize, 0);
			middledisplay.enabled = true;
		}

		if(CompIsNull(lower)){
			removelower.interactable = false;
			lowerdisplay.enabled = false;
		}else{
			if(lower.getLevel() + 1 > tempProdTime) tempProdTime = lower.getLevel() + 1;
			Vaccine.Category type = lower.getType();
			int level = lower.getLevel();
			curPrice += Vaccine.findPrice(type, level);
			tempMinRate += lower.getMinCure();
			tempMaxRate += lower.getMaxCure();
			removelower.interactable = true;
			lowerdisplay.sprite = lower.getSprite();
			lowerdisplay.transform.localScale = new Vector3(lower.sizeMod * defDispSize, lower.sizeMod * defDispSize, 0);
			lowerdisplay.enabled = true;
		}

		// Amp costs are added per slot whether or not the slot holds a body; Remove resets the amp
		// to 0 when it empties a slot. For example, amps of 1, 0 and 2 add 15000.
		curPrice += (5000 * upperamp);
		curPrice += (5000 * middleamp);
		curPrice += (5000 * loweramp);

		if(tempMinRate != 0){
			strengthtext.text = tempMinRate + "-" + tempMaxRate + "%";
		}else{
			strengthtext.text = string.Empty;
		}

		// The "research" upgrade shortens production by one day but never below one: a top level
		// of 3 gives 4 days, which becomes 3.
		if(UpgradeTracker.hasUnlocked("research") && tempProdTime > 1){
			tempProdTime--;
		}

		// Zero totals mean every slot is empty, so the time, cost and strength texts are blanked
		// instead of showing 0.
		if(tempProdTime != 0){
			prodtimetext.text = tempProdTime + " Days";
		}else{
			prodtimetext.text = string.Empty;
		}

		if(curPrice != 0){
			costtext.text = "$" + curPrice;
		}else{
			costtext.text = string.Empty;
		}
	}

	/// <summary>
	/// A slot counts as empty when getType throws for any reason, including a null reference. Any
	/// other exception from getType is treated the same way.
	/// </summary>
	private bool CompIsNull(VacComponent comp){
		try{
			comp.getType();
			return false;
		}catch(System.Exception){
			return true;
		}
	}

	/// <summary>
	/// Maps amp levels 0–4 to 0–20000 at 5000 per level; any other value gives 0.
	/// </summary>
	private int findAmpPrice(int lvl){
		switch(lvl){
			case 0:
				return 0;
			case 1:
				return 5000;
			case 2:
				return 10000;
			case 3:
				return 15000;
			case 4:
				return 20000;
			default:
				return 0;
		}
	}
	
	/// <summary>
	/// Each tutorial coroutine waits tutWaitLength, which pushes the hint to a later frame. It then
	/// asks the engine to show the text, arrow and panel positions and to point at the given
	/// button. The hints run in order from createTut1 to createTut6, each started by the step it
	/// follows.
	/// </summary>
	IEnumerator createTut1(){
		yield return new WaitForSeconds(tutWaitLength);
		engine.clearTutCreate("Here's where we create Vaccines. A Vaccine is made of 3 bodies, " +
			"which can all be unique. To start, select a Strength.", secPos1.position, arrowPos1.position, 
			arrowAngle1, textPos1.position, strengthbut);
	}

	IEnumerator createTut2(){
		yield return new WaitForSeconds(tutWaitLength);
		engine.clearTutCreate("Here we decide what type of Vaccine body to create. Each type has its own benefits. " +
			"Let's start with the Tornado type.", secPos1.position,
			arrowPos2.position, arrowAngle1, textPos2.position, tornado);
	}

	IEnumerator createTut3(){
		yield return new WaitForSeconds(tutWaitLength);
		engine.clearTutCreate("Now, let's choose level 1 for the strength.", secPos1.position,
			arrowPos3.position, arrowAngle1, textPos2.position, strlvl1);
	}

	IEnumerator createTut4(){
		yield return new WaitForSeconds(tutWaitLength);
		// This step shows only an arrow, flipped by arrowAngle2, pointing at the add button, with
		// no text.
		engine.clearTutCreate(arrowPos4.position, arrowAngle2, stradd);
	}

	IEnumerator createTut5(){
		yield return new WaitForSeconds(tutWaitLength);
		engine.clearTutCreate("Alright! Now you just need to do that 2 more times to make the other 2 bodies, " +
			"and your Vaccine will be finished! Select the other two bodies and repeat the same process.", 
			secPos1.position, arrowPos5.position, arrowAngle1, textPos2.position, middleSelectBut);
	}

	IEnumerator createTut6(){
		yield return new WaitForSeconds(tutWaitLength);
		// The last hint gives only the panel and text positions, with no arrow or target button.
		engine.clearTutCreate("Great! Now your Vaccine is ready! If you want, press Create Serum to create it!", secPos2.position, textPos2.position);
	}
}
