/*
 * Runs the lab simulation clock and the overlay UI that sits on top of every scene: funds, date,
 * morality bars, speed buttons, secretary tutorials and the game-over zoom. Update redraws the GUI
 * and runs the fades every frame, but advances the simulation only while running is true, once
 * every 6 seconds divided by the speed setting. Each simulation tick advances curDate, charges
 * monthly costs, rotates the sales history and ticks the Player, Population, ContractGenerator and
 * any registered Tickable, then autosaves. Every message or tutorial pauses the clock, and
 * stayPaused records whether closing it should leave the clock paused.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using GameAnalyticsSDK;


public class GameEngine : MonoBehaviour 
{

	/// <summary>
	/// Seconds left until the next simulation tick; Update subtracts scaled frame time and resets
	/// it to 6 after each tick.
	/// </summary>
	private float tick = 6.0f;
	/// <summary>
	/// Gates only the simulation half of Update; GUI refresh and fades keep running while it is
	/// false.
	/// </summary>
	private bool running = false;

	// Data for tracking the state of the game
	public Player player;
	public Population population;

	private ContractGenerator contractMaker;
	public EventTracker eventTracker;

	/// <summary>
	/// Must be set by setDate or loadData before enableFunds or any date getter is called, since
	/// those read it directly.
	/// </summary>
	private DateTracker curDate;

	// Support for the time dependent scripts
	private bool canTick;
	/// <summary>
	/// Only ticked while canTick is true; giveTickable and clearTickable always change the two
	/// together.
	/// </summary>
	private Tickable toTick;

	// Support for Minigames
	private string lastScene; //Last visited, non-minigame scene

	/// <summary>
	/// Set once the player runs out of money; after that resumeTime keeps the clock stopped and
	/// tutOkay starts the GameOver sequence.
	/// </summary>
	private bool lost = false;

	//Monthly costs
	private int monthlyCost = 100;

	//Variables for updating funds GUI elements
	[SerializeField] private Image fundsImage;
	[SerializeField] private Text dateText;
	[SerializeField] private Text fundsText;
	private bool fundsEnabled = false;

	//Variables for Adjusting game runtime speed
	private int timeSpeed = 1;
	[SerializeField] private Button speedbut1;
	[SerializeField] private Button speedbut2;
	[SerializeField] private Button speedbut3;
	[SerializeField] private Sprite speed1Sprite;
	[SerializeField] private Sprite speed1offSprite;
	[SerializeField] private Sprite speed2Sprite;
	[SerializeField] private Sprite speed2offSprite;
	[SerializeField] private Sprite speed3Sprite;
	[SerializeField] private Sprite speed3offSprite;


	//Sales data x months back
	Queue<int> salesScores;

	//Variables for updating morality GUI elements
	[SerializeField] private Image moralityGUI;
	[SerializeField] private Image goodBar;
	[SerializeField] private Image evilBar;
	[SerializeField] private Image secretaryCard;
	private bool moralityEnabled = false;

	//Variables handling the tutorial display
	[SerializeField] private GameObject tutGUI;
	[SerializeField] private Text tutText;
	[SerializeField] private Image butBlocker;
	[SerializeField] private GameObject clearTutGUI;
	[SerializeField] private Button surrogateButton;
	[SerializeField] private Image secretaryImage;
	[SerializeField] private Image arrowImage;
	[SerializeField] private Text clearTutText;
	[SerializeField] private TutArrowMovement tutArrow;
	[SerializeField] private Transform tutArrowTrans;
	[SerializeField] private Button clearTutOkayBut;

	private bool secretaryVisible = false;
	private bool arrowVisible = false;
	private bool tutTextVisible = false;
	private bool dimScreen = false;

	private Color secretaryColor;
	private Color dimColor;

	/// <summary>
	/// True when the clock was already paused as a message opened, so closing that message clears
	/// the flag instead of resuming time.
	/// </summary>
	private bool stayPaused = false;


	//Variable for the gameover screen
	[SerializeField] private GameObject scaleGUI;
	[SerializeField] private Image gameOverScreen;
	/// <summary>
	/// Drive the game-over panel zoom in Update; closing takes priority over opening if both are
	/// set.
	/// </summary>
	private bool opening = false;
	private bool closing = false;

	//variables for transitioning onto the game over screen
	private float fadeSpeed = 2.5f;
	/// <summary>
	/// fadeSpeed and fadeOutSpeed are Color.Lerp rates per second, so fading out moves toward the
	/// target twice as fast as fading in.
	/// </summary>
	private float fadeOutSpeed = 5.0f;
	private float maxX = 1.0f;
	private float maxY = 1.0f;
	private float smallX = 0.001f;
	private float smallY = 0.001f;
	/// <summary>
	/// Each frame the zoom changes the scale by maxX * zoomSpeed = 0.05, so opening from 0.001
	/// reaches 1.0 in 20 frames.
	/// </summary>
	private float zoomSpeed = .05f;

	private Contract curContract;

	/// <summary>
	/// secretaryColor is white with zero alpha, so the secretary fade changes only transparency and
	/// never tints the image.
	/// </summary>
	private void Start()
	{
		player = null;

		secretaryColor = new Color (1f, 1f, 1f, 0f);
		dimColor = new Color(0f,0f,0f,.5f);

	}

    /// <summary>
    /// Needs curDate set first, because enableFunds writes the current date into dateText.
    /// </summary>
    public void StartSimulation()
    {
        running = true;
        enableFunds();
        enableMorality();
        enableSpeedOptions();
    }

	//sound manager
	public void PressButton()
	{
		SoundManager.instance.PressButton();
	}

    //Called to setup a new player after they finish AccountSetup
	public void newPlayer(string newName, string labName, bool isMale)
	{
		// Builds a fresh game state; the two starter contracts are created right away so the
		// player has work before the first tick.
		player = new Player(newName, labName, isMale);
        population = new Population();
        contractMaker = new ContractGenerator(this);
        contractMaker.createGoodContract(1, Vaccine.Category.Cascade); //make first contract something pretty easy
        contractMaker.createBadContract(1, Virus.StrengthType.Air);
		eventTracker = new EventTracker ();
		salesScores = new Queue<int> ();
		// Seeds six zero months so getSalesScores returns six values from the start; the monthly
		// enqueue and dequeue in Update keep the count at six.
		for (int i = 0; i < 6; i++) {
			salesScores.Enqueue (0);
		}
	}

    
	//Transfers save-game data into created singleton objects
	public void loadData(Player player, Population pop, DateTracker dt, EventTracker et, Queue<int> sscore)
	{
		this.player = player;
		this.population = pop;
		this.curDate = dt;
		this.eventTracker = et;
		this.salesScores = sscore;

	    // A loaded game gets a new ContractGenerator without the two starter contracts that
	    // newPlayer creates.
	    contractMaker = new ContractGenerator(this);


	}

	//used at the end of level adn when going to dna game
	public void pauseTime()
	{
		// Also sets stayPaused, so a message closed afterward does not restart the clock.
		running = false;
        stayPaused = true;
	}

	//used when coming back from the dna game
	public void resumeTime()
	{
        // After a loss the clock stays stopped, so returning from a minigame cannot restart a lost
        // game.
        if (lost)
        {
            running = false;
            stayPaused = true;
        }
        else
        {
            running = true;
            stayPaused = false;
        }
	}

    //Sets the current date
    public void setDate(int month, int day, int year)
    {
        curDate = new DateTracker(month, day, year);
    }

	//Enables funds GUI elements
	public void enableFunds()
	{
		fundsEnabled = true;
		fundsImage.enabled = true;
		// Only the date is written here; fundsText is filled every frame by updateFundGUI while
		// fundsEnabled is set.
		dateText.text = curDate.getDate ();

	}

	//Disables funds GUI elements
	public void disableFunds()
	{
		fundsEnabled = false;
		fundsImage.enabled = false;
		dateText.text = string.Empty;
		fundsText.text = string.Empty;

	}

	//Enables Morality GUI elements
	public void enableMorality()
	{
		moralityEnabled = true;
		moralityGUI.enabled = true;
		goodBar.enabled = true;
		evilBar.enabled = true;
	}

	//Disables Morality GUI elements
	public void disableMorality()
	{
		moralityEnabled = false;
		moralityGUI.enabled = false;
		goodBar.enabled = false;
		evilBar.enabled = false;
	}

	//Enables timespeed buttons
	public void enableSpeedOptions()
	{
		speedbut1.image.enabled = true;
		speedbut2.image.enabled = true;
		speedbut3.image.enabled = true;
		// Re-applies the stored speed so the button sprites show the current setting when the
		// buttons reappear.
		setTimeSpeed (timeSpeed);
	}

	//Disables timespeed buttons
	public void disableSpeedOptions()
	{
		speedbut1.image.enabled = false;
		speedbut2.image.enabled = false;
		speedbut3.image.enabled = false;
	}

	//Gives a tickable that will allow the algorithm tick call to be tick'ed when things are running
	public void giveTickable(Tickable toTick)
	{
		// Only one Tickable is held at a time; a new call replaces the previous one.
		this.toTick = toTick;
		canTick = true;
	}

	//Clears the tickable
	public void clearTickable()
	{
		canTick = false;
		toTick = null;
	}

	/// <summary>
	/// The GUI refresh, zoom and fades come before the running check so they keep animating while
	/// the simulation is paused by a message.
	/// </summary>
	private void Update()
	{
		if (fundsEnabled) 
		{
			updateFundGUI ();
		}
		if (moralityEnabled) {
			updateMoralityGUI ();
		}

		// Shrinks the game-over panel 0.05 per frame on each axis until both fall to smallX and
		// smallY, then hides scaleGUI.
		if (closing) {
			float newSizeX = gameOverScreen.transform.localScale.x;
			float newSizeY = gameOverScreen.transform.localScale.y;
			if (newSizeX > smallX) {
				newSizeX -= (maxX * zoomSpeed);
			}
			if (newSizeY > smallY) {
				newSizeY -= (maxY * zoomSpeed);
			}
			if (newSizeX <= smallX && newSizeY <= smallY) {
				closing = false;
				scaleGUI.SetActive (false);
			}

			gameOverScreen.transform.localScale = new Vector3 (newSizeX, newSizeY, 1f);
		} else if (opening) {
			// Grows the panel 0.05 per frame until both axes reach 1.0; the loss branch below
			// first sets the scale to 0.001 so this starts from almost nothing.
			float newSizeX = gameOverScreen.transform.localScale.x;
			float newSizeY = gameOverScreen.transform.localScale.y;
			if (newSizeX < maxX) {
				newSizeX += (maxX * zoomSpeed);
			}
			if (gameOverScreen.transform.localScale.y < maxY) {
				newSizeY += (maxY * zoomSpeed);
			}
			if (newSizeX >= maxX && newSizeY >= maxY) {
				opening = false;
			}

			gameOverScreen.transform.localScale = new Vector3 (newSizeX, newSizeY, 1f);
		}

		// Lerping by rate * deltaTime closes a fixed fraction of the remaining gap each frame, so
		// fades slow as they near their target; at 60 fps a fade-in closes about 4% per frame.
		if (secretaryVisible) {
			secretaryImage.color = Color.Lerp (secretaryImage.color, Color.white, fadeSpeed * Time.deltaTime);
		} else {
			secretaryImage.color = Color.Lerp (secretaryImage.color, secretaryColor, fadeOutSpeed * Time.deltaTime);
		}

		if (tutTextVisible) {
			clearTutText.color = Color.Lerp (clearTutText.color, Color.white, fadeSpeed * Time.deltaTime);
		} else {
			clearTutText.color = Color.Lerp (clearTutText.color, Color.clear, fadeOutSpeed * Time.deltaTime);
		}

		if (arrowVisible) {
			arrowImage.color = Color.Lerp (arrowImage.color, Color.white, fadeSpeed * Time.deltaTime);
		} else {
			arrowImage.color = Color.Lerp (arrowImage.color, Color.clear, fadeOutSpeed * Time.deltaTime);
		}

		// dimScreen darkens butBlocker to half-alpha black and shows the okay button together, and
		// fades both out together.
		if (dimScreen) {
			butBlocker.color = Color.Lerp (butBlocker.color, dimColor, fadeSpeed * Time.deltaTime);
			clearTutOkayBut.image.color = Color.Lerp (clearTutOkayBut.image.color, Color.white, fadeSpeed * Time.deltaTime);
		} else {
			butBlocker.color = Color.Lerp (butBlocker.color, Color.clear, fadeOutSpeed * Time.deltaTime);
			clearTutOkayBut.image.color = Color.Lerp (clearTutOkayBut.image.color, Color.clear, fadeSpeed * Time.deltaTime);
		}

		// Everything below is the simulation step and must not run while paused.
		if (!running) 
		{
			return;
		}

		// At speed 3 the counter drains three times as fast, giving a tick every 2 real seconds
		// instead of 6.
		tick -= Time.deltaTime * timeSpeed;
		if (tick <= 0.0f) 
		{
			// Money is checked before the date advances, so a negative balance ends the game at
			// the next tick boundary with no further costs charged.
			if (player.getMoney () < 0) {
				setTutGUI ("Oh No! We've run out of funds! I'm afraid we must go out of business!");
				lost = true;
				GameAnalytics.NewDesignEvent ("Lost Game");
				pauseTime ();
				stayPaused = true;	
				// Shrinks the game-over panel now so the opening zoom started by GameOver grows it
				// from nearly zero.
				gameOverScreen.transform.localScale = new Vector3 (smallX, smallY, 1f);
				return;
			}

			curDate.tick ();
			// Once per month the salary, if there is an employee, and the fixed cost of 100 are
			// charged, then newMonth is cleared so the charges apply only once.
			if (curDate.newMonth) {
				if (player.hasEmployee) {
					player.payMoney (player.employee.getSalary ());
				}
				player.payMoney (monthlyCost);
				curDate.newMonth = false;
				// Pushing this month's earnings and dropping the oldest keeps a rolling window of
				// the last six months.
				salesScores.Enqueue (player.getMoneyThisMonth ());
				salesScores.Dequeue ();
				player.resetMoneyThisMonth ();
				eventTracker.nextEvent ();
			}

			// The current scene name is stored first so loadLastLevel can return to it after the
			// minigame.
			if (curDate.DNAGame)
			{
				lastScene = Application.loadedLevelName;
				Application.LoadLevel("DNAGame");
			}
			// The judge event only loads when the date flags a meeting and the player holds more
			// than 5000.
			if (curDate.MeetingEvent && player.getMoney () > 5000)
			{
				LoadJudgeEvent ();

			}

			if (fundsEnabled == true) 
			{
				dateText.text = curDate.getDate ();
			}
			player.tick();
			population.tick();
			// Winning loads the outro and returns before contracts, the registered Tickable and
			// the autosave run for this tick.
			if (population.wonGame)
			{
				Application.LoadLevel("Outro");
				pauseTime ();
				return;
			}
			contractMaker.tick();
			if (canTick == true) {
				toTick.tick ();
			}
			// The game is autosaved once per completed tick, after every subsystem has advanced.
			SaveGame.AutoSave (this);
			tick = 6.0f;
		}
	}



	//Returns to the last visited scene
	public void loadLastLevel()
	{
		// Restores the overlay and the clock before loading the stored scene; resumeTime keeps
		// time stopped if the game was lost.
		enableFunds();
		enableMorality();
		enableSpeedOptions ();
		resumeTime();

		Application.LoadLevel(lastScene);
		SoundManager.instance.inGame (player.getMoralLevel());
	}

	//load the dna matching game
	public void LoadDNAGame()
	{
		lastScene = Application.loadedLevelName;
		Application.LoadLevel("DNAGame");
	}

	//Load the judge event
	public void LoadJudgeEvent()
	{
		lastScene = Application.loadedLevelName;
		Application.LoadLevel("JudgeEvent");
	}

	//Load the liquid-mixing minigame
	public void LoadLiquidGame()
	{
		// Unlike the other loaders this one does not store lastScene, so loadLastLevel afterward
		// returns to whatever scene was stored before.
		Application.LoadLevel("LiquidGame");
	}

	//Sets the secretary notification message
	public void setSecNotification(string text)
	{
		// Pauses the clock like the tutorials but shows the card at once and does not enable
		// butBlocker.
		tutText.text = text;
		if (!running) {
			stayPaused = true;
		} else {
			running = false;
		}
		secretaryCard.enabled = true;
		tutGUI.SetActive (true);
	}

	//Sets the tutorial GUI
	public void setTutGUI(string text)
	{
		// butBlocker is enabled right away, while the card itself appears one second later through
		// runTut.
		butBlocker.enabled = true;
		tutText.text = text;
		if (!running) {
			stayPaused = true;
		} else {
			running = false;
		}
        StartCoroutine("runTut");
	}

	

	private IEnumerator runTut()
	{
		// The one-second delay lets the screen settle before the secretary card appears.
		yield return new WaitForSeconds (1f);
		secretaryCard.enabled = true;
		tutGUI.SetActive(true);
	}
	//Okay button for tutorial messages
	public void tutOkay()
	{
		// Hides everything setTutGUI or setSecNotification showed.
		butBlocker.enabled = false;
		secretaryCard.enabled = false;
		tutGUI.SetActive(false);
		// Resumes only if the message itself paused the clock; otherwise just clears the flag for
		// the next message.
		if (!stayPaused) {
			resumeTime ();
		} else {
			stayPaused = false;
		}
        // On a loss, stayPaused was set by pauseTime, so the branch above leaves time stopped and
        // only the game-over sequence follows.
        if (lost)
        {
            StartCoroutine("GameOver");
            
        }
	}
    private IEnumerator GameOver()
    {
        // Waits 1.5 s, then starts the zoom-in that Update animates, waits 3 s more and returns to
        // the main menu, removing the camera and this engine object.
        running = false;
        yield return new WaitForSeconds(1.5f);
        scaleGUI.SetActive(true);
        opening = true;
        
        yield return new WaitForSeconds(3f);
        GameObject cam = GameObject.Find("Main Camera");
        Destroy(cam);
        Application.LoadLevel("MainMenu");
        Destroy(this.gameObject);
    }

	//Updates the Funds GUI with data
	private void updateFundGUI()
	{
		// Concatenating with string.Empty turns the integer balance into text.
		fundsText.text = string.Empty + player.getMoney ();

	}

	//Updates the Morality GUI with data from the player

	private void updateMoralityGUI()
	{
		int morality = player.getMorality ();

		// Each morality point widens the matching bar by 1.87%; for example morality 20 gives the
		// good bar an x scale of 1.374, and morality -10 gives the evil bar 1.187.
		const float barMult = 0.0187f;

		if (morality > 0) {
			evilBar.transform.localScale = new Vector3 (1f, 0.82f, 0f);
			goodBar.transform.localScale = new Vector3 (1f + (morality * barMult), 0.82f, 0f);
		} else if (morality < 0) {
			goodBar.transform.localScale = new Vector3 (1, 0.82f, 0f);
			evilBar.transform.localScale = new Vector3 (1f + (morality * -1) * barMult, 0.82f, 0f);
		} else {
			evilBar.transform.localScale = new Vector3 (1, 0.82f, 0f);
			goodBar.transform.localScale = new Vector3 (1, 0.82f, 0f);
		}
	}

	//Gets the current playtime
	public string getElapsedTime()
	{
		return curDate.getTimeSinceStart ();
	}

	//Gets the current in game year
	public int getYear(){
		return curDate.getYear ();
	}

	//Adjusts playtime speed
	public void setTimeSpeed(int sp)
	{
		// Any value is stored and scales the tick, but only 1, 2 and 3 change the button sprites.
		timeSpeed = sp;

		switch (sp) 
		{
		case 1:
			speedbut1.image.sprite = speed1Sprite;
			speedbut2.image.sprite = speed2offSprite;
			speedbut3.image.sprite = speed3offSprite;
			break;
		case 2:
			speedbut1.image.sprite = speed1offSprite;
			speedbut2.image.sprite = speed2Sprite;
			speedbut3.image.sprite = speed3offSprite;
			break;
		case 3:
			speedbut1.image.sprite = speed1offSprite;
			speedbut2.image.sprite = speed2offSprite;
			speedbut3.image.sprite = speed3Sprite;
			break;
		}
	}

	//get the current in-game month
	public int getMonth(){
		return curDate.getMonth ();
	}

	public int getDNAMonth ()
	{
		return curDate.GetDNAMonth ();
	}

	//gets the current day
	public int getDay(){
		return curDate.getDay ();
	}

    //get the current daycount
	public int getCount(){
		return curDate.getDayCount ();
	}

	//gets the salesscore for 6 months
	public int[] getSalesScores()
	{
		// Oldest month comes first in the array, since ToArray keeps queue order.
		return salesScores.ToArray ();
	}
	//gets the total daycount
	public int getDayCount()
	{
		return curDate.getDayCount ();
	}
    
	//secretary tutorial with clear button but with arrow
	public void clearTutCreate(string text, Vector3 secPos, Vector3 arrowPos, float arrowAngle,Vector3 textTrans, Button but)
	{
		// Pauses the clock, recording in stayPaused whether it was already paused, so
		// endClearButTut knows whether to resume.
		if (!running) 
		{
			stayPaused = true;
		} 
		else 
		{
			running = false;
		}
		butBlocker.enabled = true;
		arrowImage.color = Color.clear;
		secretaryImage.color = secretaryColor;
		clearTutText.color = Color.clear;

		// The surrogate button copies the real button's click handlers, position, size and sprite
		// so the player can press it while butBlocker is enabled.
		surrogateButton.onClick = but.onClick;
		surrogateButton.transform.position = but.transform.position;
		RectTransform originalButton = (RectTransform)but.transform;
		RectTransform surrogateTransform = (RectTransform)surrogateButton.transform;
		surrogateTransform.sizeDelta = new Vector2 (originalButton.rect.width, originalButton.rect.height);
		surrogateButton.image.sprite = but.image.sprite;

		secretaryImage.transform.position = secPos;
		tutArrowTrans.position = arrowPos;
		// The arrow is aimed by the x rotation, with y fixed at 90 degrees.
		tutArrowTrans.eulerAngles = new Vector3(arrowAngle, 90f,0f);
		clearTutText.transform.position = textTrans;
		clearTutText.text = text;
		// Clicking the surrogate runs the copied handlers and then endClearButTut, which ends the
		// tutorial.
		surrogateButton.onClick.AddListener (endClearButTut);
		StartCoroutine("clearButTut");
	}

	//secretary tutorial with arrow but no button
	public void clearTutCreate(string text, Vector3 secPos, Vector3 textTrans, Vector3 arrowPos, float arrowAngle)
	{
		// Same pause and reset as the button variant, but the tutorial is closed by the dimmed
		// okay button through clearTutOKAY.
		if (!running) 
		{
			stayPaused = true;
		} 
		else 
		{
			running = false;
		}
		butBlocker.enabled = true;
		arrowImage.color = Color.clear;
		secretaryImage.color = secretaryColor;
		clearTutText.color = Color.clear;
		secretaryImage.transform.position = secPos;
		tutArrowTrans.position = arrowPos;
		tutArrowTrans.eulerAngles = new Vector3(arrowAngle, 90f,0f);
		clearTutText.transform.position = textTrans;
		clearTutText.text = text;
		// This variant shows no surrogate button, yet still registers the end handler on it;
		// clearTutOKAY takes it off again.
		surrogateButton.onClick.AddListener (endClearButTut);
		StartCoroutine("clearTutArrow");
	}

	//removes the event listeners for the arrow button
	public void endClearButTut()
	{
		// Removing itself means the handler runs once per tutorial even though the surrogate keeps
		// the copied handlers.
		surrogateButton.onClick.RemoveListener (endClearButTut);
		butBlocker.enabled = false;
		surrogateButton.image.enabled = false;
		if (!stayPaused) {
			resumeTime ();
		} else {
			stayPaused = false;
		}

		secretaryVisible = false;
		tutTextVisible = false;
		arrowVisible = false;
	}

	private IEnumerator clearButTut()
	{
		// Staggers the reveal: secretary at 0.75 s, text at 1.5 s, then the button and arrow at
		// 2.75 s.
		yield return new WaitForSeconds (.75f);
		secretaryVisible = true;
		yield return new WaitForSeconds (.75f);
		tutTextVisible = true;
		yield return new WaitForSeconds (1.25f);
		surrogateButton.image.enabled = true;
		arrowVisible = true;
	}

	//clear secretary tutorial no button no arrow
	public void clearTutCreate(string text, Vector3 secPos, Vector3 textPos)
	{
		// The arrow is forced hidden here, so a leftover arrow from an earlier tutorial does not
		// fade in.
		if (!running) {
			stayPaused = true;
		} else {
			running = false;
		}
		arrowImage.color = Color.clear;
		secretaryImage.color = secretaryColor;
		clearTutText.color = Color.clear;
		arrowVisible = false;
		butBlocker.enabled = true;
		secretaryImage.transform.position = secPos;
		clearTutText.transform.position = textPos;
		clearTutText.text = text;
		StartCoroutine ("clearTut");
	}

	//clear button for the sescretary tutorial no button no arrow
	public void clearTutOKAY()
	{
		// Turning off interactable stops a second click from starting clearTutFinish twice while
		// the fade-out runs.
		clearTutOkayBut.interactable = false;
		surrogateButton.onClick.RemoveListener (endClearButTut);
		StartCoroutine ("clearTutFinish");
	}

	private IEnumerator clearTut()
	{
		// The short delay lets the reset colors apply before the dim, secretary and okay button
		// fade in; the text follows 0.4 s later.
		yield return new WaitForSeconds (.1f);
		clearTutOkayBut.interactable = true;
		clearTutOkayBut.image.enabled = true;
		dimScreen = true;
		secretaryVisible = true;
		yield return new WaitForSeconds (.4f);
		tutTextVisible = true;
	}

	//clear arrow tutorial no button 
	private IEnumerator clearTutArrow()
	{
		// Same as clearTut, with the arrow appearing together with the text.
		yield return new WaitForSeconds (.1f);
		clearTutOkayBut.interactable = true;
		clearTutOkayBut.image.enabled = true;
		dimScreen = true;
		secretaryVisible = true;
		yield return new WaitForSeconds (.4f);
		tutTextVisible = true;
		arrowVisible = true;
	}

	private IEnumerator clearTutFinish()
	{
		// Waits 0.5 s, starts every fade-out, then allows 1 s for them to finish before removing
		// the blocker and resuming the clock.
		yield return new WaitForSeconds (.5f);
		dimScreen = false;
		secretaryVisible = false;
		tutTextVisible = false;
		arrowVisible = false;
		yield return new WaitForSeconds (1f);
		butBlocker.enabled = false;
		clearTutOkayBut.image.enabled = false;
		if (!stayPaused) {
			resumeTime ();
		} else {
			stayPaused = false;
		}
	}

	//secretary tutorial arrow but no text
	public void clearTutCreate(Vector3 arrowPos, float arrowAngle, Button but)
	{
		// Points at a real button through the surrogate with no secretary or text; the surrogate
		// click ends it through endClearButTut.
		if (!running) 
		{
			stayPaused = true;
		} 
		else 
		{
			running = false;
		}
		arrowImage.color = Color.clear;
		secretaryImage.color = secretaryColor;
		clearTutText.color = Color.clear;
		butBlocker.enabled = true;

		surrogateButton.onClick = but.onClick;
		surrogateButton.transform.position = but.transform.position;
		RectTransform originalButton = (RectTransform)but.transform;
		RectTransform surrogateTransform = (RectTransform)surrogateButton.transform;
		surrogateTransform.sizeDelta = new Vector2 (originalButton.rect.width, originalButton.rect.height);
		surrogateButton.image.sprite = but.image.sprite;


		tutArrowTrans.position = arrowPos;
		tutArrowTrans.eulerAngles = new Vector3(arrowAngle, 90f,0f);
		surrogateButton.onClick.AddListener (endClearButTut);
		StartCoroutine("clearButOnlyTut");
	}

	/// <summary>
	/// Shows only the surrogate button and the arrow, 0.75 s after the tutorial starts.
	/// </summary>
	private IEnumerator clearButOnlyTut()
	{
		yield return new WaitForSeconds (.75f);
		surrogateButton.image.enabled = true;
		arrowVisible = true;
	}
}
