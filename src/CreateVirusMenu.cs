/*
 * Runs a Unity screen where the player builds a virus: first a strength type and level, then an
 * optional symptom type and level, and finally pays to store it. Start pauses the engine and hides
 * its funds, morality and speed controls, and Back restores them. The main, strength and symptom
 * panels are swapped with SetActive. Selections live in curStr, curStrLvl, curSymp and curSympLvl
 * until CreateStrength builds a Virus and AddSymptom attaches a symptom. When the tutorial is
 * unseen, flags chain createTut1 to createTut9, each fired once by the step that matches it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

public class CreateVirusMenu : MonoBehaviour {
	
	[SerializeField]
	private GameObject mainGUI,strGUI,sympGUI;
	
	[SerializeField]
	private Button strengthbut,sympbut,createbut;
	
	[SerializeField]
	private UnityEngine.UI.Image virDisplay;
	
	[SerializeField]
	private Button addsymptom,circulatory,digestive,musculatory,nervous,respiratory;
	
	/// <summary>
	/// The two closed x values differ by only 0.1, so the doors meet in the middle. The open values
	/// push them apart to either side.
	/// </summary>
	private Vector3 leftClosedpos = new Vector3 (301.0f, 29.96184f, 0.0f);
	private Vector3 rightClosedpos = new Vector3 (301.1f, 29.96184f, 0.0f);
	
	/// <summary>
	/// Update eases the doors toward these targets with Lerp. Each frame covers Time.deltaTime *
	/// moveSpeed of the remaining gap, about 4/60 ≈ 0.067 at 60 fps, so the doors slow down near
	/// the end and only approach the target.
	/// </summary>
	private Vector3 leftOpenpos = new Vector3 (76.1f, 29.96184f, 0.0f);
	private Vector3 rightOpenpos = new Vector3 (605.5f, 29.96184f, 0.0f);
		
	[SerializeField]
	private Button symplvl1but,symplvl2but,symplvl3but;
	
	[SerializeField]
	private Sprite lvl1s,lvl2s,lvl3s,lvl4s,lvl1u,lvl2u,lvl3u,lvl4u;
	
	[SerializeField]
	private Button toAirbut,toWaterbut,toHeatbut,toColdbut,toAntibut;
	
	[SerializeField]
	private Button strlvl1but,strlvl2but,strlvl3but,strlvl4but,createstrbut;
		
	[SerializeField]
	private Sprite toairs,towaters,toheats,tocolds,toantis,
		toairu,towateru,toheatu,tocoldu,toantiu;
	
	[SerializeField]
	private Text strCostText,strDeathEstText,sympCostText,sympInfectText,virCostText,
		fundsText,virTimeText,sympTimeText,ProdTimeText,InfectEstText,DeathEstText;
	
	[SerializeField]
	private UnityEngine.UI.Image leftDoor,rightDoor;
	
	private bool doorOpen = false;
	
	/// <summary>
	/// Delay in seconds between OpenDoor and the start of the slide. OpenDoor copies it into
	/// doorTimer each time.
	/// </summary>
	private float doorWaitTime = 0.30f;
	private float doorTimer = 0.30f;
	private float moveSpeed = 4.0f;
	
	[SerializeField]
	private Text strdescText;
	
	private string heatDesc = "This unique virus can withstand high temperatures.";
	private string coldDesc = "This magnificnet virus can survive in polar conditions.";
	private string airDesc = "This particular virus can be transmitted through the air.";
	private string waterDesc = "Water is this virus's specialty. ";
	private string antibDesc = "This powerful virus can withstand the strongest antibiotics.";
		
	private GameEngine engine;
	
	private Virus virus;
	
	private Virus.StrengthType curStr;
	private Virus.SymptomType curSymp;
	
	/// <summary>
	/// A level of 0 means no level is chosen. Strength levels run 1 to 4 and symptom levels 1 to 3.
	/// </summary>
	private int curStrLvl, curSympLvl;
	private int curStrPrice,curSympPrice;
	
	/// <summary>
	/// Tells SymptomsBack whether to keep the symptom choice. CreateStrength clears it because a
	/// new Virus carries no symptom.
	/// </summary>
	private bool addedSymp;
	
	private int savedUpperAmp,savedMiddleAmp,savedLowerAmp;
	private VacComponent savedUpperBody,savedMiddleBody,savedLowerBody;
	
	/// <summary>
	/// Each tutorial coroutine waits this long before it asks the engine to show its prompt.
	/// </summary>
	private float tutWaitLength = 0.01f;
	
	//tut stuff
	
	private bool tutStrengthOpen = false;
	/// <summary>
	/// These flags are set true only in Start when the tutorial is unseen. Each is cleared when its
	/// step fires, so every step runs at most once per scene load.
	/// </summary>
	private bool tutStrengthType = false;
	private bool tutStrengthLevel = false;
	private bool tutStrengthBack = false;
	
	private bool tutSymptomOpen = false;
	private bool tutSymptomType = false;
	private bool tutSymptomLevel = false;
	private bool tutSymptomBack = false;
	
	//fx stuff
	
	[SerializeField]
	private AudioClip beep1FX;
	[SerializeField]
	private AudioClip beep2FX;
	[SerializeField]
	private AudioClip createFX;
	[SerializeField]
	private AudioClip slideFX;
	
	//tut positions
	
	[SerializeField]
	private Transform secPos1, textPos1, textPos2;
	[SerializeField]
	private Transform arrowPos1;
	private float arrowAngle1;
	[SerializeField]
	private Transform arrowPos2, arrowPos3, arrowPos4;
	/// <summary>
	/// createTut4 and createTut8 use this angle. arrowAngle1 is never assigned, so it stays 0.
	/// </summary>
	private float arrowAngle4 = 180f;
	[SerializeField]
	private Transform arrowPos5, arrowPos6, arrowPos7,arrowPos8;
	
	// Use this for initialization
	void Start () {
		
		engine = (GameEngine)GameObject.Find("GameEngine").GetComponent("GameEngine");
		
		// These four calls are reversed one for one in Back.
		engine.disableFunds();
		engine.disableMorality();
		engine.disableSpeedOptions();
		engine.pauseTime();
		
		// Tutorial.instance.sawVirTut is called in AddSymptom, so later visits skip this block.
		if(!Tutorial.instance.getVirTut()){
			StartCoroutine("createTut1");
			tutStrengthOpen = true;
			tutStrengthType = true;
			tutStrengthLevel = true;
			tutStrengthBack = true;
			
			tutSymptomOpen = true;
			tutSymptomType = true;
			tutSymptomLevel = true;
			tutSymptomBack = true;
		}
		
		SoundManager.instance.createVirus();
		
		curStr = Virus.StrengthType.None;
		curSymp = Virus.SymptomType.None;
		curStrLvl = 0;
		curSympLvl = 0;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Funds are refreshed every frame, so spending elsewhere shows up at once.
		fundsText.text = "$" + engine.player.getMoney();
		
		if(doorOpen){
			// The slide starts only after doorTimer counts down from doorWaitTime, 0.30 s.
			if(doorTimer > 0){
				doorTimer-= Time.deltaTime;
			}else{
				leftDoor.rectTransform.anchoredPosition = Vector3.Lerp(leftDoor.rectTransform.anchoredPosition, leftOpenpos, Time.deltaTime * moveSpeed);
				rightDoor.rectTransform.anchoredPosition = Vector3.Lerp(rightDoor.rectTransform.anchoredPosition, rightOpenpos, Time.deltaTime * moveSpeed);
			}
		}
		
		
		// Runs every frame. It can re-enable the create button while a virus exists; storage room
		// is checked again inside CreateVirus when the button is pressed.
		CheckReadyToCreate();
	}
	
	public void PressButton(){
		SoundManager.instance.PressButton();
	}
	
	public void Back(){
		// Loads the "Lab" scene, restores the controls Start disabled, then picks music from the
		// player's moral level.
		Application.LoadLevel("Lab");
		engine.enableFunds();
		engine.enableMorality();
		engine.enableSpeedOptions();
		engine.resumeTime();
		
		SoundManager.instance.inGame(engine.player.getMoralLevel());
	}
	
	/// <summary>
	/// Called when returning from either sub-panel. With a virus it shows the combined price,
	/// production time and estimates, opens the doors if they are shut, and enables create only if
	/// the price is affordable and storage has room. Without a virus it hides the display and
	/// disables the symptom and create buttons.
	/// </summary>
	public void UpdateMainGUI(){
		
		if(!VirIsNull(virus)){
			
			sympbut.interactable = true;
			virCostText.text = "$" + (curStrPrice + curSympPrice);
			ProdTimeText.text = virus.getTimeLeft() + " DAYS";
			// The death range reads "min-max%". The minimum depends on type and level, the maximum
			// on level alone.
			DeathEstText.text = Virus.getGeneralMinPercent(virus.getStrengthType(),virus.getStrengthlvl()) +"-"+ Virus.getGeneralMaxPercent(virus.getStrengthlvl()) + "%";
			InfectEstText.text = Virus.findSymptomPercent(virus.getSymptomType(),virus.getSymptomlvl()) + "%";
			virDisplay.sprite = virus.getSprite();
			virDisplay.enabled = true;
			
			if(!doorOpen){
				OpenDoor();
			}
			
			if(engine.player.canAfford(curStrPrice + curSympPrice)){
				
				if(engine.player.storage.hasRoom()){
					createbut.interactable = true;
				}else{
					createbut.interactable = false;
				}
				
			}else{
				createbut.interactable = false;
			}
			
		}else{
		
			virDisplay.enabled = false;
			
			sympbut.interactable = false;
			createbut.interactable = false;
			
		}
	
	}
	
	/// <summary>
	/// Does nothing without a virus, so the disabled state set by UpdateMainGUI holds.
	/// </summary>
	public void CheckReadyToCreate(){
		if(!VirIsNull(virus)){
			if(engine.player.canAfford(curStrPrice + curSympPrice)){
				createbut.interactable = true;
			}else{
				createbut.interactable = false;
			}
		}
	}
	
	/// <summary>
	/// Payment, storing, the madeVirus record and the scene change all happen in this order. The
	/// analytics calls that follow still read the local virus fields.
	/// </summary>
	public void CreateVirus(){
		if(engine.player.storage.hasRoom()){
			SoundManager.instance.playFX(createFX);
			engine.player.payMoney(curStrPrice + curSympPrice);
			engine.player.storage.addVirVac(virus);
			engine.player.madeVirus();
			engine.LoadLiquidGame();
		
			// The design event is named after the strength type and carries the level as its
			// value.
			GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Create:Virus:" + virus.getStrengthType(),(float)virus.getStrengthlvl());
		
			GameAnalyticsSDK.GameAnalytics.NewResourceEvent(GameAnalyticsSDK.GAResourceFlowType.Source,
		                          "Money",
		                          1,
		                          "Virus",
		                          virus.getStrengthType()+", lvl "+virus.getStrengthlvl());

		}else{
			SoundManager.instance.error();
			engine.setSecNotification("Oops! Looks like your storage is full! Sell or throw away one of your creations to make room!");
		}
	}
	
	public void Strength(){

		// Heat, Cold and Antibiotics are gated on level 1 being unlocked. Air and Water are not
		// touched here.
		if(engine.player.hasVirusUnlocked(Virus.StrengthType.Heat,1)){
			toHeatbut.interactable = true;
		}else{
			toHeatbut.interactable = false;
		}
		
		if(engine.player.hasVirusUnlocked(Virus.StrengthType.Cold,1)){
			toColdbut.interactable = true;
		}else{
			toColdbut.interactable = false;
		}
		
		if(engine.player.hasVirusUnlocked(Virus.StrengthType.Antibiotics,1)){
			toAntibut.interactable = true;
		}else{
			toAntibut.interactable = false;
		}
		
		// Level buttons are only enabled here, never disabled. StrengthBack disables all four on
		// exit, so each visit starts from false.
		if(curStr != Virus.StrengthType.None){
			
			if(engine.player.hasVirusUnlocked(curStr,1)){
				strlvl1but.interactable = true;
			}
			
			if(engine.player.hasVirusUnlocked(curStr,2)){
				strlvl2but.interactable = true;
			}
			
			if(engine.player.hasVirusUnlocked(curStr,3)){
				strlvl3but.interactable = true;
			}
			
			if(engine.player.hasVirusUnlocked(curStr,4)){
				strlvl4but.interactable = true;
			}
		}
		
		strGUI.SetActive(true);
		mainGUI.SetActive(false);
		
		if(tutStrengthOpen){
			StartCoroutine("createTut2");
			tutStrengthOpen = false;
		}
		
	}
	
	/// <summary>
	/// With no virus built, the choice is reset. Index 0 matches no case in SetStrengthType, so
	/// that call only restores the current type's unselected sprite and re-evaluates level buttons.
	/// SetStrengthLvl(0) zeroes the level.
	/// </summary>
	public void StrengthBack(){
		if(VirIsNull(virus)){
			SetStrengthType(0);
			SetStrengthLvl(0);
			curStrPrice = 0;
			strCostText.text = string.Empty;
			virTimeText.text = string.Empty;
		}
		strlvl1but.interactable = false;
		strlvl2but.interactable = false;
		strlvl3but.interactable = false;
		strlvl4but.interactable = false;
		
		mainGUI.SetActive(true);
		strGUI.SetActive(false);
		
		UpdateMainGUI();
	}
	
	/// <summary>
	/// A type and a level are both needed before create is enabled. Production time is level + 1
	/// days, so level 2 shows "3 DAYS".
	/// </summary>
	public void CheckStrengthCreate(){
		
		if(curStr == Virus.StrengthType.None || curStrLvl == 0){
			createstrbut.interactable = false;
			virTimeText.text = string.Empty;
			strCostText.text = string.Empty;
			strDeathEstText.text = string.Empty;
		}else{
			strDeathEstText.text = Virus.getGeneralMinPercent(curStr,curStrLvl) +"-"+ Virus.getGeneralMaxPercent(curStrLvl) + "%";
			virTimeText.text = (curStrLvl + 1) + " DAYS";
			strCostText.text = "$" + Virus.findPrice(curStr,curStrLvl);
			createstrbut.interactable = true;
			
		}
	}
	
	/// <summary>
	/// CloseDoor snaps the doors shut first, so the UpdateMainGUI reached through StrengthBack
	/// plays the opening slide again. The new Virus replaces any earlier one along with its
	/// symptom, which is why the symptom choice, price and addedSymp are reset.
	/// </summary>
	public void CreateStrength(){
		
		CloseDoor();
		
		virus = new Virus(curStr,curStrLvl,VirSprites.getSprite(curStr,curStrLvl));
		
		addedSymp = false;
		
		curSympPrice = 0;
		
		SetSymptomType(0);
		SetSymptomLvl(0);
		
		curStrPrice = Virus.findPrice(curStr,curStrLvl);
		StrengthBack();
		
		// Step 5 fires only after the type and level steps have run.
		if(tutStrengthBack && !tutStrengthType && !tutStrengthLevel){
			StartCoroutine("createTut5");
			tutStrengthBack = false;
		}
	}
	
	public void SetStrengthType(int index){
		
		SoundManager.instance.playFX(beep1FX);
		
		// The previous type's button goes back to its unselected sprite before the new one is
		// highlighted.
		if(curStr != Virus.StrengthType.None){
			switch(curStr){
				case Virus.StrengthType.Air: toAirbut.image.sprite = toairu; break;
				case Virus.StrengthType.Water: toWaterbut.image.sprite = towateru; break;
				case Virus.StrengthType.Heat: toHeatbut.image.sprite = toheatu; break;
				case Virus.StrengthType.Cold: toColdbut.image.sprite = tocoldu; break;
				case Virus.StrengthType.Antibiotics: toAntibut.image.sprite = toantiu; break;
			}
		}

		// Buttons pass 1–5 for Air, Water, Heat, Cold and Antibiotics. Any other index leaves
		// curStr unchanged.
		switch(index){
			case 1:{
				curStr = Virus.StrengthType.Air;
				toAirbut.image.sprite = toairs;
				strdescText.text = airDesc;
				break;
			}
			case 2:{
				curStr = Virus.StrengthType.Water;
				toWaterbut.image.sprite = towaters;
				strdescText.text = waterDesc;
				break;
			}
			case 3:{
				curStr = Virus.StrengthType.Heat;
				toHeatbut.image.sprite = toheats;
				strdescText.text = heatDesc;
				break;
			}
			case 4:{
				curStr = Virus.StrengthType.Cold;
				toColdbut.image.sprite = tocolds;
				strdescText.text = coldDesc;
				break;
			}
			case 5:{
				curStr = Virus.StrengthType.Antibiotics;
				toAntibut.image.sprite = toantis;
				strdescText.text = antibDesc;
				break;
			}
		}
		
		if(engine.player.hasVirusUnlocked(curStr,1)){
			strlvl1but.interactable = true;
		}else{
			strlvl1but.interactable = false;
		}
		
		if(engine.player.hasVirusUnlocked(curStr,2)){
			strlvl2but.interactable = true;
		}else{
			strlvl2but.interactable = false;
		}
		
		if(engine.player.hasVirusUnlocked(curStr,3)){
			strlvl3but.interactable = true;
		}else{
			strlvl3but.interactable = false;
		}
		
		if(engine.player.hasVirusUnlocked(curStr,4)){
			strlvl4but.interactable = true;
		}else{
			strlvl4but.interactable = false;
		}
		
		// A level that is not unlocked for the new type is dropped. For example, level 3 Air
		// followed by Cold with only level 1 unlocked resets the level to 0 and disables create.
		if(curStrLvl != 0 && !engine.player.hasVirusUnlocked(curStr,curStrLvl)){
			SetStrengthLvl(0);
		}
		
		CheckStrengthCreate();
		
		if(tutStrengthType){
			StartCoroutine("createTut3");
			tutStrengthType = false;
		}
	}
	
	/// <summary>
	/// lvl 0 clears the selection. A value outside 1–4 is stored but highlights no button.
	/// </summary>
	public void SetStrengthLvl(int lvl){
		
		SoundManager.instance.playFX(beep2FX);
		
		if(curStrLvl != 0){
			switch(curStrLvl){
				case 1: strlvl1but.image.sprite = lvl1u; break;
				case 2: strlvl2but.image.sprite = lvl2u; break;
				case 3: strlvl3but.image.sprite = lvl3u; break;
				case 4: strlvl4but.image.sprite = lvl4u; break;
			}
		}
		
		curStrLvl = lvl;
		
		switch(lvl){
			case 1: strlvl1but.image.sprite = lvl1s; break;
			case 2: strlvl2but.image.sprite = lvl2s; break;
			case 3: strlvl3but.image.sprite = lvl3s; break;
			case 4: strlvl4but.image.sprite = lvl4s; break;
		}
		
		CheckStrengthCreate();
		
		if(tutStrengthLevel){
			StartCoroutine("createTut4");
			tutStrengthLevel = false;
		}
		
	}
	
	/// <summary>
	/// Symptom buttons get no unlock checks here, unlike the strength panel.
	/// </summary>
	public void Symptoms(){
		sympGUI.SetActive(true);
		mainGUI.SetActive(false);
		
		if(tutSymptomOpen){
			StartCoroutine("createTut6");
			tutSymptomOpen = false;
		}
	}
	
	/// <summary>
	/// SetSymptomType(0) matches no case, so curSymp is kept. SetSymptomLvl(0) zeroes the level,
	/// which makes CheckSymptomAdd disable the add button.
	/// </summary>
	public void SymptomsBack(){
		if(!addedSymp){
			SetSymptomType(0);
			SetSymptomLvl(0);
			curSympPrice = 0;
			sympCostText.text = string.Empty;
		}
		mainGUI.SetActive(true);
		sympGUI.SetActive(false);
		
		UpdateMainGUI();
	}
	
	/// <summary>
	/// Reachable only after UpdateMainGUI has enabled the symptom button, which needs a virus.
	/// curSympPrice is overwritten, not added to, so the total counts only the latest symptom.
	/// </summary>
	public void AddSymptom(){
		addedSymp = true;
		CloseDoor();
		virus.addSymptom(curSymp,curSympLvl);
		curSympPrice = Virus.findPrice(curSymp,curSympLvl);
		
		if(tutSymptomBack){
			StartCoroutine("createTut9");
			tutSymptomBack = false;
			
			Tutorial.instance.sawVirTut();
		}
		
		SymptomsBack();
	}
	
	/// <summary>
	/// The public wrappers add tutorial triggers. The private setters are also used by the resets,
	/// which must not advance the tutorial.
	/// </summary>
	public void SetSymptomTypeButton(int index){
		SetSymptomType(index);
		
		if(tutSymptomType){
			StartCoroutine("createTut7");
			tutSymptomType = false;
		}
	}
	
	/// <summary>
	/// Buttons pass 1–5 for Circulatory, Digestive, Musculatory, Nervous and Respiratory.
	/// </summary>
	private void SetSymptomType(int index){
		
		SoundManager.instance.playFX(beep1FX);
		
		switch(index){
			case 1:{
				curSymp = Virus.SymptomType.Circulatory;
				break;
			}
			case 2:{
				curSymp = Virus.SymptomType.Digestive;
				break;
			}
			case 3:{
				curSymp = Virus.SymptomType.Musculatory;
				break;
			}
			case 4:{
				curSymp = Virus.SymptomType.Nervous;
				break;
			}
			case 5:{
				curSymp = Virus.SymptomType.Respiratory;
				break;
			}
		}
		
		CheckSymptomAdd();
	}
	
	public void SetSymptomLvlButton(int lvl){
		
		SetSymptomLvl(lvl);
		
		if(tutSymptomLevel){
			StartCoroutine("createTut8");
			tutSymptomLevel = false;
		}
	}
	
	/// <summary>
	/// Symptoms have three levels, so a value of 4 highlights nothing.
	/// </summary>
	private void SetSymptomLvl(int lvl){
		
		SoundManager.instance.playFX(beep2FX);
		
		if(curSympLvl != 0){
			switch(curSympLvl){
				case 1: symplvl1but.image.sprite = lvl1u; break;
				case 2: symplvl2but.image.sprite = lvl2u; break;
				case 3: symplvl3but.image.sprite = lvl3u; break;
			}
		}
	
		curSympLvl = lvl;
		switch(lvl){
			case 1: symplvl1but.image.sprite = lvl1s; break;
			case 2: symplvl2but.image.sprite = lvl2s; break;
			case 3: symplvl3but.image.sprite = lvl3s; break;
		}
		
		CheckSymptomAdd();
	}
	
	/// <summary>
	/// Returns early on an incomplete choice with the add button disabled but without clearing the
	/// texts. Values from an earlier valid choice stay shown.
	/// </summary>
	public void CheckSymptomAdd(){
		
		if(curSymp == Virus.SymptomType.None || curSympLvl == 0){
			addsymptom.interactable = false;
			return;
		}
		
		sympInfectText.text = Virus.findSymptomPercent(curSymp,curSympLvl) +"%";
		// Symptom time is the level in days, while strength time is level + 1.
		sympTimeText.text = curSympLvl + " DAYS";
		sympCostText.text = "$" + Virus.findPrice(curSymp,curSympLvl);
		addsymptom.interactable = true;
	}
	
	/// <summary>
	/// Calling this again restarts the delay, and the sound plays each time.
	/// </summary>
	public void OpenDoor(){
		SoundManager.instance.playFX(slideFX);
		doorTimer = doorWaitTime;
		doorOpen = true;
	}
	
	/// <summary>
	/// Closing snaps the doors shut at once with no animation, and Update stops moving them.
	/// </summary>
	public void CloseDoor(){
		leftDoor.rectTransform.anchoredPosition = leftClosedpos;
		rightDoor.rectTransform.anchoredPosition = rightClosedpos;
		doorOpen = false;
	}
	
	/// <summary>
	/// The tutorial coroutines are started by string name, so renaming one breaks its
	/// StartCoroutine call without any compile error. createTut4, createTut7 and createTut8 pass
	/// only an arrow and a button.
	/// </summary>
	private IEnumerator createTut1(){
		yield return new WaitForSeconds(tutWaitLength);
		engine.clearTutCreate("This is our Virus Lab. To get started, choose a Strength!",
			secPos1.position,arrowPos1.position,arrowAngle1,textPos1.position,strengthbut);
	}
	
	private IEnumerator createTut2(){
		yield return new WaitForSeconds(tutWaitLength);
		engine.clearTutCreate("Alright, lets start with 'To Air'. Each type has its own unique benefits.",
			secPos1.position,arrowPos2.position,arrowAngle1,textPos1.position,toAirbut);
	}
	
	private IEnumerator createTut3(){
		yield return new WaitForSeconds(tutWaitLength);
		engine.clearTutCreate("Almost there! Now you just need to select Level 1.",
			secPos1.position,arrowPos3.position,arrowAngle1,textPos1.position,strlvl1but);
	}
	
	private IEnumerator createTut4(){
		yield return new WaitForSeconds(tutWaitLength);
		engine.clearTutCreate(arrowPos4.position,arrowAngle4,createstrbut);
	}
	
	private IEnumerator createTut5(){
		yield return new WaitForSeconds(tutWaitLength);
		engine.clearTutCreate("Great! Now let's add a symptom!",
			secPos1.position,arrowPos5.position,arrowAngle1,textPos1.position,sympbut);
	}
	
	private IEnumerator createTut6(){
		yield return new WaitForSeconds(tutWaitLength);
		engine.clearTutCreate("Let's start with a Digestive type Symptom.",
			secPos1.position,arrowPos6.position,arrowAngle1,textPos2.position,digestive);
	}
	
	private IEnumerator createTut7(){
		yield return new WaitForSeconds(tutWaitLength);
		engine.clearTutCreate(arrowPos7.position,arrowAngle1,symplvl1but);
	}
	
	private IEnumerator createTut8(){
		yield return new WaitForSeconds(tutWaitLength);
		engine.clearTutCreate(arrowPos8.position,arrowAngle4,addsymptom);
	}
	
	private IEnumerator createTut9(){
		yield return new WaitForSeconds(tutWaitLength);
		engine.clearTutCreate("Now your Virus is ready! If you want to, go ahead and press \"Create Virus\"!",
			secPos1.position,textPos1.position);
	}
	
	/// <summary>
	/// Detects a null virus by calling getName and catching any exception. A non-null virus whose
	/// getName throws would also count as null.
	/// </summary>
	private bool VirIsNull(Virus vir){
		try{
			vir.getName();
			return false;
		}catch (Exception) {
            return true;
        }
	}
	
}
