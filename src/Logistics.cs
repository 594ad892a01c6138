/*
 * Drives the logistics screen, where the player views statistics, scrolls accepted contracts,
 * reviews pending contracts and accepts or declines them, and trades chem points for money. Start
 * finds the GameEngine, registers this component for ticks, and may start a chain of tutorial
 * steps. On each tick the panel marked open by the inStats, inContracts and inContCard flags is
 * refreshed, along with the pending-contract counters. Button handlers open and close panels and
 * turn the engine's funds, morality and speed widgets on or off. The contract list shows a
 * three-row window that ends at maxcontractIndex, and leaving the screen clears the engine's
 * tickable before another scene loads.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// The engine calls tick on this component once Start has passed it to giveTickable.
/// </summary>
public class Logistics : Tickable {

	private bool watchingStats;

	//buttons
	[SerializeField] private Button stats;
	[SerializeField] private GameObject statsTexts;
	/// <summary>
	/// Stats sets this and ExitStats clears it; while it is true, tick rewrites every statistics
	/// text and skips the contract list.
	/// </summary>
	private bool inStats;

	/// <summary>
	/// updateContracts sets this and ContractsBack clears it; tick redraws the list while it is
	/// true and inStats is false.
	/// </summary>
	private bool inContracts;
	private bool inContCard;	//shows single contract card
	private bool inSelectContract;
	/// <summary>
	/// selectContract chooses this contract for the card, and updateContractCard reads it on every
	/// tick while the card is open.
	/// </summary>
	private Contract curContract;
	[SerializeField] private Button contractsBut;

	[SerializeField] private Button sales;
	[SerializeField] private Button back;
	[SerializeField] private Image statsDisp;
	[SerializeField] private Button okay;

	//text
	[SerializeField] private Text totPop;
	[SerializeField] private Text infPop;
	[SerializeField] private Text curePop;
	[SerializeField] private Text timeElapsed;
	[SerializeField] private Text totSequences;
	[SerializeField] private Text deadPop;

	[SerializeField] private Text successfulContracts;
	[SerializeField] private Text totContracts;
	[SerializeField] private Text totEarnings;
	[SerializeField] private Text totExpenses;
	
	[SerializeField] private Image contractsBG;	//background image
	[SerializeField] private Button potContractsButton;
	[SerializeField] private GameObject contractsGUI;

	//contract slots
	[SerializeField] private Button topSlot;
	[SerializeField] private Button midSlot;
	[SerializeField] private Button lowSlot;
	[SerializeField] private Button upArrow;
	[SerializeField] private Button downArrow;
	[SerializeField] private Text topText;
	[SerializeField] private Text midText;
	[SerializeField] private Text lowText;
	[SerializeField] private Image topImage;
	[SerializeField] private Image midImage;
	[SerializeField] private Image lowImage;
	/// <summary>
	/// The three visible rows show the contracts at maxcontractIndex-2, maxcontractIndex-1 and
	/// maxcontractIndex, so the value never goes below 2.
	/// </summary>
	private int maxcontractIndex = 2;	//via arrwo buttons, basically determines which contract is picked

	//contract card
	[SerializeField] private GameObject contractCard;
	[SerializeField] private Text contTypeText;
	[SerializeField] private Image contClientImage;
	[SerializeField] private Text contPayText;
	[SerializeField] private Text contTimeText;
	[SerializeField] private Text contQuote;
	[SerializeField] private GameObject contSelectGUI;	//background texture gui
	private Color goodQuoteColor = new Color(0f, 255f, 255f, 255f);	//its a cyan

	//potential contract
	[SerializeField] private GameObject potcontractGUI;
	[SerializeField] private Image potclientImage;
	[SerializeField] private Text potconttypeText;
	[SerializeField] private Text potcontpayText;
	[SerializeField] private Text potconttimeText;
	[SerializeField] private Text potcontQuote;
	[SerializeField] private Text potContOutterText;
	[SerializeField] private Text potContInnerText;

	//general
	[SerializeField] private Sprite vacContract;
	[SerializeField] private Sprite virContract;

	private GameEngine engine;

	//Tutorials
	private bool tutContractOpen;
	private bool tutViewContract;
	private bool tutAcceptContract;
	private bool tutSpeedOptions;

	//Exchange
	[SerializeField] private GameObject exchangeGUI;
	[SerializeField] private Button exchangeUp;
	[SerializeField] private Button exchangeDown;
	[SerializeField] private Button exchangeConfirm;
	[SerializeField] private Text exchangeChemPoints;
	[SerializeField] private Text exchangeMoney;
	[SerializeField] private Text exchangeAmtDisp;
	/// <summary>
	/// Number of chem points chosen so far; it changes only in steps of exchangeIncrement, and
	/// exchangeOpen resets it to 0.
	/// </summary>
	private int curExchangeAmount;
	private int exchangeIncrement = 5;
	/// <summary>
	/// Money paid for each chem point; for example, 10 points pay 10 * 250 = $2500.
	/// </summary>
	private int exchangeRate = 250;
	[SerializeField] private AudioClip exchangeFX;

	[SerializeField] private Transform secPos1;
	[SerializeField] private Transform textPos1;
	[SerializeField] private Transform arrowPos1;
	private float arrowAngle1;
	[SerializeField] private Transform arrowPos2;
	private float arrowAngle2 = 90;
	[SerializeField] private Transform secPos3;
	[SerializeField] private Transform textPos3;
	[SerializeField] private Transform arrowPos3;
	private float arrowAngle3 = -90;

	/// <summary>
	/// Each tutorial coroutine waits this many seconds before asking the engine to draw its step.
	/// </summary>
	private float tutWaitLength = 0.01f;



	// Use this for initialization
	void Start () {
		// GetComponent called with a type name string returns a plain Component, so the result is
		// cast to GameEngine.
		engine = (GameEngine)GameObject.Find("GameEngine").GetComponent("GameEngine");

		engine.enableFunds();
		engine.enableMorality();
		engine.enableSpeedOptions();


		if(engine.player.hasUnlocked("sales")){
			sales.interactable = true;
		}

		// Registers for tick calls; Back and Sales call clearTickable before they load another
		// scene.
		engine.giveTickable(this);

		potContOutterText.text = "" + engine.player.contractTracker.getPotContractsCount();
		potContInnerText.text = "" + engine.player.contractTracker.getPotContractsCount();

		exchangeAmtDisp.text = "" + engine.player.getChemPoints();

		// The tutorial runs in this order: createTut1 now, createTut2 when Contracts opens,
		// createTut3 for the first pending contract, and createTut4 for the first accept, which
		// sets tutSpeedOptions. createTut5 and sawContTut follow when the contract menu is next
		// closed.
		if(!Tutorial.instance.getContTut()){
			StartCoroutine("createTut1");
			tutContractOpen = true;
			tutViewContract = true;
			tutAcceptContract = true;
			Tutorial.instance.sawIntroTut();
		}
	}
	
	/// <summary>
	/// Called by the engine on each tick; it redraws only the open panel, so the stats and the
	/// contract list are never both refreshed in one tick.
	/// </summary>
	public override void tick () {
		if(inStats){
			totPop.text = "" +engine.population.getTotalPopulation();
			infPop.text = "" +engine.population.getInfectedPopulation();
			curePop.text = "" +engine.population.getCuredPopulation();
			deadPop.text = "" +engine.population.getDeadPopulation();

			successfulContracts.text = "" + engine.player.contractTracker.getSuccessfulContracts();
			totContracts.text = "" + engine.player.contractTracker.getTotalContracts();
			totEarnings.text = "$" + engine.player.getTotalEarnings();
			totExpenses.text = "$" + engine.player.getTotalExpenses();

			totSequences.text = "" + engine.player.getSuccessfulSequences();
			timeElapsed.text = engine.getElapsedTime();

		}else if (inContracts){
			updateContracts();
		}

		if(inContCard){
			updateContractCard();
		}

		// The pending count is refreshed on every tick whatever panel is open, so contracts that
		// arrive while the player waits enable the button.
		int potCount = engine.player.contractTracker.getPotContractsCount();

		potContInnerText.text = "" + potCount;
		potContOutterText.text = "" + potCount;

		if(potCount > 0){
			potContractsButton.interactable = true;
		}else{
			potContractsButton.interactable = false;
		}
	}

	public void PressButton() {
		SoundManager.instance.PressButton();
	}
	public void Back() {
		if (watchingStats) {
			ExitStats();
		}else{
			// Clears the tickable registered in Start before the scene changes.
			engine.clearTickable();
			Application.LoadLevel("MainLobby");
		}
	}
	public void Sales() {
		engine.clearTickable();
		Application.LoadLevel("Sales");
	}
	/// <summary>
	/// Opens the menu that chooses between accepted and pending contracts, and blocks Back until
	/// ContractsBack runs.
	/// </summary>
	public void Contracts(){
		contractsBG.enabled = true;

		contSelectGUI.SetActive(true);
		inSelectContract = true;

		back.interactable = false;

		// The pending button is enabled only when at least one potential contract is queued.
		if(engine.player.contractTracker.potContractsEmpty()){
			potContractsButton.interactable = false;
		}else{
			potContractsButton.interactable = true;
		}

		if(tutContractOpen){
			StartCoroutine("createTut2");
			tutContractOpen = false;
		}
	}
	public void viewContracts(){
		contractsGUI.SetActive(true);
		contSelectGUI.SetActive(false);
		
		// Fills the rows as soon as the list opens; after that, tick keeps them updated because
		// this call sets inContracts.
		updateContracts();
	}
	public void ContractsBack(){
		contSelectGUI.SetActive(false);
		inSelectContract = false;
		back.interactable = true;
		inContracts = false;
		contractsBG.enabled = false;

		// Only the outer counter is written here; tick writes both counters on its next run.
		potContOutterText.text = "" + engine.player.contractTracker.getPotContractsCount();

		// tutSpeedOptions is true only after the first accept in the tutorial, so the last
		// tutorial step appears when the contract menu closes after that accept.
		if(tutSpeedOptions){
			StartCoroutine("createTut5");
			tutSpeedOptions = false;
			Tutorial.instance.sawContTut();
		}
	}
	public void viewContractsBack(){
		contractsGUI.SetActive(false);
		contSelectGUI.SetActive(true);
	}

	/// <summary>
	/// Fills the three list rows from the accepted contracts. With fewer than three contracts, rows
	/// are filled from index 0 and both arrows are disabled. Otherwise it shows the window that
	/// ends at maxcontractIndex and enables each arrow unless the window already sits at that end.
	/// </summary>
	private void updateContracts(){
		int numContracts = engine.player.contractTracker.getCount();
		inContracts = true;
		// Contracts expire while the list is scrolled, so the window's end is brought back within
		// 2..count-1 before any row is read.
		if(maxcontractIndex > numContracts - 1){
			// For example, with 5 contracts and the index at 6, the end becomes 4. With 2
			// contracts it becomes 2, and the branches for fewer than three rows do not use it.
			maxcontractIndex = numContracts > 3 ? numContracts - 1 : 2;
		}

		if(numContracts == 0){
			topSlot.image.enabled = false;
			midSlot.image.enabled = false;
			lowSlot.image.enabled = false;

			topImage.enabled = false;
			midImage.enabled = false;
			lowImage.enabled = false;

			topText.text = "              No Contracts!";
			midText.text = "";
			lowText.text = "";
			upArrow.interactable = false;
			downArrow.interactable = false;

		}else if(numContracts == 1){
			Contract temp = engine.player.contractTracker.getContract(0);

			if(temp.getMorality()){
				topSlot.image.sprite = vacContract;
			}else{
				topSlot.image.sprite = virContract;
			}


			topImage.sprite = temp.clientImage;
			topImage.enabled = true;
			midImage.enabled = false;
			lowImage.enabled = false;

			topSlot.image.enabled = true;
			midSlot.image.enabled = false;
			lowSlot.image.enabled = false;
			
			topText.text = "Days Remaing: " + temp.getTimeLeft() + "                      Pay: $" +temp.getPayout();
			midText.text = "";
			lowText.text = "";
			upArrow.interactable = false;
			downArrow.interactable = false;
		}
		else if(numContracts == 2){
			Contract temp1 = engine.player.contractTracker.getContract(0);
			Contract temp2 = engine.player.contractTracker.getContract(1);

			if(temp1.getMorality()){
				topSlot.image.sprite = vacContract;
			}else{
				topSlot.image.sprite = virContract;
			}

			topImage.sprite = temp1.clientImage;
			topText.text = "Days Remaing: " + temp1.getTimeLeft() + "                      Pay: $" +temp1.getPayout();

			midText.text = "Days Remaing: " + temp2.getTimeLeft() + "                      Pay: $" +temp2.getPayout();
			lowText.text = "";

			if(temp2.getMorality()){
				midSlot.image.sprite = vacContract;
			}else{
				midSlot.image.sprite = virContract;
			}
			midImage.sprite = temp2.clientImage;

			upArrow.interactable = false;
			downArrow.interactable = false;

			topImage.enabled = true;
			midImage.enabled = true;
			lowImage.enabled = false;

			topSlot.image.enabled = true;
			midSlot.image.enabled = true;
			lowSlot.image.enabled = false;
		}
		else if(numContracts >= 3){
			Contract top = engine.player.contractTracker.getContract(maxcontractIndex  - 2);
			Contract mid = engine.player.contractTracker.getContract(maxcontractIndex  - 1);
			Contract low = engine.player.contractTracker.getContract(maxcontractIndex);

			if(top.getMorality()){
				topSlot.image.sprite = vacContract;
			}else{
				topSlot.image.sprite = virContract;
			}
			topImage.sprite = top.clientImage;

			if(mid.getMorality()){
				midSlot.image.sprite = vacContract;
			}else{
				midSlot.image.sprite = virContract;
			}
			midImage.sprite = mid.clientImage;

			if(low.getMorality()){
				lowSlot.image.sprite = vacContract;
			}else{
				lowSlot.image.sprite = virContract;
			}
			lowImage.sprite = low.clientImage;

			//Determines whether you can hit the up or down arrow
			if (maxcontractIndex == numContracts - 1){
				downArrow.interactable = false;
			}else{
				downArrow.interactable = true;
			}
			if(maxcontractIndex == 2){
				upArrow.interactable = false;
			}else{
				upArrow.interactable = true;
			}

			topText.text = "Days Remaing: " + top.getTimeLeft() + "                      Pay: $" + top.getPayout();
			midText.text = "Days Remaing: " + mid.getTimeLeft() + "                      Pay: $" + mid.getPayout();
			lowText.text = "Days Remaing: " + low.getTimeLeft() + "                       Pay: $" + low.getPayout();

			topImage.enabled = true;
			midImage.enabled = true;
			lowImage.enabled = true;
			
			topSlot.image.enabled = true;
			midSlot.image.enabled = true;
			lowSlot.image.enabled = true;
		}
	}

	/* Exchange */
	public void exchangeOpen(){
		// While the exchange panel is open, all four navigation buttons are disabled until
		// exchangeBack runs.
		back.interactable = false;
		contractsBut.interactable = false;
		stats.interactable = false;
		sales.interactable = false;
		
		//set sprite
		if(engine.player.getMorality() >= 0){
			exchangeConfirm.image.sprite = vacContract;
		}else{
			exchangeConfirm.image.sprite = virContract;
		}

		// The confirm button shows the vaccine sprite when morality is zero or higher and the
		// virus sprite when it is below zero; after that the amount starts at 0.
		curExchangeAmount = 0;
		exchangeMoney.text = "$0";
		exchangeChemPoints.text = "0/" + engine.player.getChemPoints();
		
		// Up is enabled only when at least one full step of exchangeIncrement points is available.
		if(engine.player.getChemPoints() >= exchangeIncrement){
			exchangeUp.interactable = true;
		}else{
			exchangeUp.interactable = false;
		}
		exchangeDown.interactable = false;
		exchangeConfirm.interactable = false;
		exchangeGUI.SetActive(true);
	}

	public void exchangePressUp(){
		curExchangeAmount += exchangeIncrement;

		exchangeDown.interactable = true;
		exchangeConfirm.interactable = true;

		// With 12 chem points, the first press gives 5, which leaves 7 so up stays on. The second
		// press gives 10, which leaves 2, fewer than 5, so up is disabled and the money shows
		// $2500.
		if(engine.player.getChemPoints() - curExchangeAmount < exchangeIncrement){
			exchangeUp.interactable = false;
		}
		
		setExchangeAmounts();
	}

	public void exchangePressDown(){
		curExchangeAmount -= exchangeIncrement;

		exchangeUp.interactable = true;

		// Down is disabled once less than one step remains, and confirm is disabled at 0 so an
		// empty exchange cannot be confirmed.
		if(curExchangeAmount < exchangeIncrement){
			exchangeDown.interactable = false;
		}
		if(curExchangeAmount == 0){
			exchangeConfirm.interactable = false;
		}

		setExchangeAmounts();
	}

	private void setExchangeAmounts(){
		// Shows the chosen points against the player's total, and the money they would pay at
		// exchangeRate.
		exchangeChemPoints.text = curExchangeAmount + "/" + engine.player.getChemPoints();
		exchangeMoney.text = "$" + (curExchangeAmount * exchangeRate);
	}

	public void Exchange(){
		SoundManager.instance.playFX(exchangeFX);

		// Takes the points and pays the money, then closes through exchangeBack, which also
		// refreshes the chem point display.
		engine.player.takeChemPoints(curExchangeAmount);
		engine.player.giveMoney(curExchangeAmount * exchangeRate);

		exchangeBack();
	}

	/// <summary>
	/// Sales is enabled again only if it has been unlocked, the same check Start makes.
	/// </summary>
	public void exchangeBack(){
		back.interactable = true;
		stats.interactable = true;
		contractsBut.interactable = true;

		exchangeAmtDisp.text = "" + engine.player.getChemPoints();

		if(engine.player.hasUnlocked("sales")){
			sales.interactable = true;
		}

		exchangeGUI.SetActive(false);
	}

	/*Stats stuff*/
	public void Stats(){
		inStats = true;
		sales.interactable = false;
		contractsBut.interactable = false;
		stats.interactable = false;
		statsTexts.SetActive(true);
		engine.disableFunds();
		back.interactable = false;
		statsDisp.enabled = true;
		okay.image.enabled = true;

		// Calls tick directly so the texts are filled at once rather than on the engine's next
		// tick.
		tick ();
	}
	public void ExitStats(){
		statsDisp.enabled = false;
		okay.image.enabled = false;
		statsTexts.SetActive(false);
		engine.enableFunds();
		stats.interactable = true;
		back.interactable = true;
		contractsBut.interactable = true;
		
		if(engine.player.hasUnlocked("sales")){
			sales.interactable = true;
		}
		inStats = false;
	}

	/// <summary>
	/// A direction of 1 moves the window one row toward index 0; any other value moves it one row
	/// toward the end. The limits come from the arrow buttons' interactable state and the clamp in
	/// updateContracts.
	/// </summary>
	public void Arrow(int direction){
		if (direction == 1){	//-1 for up
			maxcontractIndex--;
			updateContracts();
		}
		else{
			maxcontractIndex++;
			updateContracts();
		}
	}

	//Open 1 contract
	public void selectContract(int index){
		inContCard = true;

		engine.disableFunds();
		engine.disableMorality();
		engine.disableSpeedOptions();

		// Slot 1 is the top row, 2 the middle and 3 the bottom, measured from maxcontractIndex.
		// With fewer than three contracts the index is 2, so slots 1 and 2 map to contracts 0 and
		// 1.
		Contract temp = engine.player.contractTracker.getContract(maxcontractIndex - 2);

		if(index == 2){
			temp = engine.player.contractTracker.getContract(maxcontractIndex - 1);
		}else if(index == 3){
			temp = engine.player.contractTracker.getContract(maxcontractIndex);
		}
		curContract = temp;

		if(temp.getMorality()){
			contTypeText.text = "VACCINE";
		}else{
			contTypeText.text = "VIRUS";
		}
		contPayText.text = "$" + temp.getPayout();
		// Uses the singular "Day" only when exactly one day is left.
		int days = temp.getTimeLeft();
		if(days == 1){
			contTimeText.text = "" + days + " Day";
		}else{
			contTimeText.text = "" + days + " Days";
		}
		contClientImage.sprite = temp.clientImage;
		if(temp.getMorality()){
			contQuote.color = goodQuoteColor;
		}else{
			contQuote.color = Color.red;
		}
		contQuote.text = temp.getQuote();

		contractCard.SetActive(true);
	}
	public void updateContractCard(){
		// A final time left of -1 closes the card and turns the widgets back on; the days text is
		// still written after that.
		if(curContract.getfinalTimeLeft() == -1){
			contractCardBack();
		}

			int days = curContract.getTimeLeft();
			if(days == 1){
				contTimeText.text = "" + days + " Day";
			}else{
				contTimeText.text = "" + days + " Days";
			}
	}
	public void contractCardBack(){
		contractCard.SetActive(false);
		engine.enableFunds();
		engine.enableMorality();
		engine.enableSpeedOptions();

		inContCard = false;
	}

	public void nextPotContract(){
		// When the queue is empty, the pending panel closes, the widgets return, and the counter
		// and button are reset, so this is also how the last decision leaves the panel.
		if(engine.player.contractTracker.potContractsEmpty()){
			potcontractGUI.SetActive(false);
			contSelectGUI.SetActive(true);
			engine.enableFunds();
			engine.enableMorality();
			engine.enableSpeedOptions();

			potContInnerText.text = "" + 0;
			potContractsButton.interactable = false;
			return;
		}

		// While a pending contract is shown, the funds, morality and speed widgets are disabled.
		potcontractGUI.SetActive(true);
		contSelectGUI.SetActive(false);
		engine.disableFunds();
		engine.disableMorality();
		engine.disableSpeedOptions();
		
		if(tutViewContract){
			tutViewContract = false;
			StartCoroutine("createTut3");
		}

		// PotContractPeek reads the next pending contract. decidePotContract calls Accept or
		// Decline and then comes back here to show the next one.
		Contract temp = engine.player.contractTracker.PotContractPeek();

		
		potcontractGUI.SetActive(true);
		
		if(temp.getMorality()){
			potconttypeText.text = "VACCINE";
		}else{
			potconttypeText.text = "VIRUS";
		}
		potconttimeText.text = temp.getTimeLeft() + " Days";
		potcontpayText.text = "$" + temp.getPayout();

		potclientImage.sprite = temp.clientImage;

		if(temp.getMorality()){
			potcontQuote.color = goodQuoteColor;
		}else{
			potcontQuote.color = Color.red;
		}
		potcontQuote.text = temp.getQuote();
	}
	public void potContractBack(){
		potcontractGUI.SetActive(false);
		contSelectGUI.SetActive(true);
		engine.enableFunds();
		engine.enableMorality();
		engine.enableSpeedOptions();
	}
	/// <summary>
	/// An ans of 1 accepts and any other value declines; either way nextPotContract runs next to
	/// show another contract or close the panel.
	/// </summary>
	public void decidePotContract(int ans){
		if(ans == 1){	//Accept
			engine.player.contractTracker.AcceptPotentialContract();

			if(tutAcceptContract){
				tutAcceptContract = false;
				tutSpeedOptions = true;
				StartCoroutine("createTut4");
			}
		}else{
			engine.player.contractTracker.DeclinePotentialContract();
		}
			nextPotContract();
	}

	/// <summary>
	/// First tutorial step: after a short wait it shows text with an arrow pointing at the
	/// contracts button.
	/// </summary>
	private IEnumerator createTut1(){
		yield return new WaitForSeconds(tutWaitLength);
		engine.clearTutCreate("Here is where you can view your potential clients and the contracts you've accepted. Let's get a new Contract!", secPos1.position, arrowPos1.position, arrowAngle1, textPos1.position, contractsBut);
	}

	/// <summary>
	/// This step has no text; it only places an arrow at the pending-contracts button.
	/// </summary>
	private IEnumerator createTut2(){
		yield return new WaitForSeconds(tutWaitLength);
		engine.clearTutCreate(arrowPos2.position, arrowAngle2, potContractsButton);
	}

	private IEnumerator createTut3(){
		yield return new WaitForSeconds(tutWaitLength);
		engine.clearTutCreate("Here you can Accept or Decline new Contracts! It's best to stick to either Vaccine or Virus contracts, it's your decision! We find new Contracts every couple days, so come back often for more!", secPos3.position, textPos3.position);
	}

	private IEnumerator createTut4(){
		yield return new WaitForSeconds(tutWaitLength);
		engine.clearTutCreate("Great! Now that you've got a contract, you should head to the lab and whip up something to sell to the Client!", secPos1.position, textPos1.position);
	}

	/// <summary>
	/// Last tutorial step; the text points at the speed controls with the third arrow.
	/// </summary>
	private IEnumerator createTut5(){
		yield return new WaitForSeconds(tutWaitLength);
		engine.clearTutCreate("If you run out contracts, you can speed up time with these controls. Remember though, Contracts have a deadline!", secPos1.position, textPos1.position, arrowPos3.position, arrowAngle3);
	}

}
