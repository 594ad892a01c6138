/*
 * Runs a timed puzzle in which four buttons each add fixed amounts of liquid to four test tubes,
 * and the player must bring every tube exactly to its goal arrow. Start pauses engine time and
 * hides the funds, morality and speed controls. It then builds either the fixed tutorial board or
 * a random one through setButtonValues and setGoalValues. pressButton passes each new tube total
 * to setLiquidPos, which moves the target, greys out buttons that would overflow and checks for a
 * win. Update counts down, turns the timer arrow and eases the liquids. A win or a timeout calls
 * exit, and its delayed panel leads through secOkay back to scene 5.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GameAnalyticsSDK;

public class LiquidGameBrain : MonoBehaviour {
	private GameEngine engine;

	// Images that make up the test tubes
	[SerializeField] Image liquid1;
	[SerializeField] Image liquid2;
	[SerializeField] Image liquid3;
	[SerializeField] Image liquid4;

	// Ints to check against for the win condition
	int goal1;
	int goal2;
	int goal3;
	int goal4;

	// Ints to store and check the currently achieved values
	int cur1;
	int cur2;
	int cur3;
	int cur4;

	// Array that contains the buttonValues (to add to test tubes)
	int[,] buttonValues;

	// Things the player can use during the game
	[SerializeField] Image arrow1;
	[SerializeField] Image arrow2;
	[SerializeField] Image arrow3;
	[SerializeField] Image arrow4;
	[SerializeField] Button reset;
	[SerializeField] Button but1;
	[SerializeField] Button but2;
	[SerializeField] Button but3;
	[SerializeField] Button but4;
	[SerializeField] Text chemPointsText;
	[SerializeField] Button moreTime;

	// UI elements for sec messages
	[SerializeField] GameObject secGUI;
	[SerializeField] Text secText;
	[SerializeField] Image secChemSymbol;

	// Used during tut to position messages
	[SerializeField] Transform secPos1;
	[SerializeField] Transform secPos2;
	[SerializeField] Transform textPos1;
	[SerializeField] Transform arrowPos1;
	[SerializeField] Transform arrowPos2;
	[SerializeField] Transform arrowPos3;
	[SerializeField] Transform arrowPos4;
	[SerializeField] Transform arrowPos5;
	float arrowAngle1 = -90f;
	float arrowAngle2 = 180f;
	float arrowAngle3 = 90f;

	// Things used in the game
	[SerializeField] Image timeArrow;
	float timeLeft;
	public float totTime = 30f;
	int totDegrees = 270;
	bool won;
	/// <summary>
	/// Degrees the timer arrow turns per second. With 270 and 30 s this is 9°, so the arrow sweeps
	/// from -90° at the start to 180° at zero. Adding time moves it back.
	/// </summary>
	float angleIncrement;
	float liquid1pos;
	float liquid2pos;
	float liquid3pos;
	float liquid4pos;
	float moveSpeed = 3f;
	/// <summary>
	/// Both arrays are indexed by fill level 0..7, and canisterHasRoom allows levels up to 7, so
	/// each array needs at least 8 entries.
	/// </summary>
	public Transform[] liqpos;
	public Transform[] arrowPos;

	// Stuff for tut
	bool tutBut1;
	bool tutBut2;
	bool inTut;
	/// <summary>
	/// Buying time costs 5 Chem Points and adds 10 s. The 10 is also the number of elapsed seconds
	/// before the moreTime button unlocks. A win pays 0.5 Chem Points per second left.
	/// </summary>
	int chemCost = 5;
	int chemTimeAddAmt = 10;
	float timeToChemExchange = 0.5f;
	float tutWaitLength = 0.01f; 
	/// <summary>
	/// Stays true until secOkay closes the intro panel. Until then Update does not count down, and
	/// secOkay shows intro steps instead of exiting.
	/// </summary>
	bool atStart = true;
	bool lost;
	
	// Sounds FX
	[SerializeField] AudioClip bubblesAddFX;
	[SerializeField] AudioClip resetFX;
	[SerializeField] AudioClip successFX;

	void Start () {
		engine = (GameEngine) GameObject.Find("GameEngine").GetComponent("GameEngine");
		SoundManager.instance.DNAGame ();
		
		// Restored in secOkay after the result panel is dismissed.
		engine.pauseTime();
		engine.disableFunds();
		engine.disableMorality();
		engine.disableSpeedOptions();

		angleIncrement = (float)totDegrees / totTime;
		liquid1pos = liqpos[0].position.y;
		liquid2pos = liqpos[0].position.y;
		liquid3pos = liqpos[0].position.y;
		liquid4pos = liqpos[0].position.y;
		timeLeft = 0f;

		if (!Tutorial.instance.getLiqTut()) {
			inTut = true;
			setUpTutorial();
		}
		else {
			setUpGame();
		}
	}

	void setUpGame() {
		// setGoalValues reads buttonValues, so this order is required.
		setButtonValues();
		setGoalValues();
		chemPointsText.text = "" + engine.player.getChemPoints();
		timeLeft = totTime;
	}

	void setUpTutorial() {
		// Fixed board: row 0 adds 6 to tube 2 and 1 to tube 3, row 1 adds 2 to tube 2 and 4 to
		// tube 4, row 3 adds 1 to tube 2 and 2 to tube 3, and row 2 adds nothing. The goals are 0,
		// 3, 2, 4. Trace: row 0 puts 6 in tube 2, past goal 3, which is the mistake the tutorial
		// then resets. Row 1 followed by row 3 gives 0, 3, 2, 4, which wins.
		buttonValues = new int[4,4];
		buttonValues[0,1] = 6;
		buttonValues[0,2] = 1;
		buttonValues[1,1] = 2;
		buttonValues[1,3] = 4;
		buttonValues[3,1] = 1;
		buttonValues[3,2] = 2;
		setArrowPos(1, 0);
		setArrowPos(2, 3);
		setArrowPos(3, 2);
		setArrowPos(4, 4);
		// The 5 extra points cover chemCost, so the tutorial's add-time step is always affordable.
		engine.player.setChemPoints(engine.player.getChemPoints() + 5);
		chemPointsText.text = "" + engine.player.getChemPoints();
		// Leaves 15 s, so elapsed time already counts as 15. That is past the 10-second threshold,
		// and moreTime is usable at once.
		timeLeft = totTime - 15f;
	}

	public void secOkay(){
		SoundManager.instance.PressButton();
		// The same OK button serves two phases. Before play in the tutorial, the first press only
		// swaps the text and returns. The second press starts createTut2 and falls through to hide
		// the panel. After a win or loss, it restores the engine UI, resumes time and loads scene
		// index 5.
		if (atStart) {
			if (inTut) {
				if (!tutBut1) {
					tutBut1 = true;
					secChemSymbol.enabled = false;
					secText.text = "Your job is to get the right amount of liquid into each test tube before time runs out. I'll guide you through the process this time!";
					return;
				}
				else {
					StartCoroutine("createTut2");
				}

			}
			secGUI.SetActive(false);
			atStart = false;
		}
		else {
			engine.enableFunds();
			engine.enableMorality();
			engine.enableSpeedOptions();

			engine.resumeTime();
			SoundManager.instance.inGame(engine.player.getMoralLevel());
			SceneManager.LoadScene(5);
		}
	}

	void Update(){
		// In the tutorial timeLeft never decreases, so the tutorial cannot time out.
		if (!inTut&&!atStart) {
			if (timeLeft > 0f && !won) {
				timeLeft -= Time.deltaTime;
				timeArrow.rectTransform.rotation = Quaternion.Euler(0f, 0f, (float)((totTime-timeLeft) * angleIncrement) - 90f);
			}
			else if (timeLeft <= 0f && !lost) {
				int amtOfChemLost = 15;
				// The loss is capped at what the player holds. Example: with 9 points, 9 are lost
				// and the text says 9.
				if (amtOfChemLost > engine.player.getChemPoints()) amtOfChemLost = engine.player.getChemPoints();
				if (amtOfChemLost > 0) {
					secText.text = "Oh no! You ran out of time! You've lost " + amtOfChemLost + " Chem Points!";
				} else {
					secText.text = "Oh no! You ran out of time! At least you didn't have any Chem Points to lose...";
				}
				engine.player.takeChemPoints(amtOfChemLost);
				// Setting lost makes this branch run only once and makes checkWinState ignore any
				// later match.
				lost = true;
				GameAnalytics.NewDesignEvent("LiquidGame:Lost");
				exit();
			}
		}

		// More time becomes available only after 10 seconds have elapsed since the start, and only
		// to a player who has the Chem Points it costs.
		if ( (totTime - timeLeft) >= chemTimeAddAmt && engine.player.getChemPoints() >= chemCost) {
			moreTime.interactable = true;
		}
		else {
			moreTime.interactable = false;
		}

		// Each frame covers a fraction deltaTime×3 of the remaining distance, so the liquid slows
		// as it nears its target.
		if (liquid1.rectTransform.position.y != liquid1pos) {
			liquid1.rectTransform.position = new Vector3(liquid1.rectTransform.position.x, Mathf.Lerp(liquid1.rectTransform.position.y, liquid1pos, Time.deltaTime * moveSpeed) , 0f);
		} 
		if (liquid2.rectTransform.position.y != liquid2pos) {
			liquid2.rectTransform.position = new Vector3(liquid2.rectTransform.position.x, Mathf.Lerp(liquid2.rectTransform.position.y, liquid2pos, Time.deltaTime * moveSpeed) , 0f);
		} 
		if (liquid3.rectTransform.position.y != liquid3pos) {
			liquid3.rectTransform.position = new Vector3(liquid3.rectTransform.position.x, Mathf.Lerp(liquid3.rectTransform.position.y, liquid3pos, Time.deltaTime * moveSpeed) , 0f);
		} 
		if (liquid4.rectTransform.position.y != liquid4pos) {
			liquid4.rectTransform.position = new Vector3(liquid4.rectTransform.position.x, Mathf.Lerp(liquid4.rectTransform.position.y, liquid4pos, Time.deltaTime * moveSpeed) , 0f);
		} 
	}

	void setButtonValues() {
		buttonValues = new int[4,4];

		ArrayList liquids = new ArrayList();
		liquids.Add(0);
		liquids.Add(1);
		liquids.Add(2);
		liquids.Add(3);
		// Every button row is picked once, in random order. k is re-rolled until it differs from
		// j, so two distinct tubes get an amount. Random.Range with ints excludes the upper bound:
		// (1,4) gives 1–3.
		while (liquids.Count > 0) {
			int liqToPick = Random.Range(0, liquids.Count);
			int i = (int) liquids[liqToPick];
			liquids.RemoveAt(liqToPick);
			int j = Random.Range(0, 4);
			buttonValues[i,j] = Random.Range(1,4);
			int k = j;
			while (k == j) {
				k = Random.Range(0, 4);			
			}
			buttonValues[i,k] = Random.Range(1,4);
		}
	}

	public void addTime() {
		SoundManager.instance.PressButton();
		engine.player.takeChemPoints(chemCost);
		timeLeft = timeLeft + chemTimeAddAmt;
		chemPointsText.text = "" + engine.player.getChemPoints();
		if (inTut) StartCoroutine("createTut5");
	}

	public void pressButton(int index) {
		SoundManager.instance.playFX(bubblesAddFX);
		int testSum = buttonValues[index,0] + cur1;
		setLiquidPos(1, testSum);
		testSum = buttonValues[index,1] + cur2;
		setLiquidPos(2, testSum);
		testSum = buttonValues[index,2] + cur3;
		setLiquidPos(3, testSum);
		testSum = buttonValues[index,3] + cur4;
		setLiquidPos(4, testSum);
		if (tutBut1) {
			tutBut1 = false;
			StartCoroutine("createTut3");
		}
		if(tutBut2){
			tutBut2 = false;
			StartCoroutine("createTut6");
			Tutorial.instance.sawLiqTut();
		}
	}

	void setGoalValues() {
		int sum1 = 0;
		int sum2 = 0;
		int sum3 = 0;
		int sum4 = 0;
		ArrayList butPresses = new ArrayList();
		// Simulates random presses to build reachable goals. Random.Range(0, 3) draws rows 0–2
		// only. A press that would overflow a tube is skipped and also uses up an extra iteration,
		// so fewer than four presses may be recorded. If every recorded press was the same row,
		// including zero or one press, the goals are drawn again recursively.
		for (int i = 0; i < 4; i++) {
			int buttonToAdd = Random.Range(0, 3);
			if (!canisterHasRoom(buttonValues[buttonToAdd,0], sum1)) {
				i++;
			}
			else if (!canisterHasRoom (buttonValues[buttonToAdd,1], sum2)) {
				i++;
			}
			else if (!canisterHasRoom (buttonValues[buttonToAdd,2], sum3)) {
				i++;
			}
			else if (!canisterHasRoom (buttonValues[buttonToAdd,3], sum4)) {
				i++;
			}
			else {
				sum1 += buttonValues[buttonToAdd,0];
				sum2 += buttonValues[buttonToAdd,1];
				sum3 += buttonValues[buttonToAdd,2];
				sum4 += buttonValues[buttonToAdd,3];
				butPresses.Add(buttonToAdd);
			}
		}
		setArrowPos(1, sum1);
		setArrowPos(2, sum2); 
		setArrowPos(3, sum3); 
		setArrowPos(4, sum4);
		bool allSame = true;
		for (int i = 1; i < butPresses.Count; i++) {
			if ((int) butPresses[i-1] != (int) butPresses[i]) {
				allSame = false;
			}
		}
		if (allSame) {
			setGoalValues();
		}
	}

	void setButtonInteractivity(){
		// This only hides images. Reset is what re-enables them.
		if (!canPressButton(0)) {
			but1.image.enabled = false;
		}
		if (!canPressButton(1)) {
			but2.image.enabled = false;
		}
		if (!canPressButton(2)) {
			but3.image.enabled = false;
		}
		if (!canPressButton(3)) {
			but4.image.enabled = false;
		}
	}

	bool canPressButton(int but){
		if (!canisterHasRoom(buttonValues[but,0], cur1)) {
			return false;
		}
		else if (!canisterHasRoom (buttonValues[but,1], cur2)) {
			return false;
		}
		else if (!canisterHasRoom (buttonValues[but,2], cur3)) {
			return false;
		}
		else if (!canisterHasRoom (buttonValues[but,3], cur4)) {
			return false;
		}
		else {
			return true;
		}
	}

	// Returns true if the toAdd number can be added to the current amt without going over the limit
	bool canisterHasRoom(int toAdd, int curAmt){
		// Example: 5 + 3 = 8 exceeds 7, so there is no room; 4 + 3 = 7 still fits.
		if ((toAdd + curAmt) > 7) {
			return false;
		} else {
			return true;
		}
	}

	public void Reset(){
		SoundManager.instance.playFX(resetFX);
		but1.image.enabled = true;
		but2.image.enabled = true;
		but3.image.enabled = true;
		but4.image.enabled = true;

		cur1 = 0;
		cur2 = 0;
		cur3 = 0;
		cur4 = 0;

		liquid1pos = liqpos[0].position.y;
		liquid2pos = liqpos[0].position.y;
		liquid3pos = liqpos[0].position.y;
		liquid4pos = liqpos[0].position.y;

		// Stays disabled until the next setLiquidPos call turns it back on.
		reset.interactable = false;
		
		if (inTut) StartCoroutine("createTut4");
	}

	void setArrowPos(int index, int pos){
		float arrowPosCalc = arrowPos[pos].position.y;
		switch (index) {
		case 1:
			arrow1.rectTransform.position = new Vector3(arrow1.rectTransform.position.x, arrowPosCalc , 0f);
			goal1 = pos;
			break;
		case 2:
			arrow2.rectTransform.position = new Vector3(arrow2.rectTransform.position.x, arrowPosCalc , 0f);
			goal2 = pos;
			break;
		case 3:
			arrow3.rectTransform.position = new Vector3(arrow3.rectTransform.position.x, arrowPosCalc , 0f);
			goal3 = pos;
			break;
		case 4:
			arrow4.rectTransform.position = new Vector3(arrow4.rectTransform.position.x, arrowPosCalc , 0f);
			goal4 = pos;
			break;
		}
	}

	void setLiquidPos(int index, int pos) {
		// pos is the tube's new total level, used as an index into liqpos.
		float liqPosCalc = liqpos[pos].position.y;
		switch (index) {
		case 1:
			liquid1pos = liqPosCalc;
			cur1 = pos;
			break;
		case 2:
			liquid2pos = liqPosCalc;
			cur2 = pos;
			break;
		case 3:
			liquid3pos = liqPosCalc;
			cur3 = pos;
			break;
		case 4:
			liquid4pos = liqPosCalc;
			cur4 = pos;
			break;
		}
		// Runs after each tube's update, so a single press calls checkWinState up to four times.
		// won stops repeats after a win.
		if (!reset.IsInteractable()) reset.interactable = true;
		setButtonInteractivity();
		if (!won) checkWinState();
	}

	void checkWinState() {
		if (lost) {
			return;
		}

		// Fail Conditions
		if (cur1 != goal1) {
			return;
		}
		if (cur2 != goal2) {
			return;
		}
		if (cur3 != goal3) {
			return;
		}
		if (cur4 != goal4) {
			return;
		}

		// If we got here, there are no fail conditions (Win condition)
		but1.image.enabled = false;
		but2.image.enabled = false;
		but3.image.enabled = false;
		but4.image.enabled = false;
		reset.interactable = false;
		won = true;
		SoundManager.instance.playFX(successFX);
		GameAnalytics.NewDesignEvent("LiquidGame:Won", timeLeft);
		
		// The cast truncates. Example: 17.8 s left gives 8 points. The tutorial always pays 10.
		int amtOfChemGained = (int) (timeLeft * timeToChemExchange);
		if(inTut)
			amtOfChemGained = 10;
			
		secText.text = "Well done! You've earned " + amtOfChemGained + " chem points!";
		engine.player.setChemPoints(engine.player.getChemPoints() + amtOfChemGained);
		
		exit();
	}

	void exit() {
		StartCoroutine("exitWait");
	}

	IEnumerator exitWait() {
		// The result text is already set, and the panel appears after this delay.
		yield return new WaitForSeconds(1.75f);
		secChemSymbol.enabled = true;
		secGUI.SetActive(true);
	}

	/// <summary>
	/// Tutorial chain: the second intro OK starts step 2. The first button press (tutBut1 is still
	/// true) starts step 3. Reset starts step 4, and addTime starts step 5, which arms tutBut2. The
	/// next press starts step 6 and marks the tutorial seen.
	/// </summary>
	IEnumerator createTut2() {
		yield return new WaitForSeconds(tutWaitLength);
		engine.clearTutCreate("Each of these buttons adds a different amount of liquid into some of the test tubes.", secPos1.position, arrowPos1.position, arrowAngle1, textPos1.position, but1);
	}

	IEnumerator createTut3() {
		yield return new WaitForSeconds(tutWaitLength);
		engine.clearTutCreate("Oops! Looks like we put too much liquid into the second tube. Let's RESET the tubes to start again!", secPos2.position, arrowPos2.position, arrowAngle2, textPos1.position, reset);
	}

	IEnumerator createTut4() {
		yield return new WaitForSeconds(tutWaitLength);
		engine.clearTutCreate("If you're running out of time you can spend Chem Points to add 10 seconds to your timer!", secPos2.position, arrowPos3.position, arrowAngle3, textPos1.position, moreTime);
	}

	IEnumerator createTut5() {
		yield return new WaitForSeconds(tutWaitLength);
		tutBut2 = true;
		engine.clearTutCreate("Now let's keep trying to fill each tube up to the arrows!", secPos2.position, arrowPos4.position, arrowAngle1, textPos1.position, but2);
	}

	IEnumerator createTut6() {
		yield return new WaitForSeconds(tutWaitLength);
		engine.clearTutCreate(arrowPos5.position, arrowAngle1, but4);
	}
}
