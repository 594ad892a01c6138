/*
 * Runs the storage screen, where the player views up to three stored creations, trashes one, or
 * sells a finished one against a contract. Start registers the menu with the GameEngine as a
 * tickable, so tick runs on each game tick and keeps the contract list and the open contract
 * current. Selecting a container sets curSelected and containerSelected, and the trash, sell and
 * contract dialogs all read those two fields. Selling runs Sell, then SelectContract, then
 * SellContract: it pays the player, shifts morality and may unlock new creation options. Each
 * dialog turns off the back button and the engine's funds, morality and speed controls, and its
 * closing path turns them back on.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Slot indices 0, 1 and 2 are used throughout for the three storage containers. The contract rows
/// are kept in the top, mid and bot fields.
/// </summary>
public class StorageMenu : Tickable
{
	GameEngine engine;

	[SerializeField] Text storageType;
	[SerializeField] Button sellbut;
	[SerializeField] Button backbut;
	[SerializeField] Button trashbut;
	[SerializeField] GameObject trashGUI;
	/// <summary>
	/// Multiplier applied to each vaccine layer's own scale modifier in UpdateContents; at 1 the
	/// layer scale equals the modifier.
	/// </summary>
	int defDispSize = 1;

	[SerializeField] GameObject selected1pic;
	[SerializeField] GameObject selected2pic;
	[SerializeField] GameObject selected3pic;

	[SerializeField] GameObject container2;
	[SerializeField] GameObject shadow2;
	[SerializeField] GameObject container3;
	[SerializeField] GameObject shadow3;

	[SerializeField] Text typetext;
	[SerializeField] Text propertiestext;
	[SerializeField] Text valuetext;
	[SerializeField] Text estimationstext;
	[SerializeField] Text timelefttext;

	[SerializeField] Image virDisplay1;
	[SerializeField] Image virDisplay2;
	[SerializeField] Image virDisplay3;

	[SerializeField] Image vacDisplaytop1;
	[SerializeField] Image vacDisplaymid1;
	[SerializeField] Image vacDisplaybot1;

	[SerializeField] Image vacDisplaytop2;
	[SerializeField] Image vacDisplaymid2;
	[SerializeField] Image vacDisplaybot2;

	[SerializeField] Image vacDisplaytop3;
	[SerializeField] Image vacDisplaymid3;
	[SerializeField] Image vacDisplaybot3;


	/// <summary>
	/// The creation in the chosen container, or null when that slot is empty. The sell and contract
	/// code reads it without rechecking, so the sell path depends on the buttons staying disabled
	/// for an empty slot.
	/// </summary>
	VirVac curSelected;

	/// <summary>
	/// Index of the container last passed to SelectContainer. trashVirVac and SellContract remove
	/// that slot from storage.
	/// </summary>
	int containerSelected;

	/// <summary>
	/// Hold the contracts shown in the three rows since the last updateContracts call.
	/// SelectContract picks its contract from these fields, not from the tracker.
	/// </summary>
	Contract top;
	Contract mid;
	Contract bot;
	Contract selectedContract;


	/// <summary>
	/// inContracts makes tick refresh the contract list; insellingContract also refreshes the
	/// single contract dialog.
	/// </summary>
	bool inContracts = false;
	bool insellingContract = false;


	[SerializeField] GameObject contractsGUI;
	[SerializeField] Button topSlot;
	[SerializeField] Button midSlot;
	[SerializeField] Button lowSlot;
	[SerializeField] Button upArrow;
	[SerializeField] Button downArrow;
	[SerializeField] Text topText;
	[SerializeField] Text midText;
	[SerializeField] Text lowText;

	[SerializeField] Image topImage;
	[SerializeField] Image midImage;
	[SerializeField] Image lowImage;

	[SerializeField] Text contQuote;
	/// <summary>
	/// Quote text colour for contracts whose getMorality is true; the other contracts use red.
	/// </summary>
	Color goodQuoteColor = new Color(0, 255, 255, 255);
	[SerializeField] Sprite vacContract;
	[SerializeField] Sprite virContract;
	/// <summary>
	/// Tracker index of the bottom row when three or more contracts exist. The rows show indices
	/// maxcontractIndex-2 to maxcontractIndex, so the value starts at 2 to show contracts 0, 1 and
	/// 2.
	/// </summary>
	int maxcontractIndex = 2;

	[SerializeField] GameObject sellContractGUI;
	[SerializeField] Image clientImage;
	[SerializeField] Text deadlineText;
	[SerializeField] Text payText;

	/// <summary>
	/// Set in Start only when the storage tutorial runs. Each flag starts its tutorial step once
	/// and is then cleared.
	/// </summary>
	bool tutSell = false;
	bool tutSelect = false;

	float tutWaitLength = .01f;

	[SerializeField] AudioClip sellFX;

	[SerializeField] Button container1But;
	[SerializeField] Transform secPos1;
	[SerializeField] Transform arrowPos1, arrowPos2;
	[SerializeField] Transform textPos1, textPos2, textPos3;
	float arrowAngle1 = 180, arrowAngle2 = -90;


	/// <summary>
	/// The GameEngine object and component are looked up by name, so the scene needs an object
	/// named "GameEngine" with that component. Registering here is what makes the engine call tick.
	/// </summary>
	void Start ()
	{
		engine = (GameEngine)GameObject.Find("GameEngine").GetComponent("GameEngine");
		(engine).giveTickable(this);

		// The "extra" unlock shows containers 2 and 3, and "expanded" shows only container 2.
		// Without either, only container 1 stays visible, with its label set to "NORMAL".
		if (engine.player.hasUnlocked("extra"))
		{
			storageType.text = "EXTRA STORAGE";
			container2.SetActive(true);
			container3.SetActive(true);
			shadow2.SetActive(true);
			shadow3.SetActive(true);

		}
		else if (engine.player.hasUnlocked("expanded"))
		{
			storageType.text = "EXPANDED STORAGE";
			container2.SetActive(true);
			shadow2.SetActive(true);
		

		}
		else
		{
			storageType.text = "NORMAL";

		}

		// Draws the slot images before the tutorial check below.
		UpdateContents();

		// When the storage tutorial has not been seen and slot 0 holds a creation, storage is
		// ticked repeatedly until that creation reports finished. The tutorial then has a finished
		// item, which is what lets Update enable the sell button.
		if(!Tutorial.instance.getStorTut() && !IsNull(engine.player.storage.getStored(0))) {
			VirVac tmps = engine.player.storage.getStored(0);
			while(!tmps.isFinished()) {
				engine.player.storage.tick();
			}
			// Coroutines started by name are found by string, so renaming createTut1, createTut2
			// or createTut3 breaks these calls without a compile error.
			StartCoroutine("createTut1");
			tutSelect = true;
			tutSell = true;

		}

	}
	
	/// <summary>
	/// Runs every frame, separate from the game tick, so the countdown text follows the storage
	/// timers without the player reselecting. The singular "DAY" is used only when exactly 1
	/// remains.
	/// </summary>
	void Update ()
	{

		if (!IsNull(curSelected)) //If a vitover is selected, display its time left to be produced so user doesn't need to click every 2 seconds
		{
			string Days = " DAYS";
			if (curSelected.getTimeLeft() == 1)
			{
				Days = " DAY";
			}

			if (curSelected.isFinished())
			{
				timelefttext.text = "TIME TO DISPOSE: " + curSelected.getTimeLeft() + Days;
				// Once the item finishes, Update turns the sell button on even when no contract
				// has been opened, but not while the trash prompt is open.
				sellbut.interactable = !trashGUI.activeSelf;	//Enable sell button show when finished with production
			}
			else
			{
				timelefttext.text = "TIME TO PRODUCE: " + curSelected.getTimeLeft() + Days;
			}

		}
		else
		{
			// With nothing selected, only the label is shown and trashing is blocked. The sell
			// button is left as SelectContainer set it.
			timelefttext.text = "TIME TO PRODUCE: ";
			trashbut.interactable = false; // Disable trashbut
		}

	}

	public void PressButton()
	{
		SoundManager.instance.PressButton ();
	}


	/// <summary>
	/// num is expected to be 0, 1 or 2. Any other value leaves the highlight images unchanged but
	/// still reads that storage slot.
	/// </summary>
	public void SelectContainer(int num)
	{
		containerSelected = num;

		if (num == 0) //Selected container 1
		{
			selected1pic.SetActive(true);	// Display selected picture
			selected2pic.SetActive(false);
			selected3pic.SetActive(false);
		}
		else if (num == 1)
		{
			selected1pic.SetActive(false);
			selected2pic.SetActive(true);
			selected3pic.SetActive(false);
		}
		else if (num == 2)
		{
			selected1pic.SetActive(false);
			selected2pic.SetActive(false);
			selected3pic.SetActive(true);
		}


		curSelected = engine.player.storage.getStored(num);

		// An empty slot clears the info texts and disables both sell and trash. That keeps the
		// sell and contract paths from running with a null curSelected.
		if(IsNull(curSelected))
		{

			sellbut.interactable = false;
			trashbut.interactable = false; 
			typetext.text = "TYPE:";
			propertiestext.text = string.Empty;
			valuetext.text = "VALUE:";
			estimationstext.text = string.Empty;

		}
		else
		{
			// A creation still being produced can be trashed but not sold until it finishes.
			// Update also enables selling once the creation finishes.
			if (curSelected.isFinished())
			{
				sellbut.interactable = true;	//Enable sell button show when finished with production
			}
			else
			{
				sellbut.interactable = false;	//Prevents ability to sell while container still has time left to produce.
			}

			trashbut.interactable = true; // Enable trashbut
			
			// Any stored creation that is not a Virus is shown as a vaccine, matching the cast
			// used in UpdateContents.
			if (curSelected is Virus)
			{

				typetext.text = "TYPE:   VIRUS";
				

			}
			else
			{
				typetext.text = "TYPE:   VACCINE";
				
				
			}

			propertiestext.text = string.Empty + curSelected.getProperties();
			valuetext.text = "VALUE:  $" + curSelected.getValue();
			estimationstext.text = string.Empty + curSelected.getEstimations();


		}

		// The second tutorial step fires on the first container click after Start set tutSelect.
		if(tutSelect) {
			StartCoroutine("createTut2");
			tutSelect = false;
		}

	}

	/// <summary>
	/// Called when the trash prompt is confirmed. It removes the chosen slot's creation, then
	/// trashBack restores the HUD and redraws the containers.
	/// </summary>
	public void trashVirVac()
	{
		engine.player.storage.removeVirVac(containerSelected);
		trashBack();
		//For now, this button only serves to delete the container.
	}


	/// <summary>
	/// Opens the confirmation prompt and locks the HUD, the back button, trash and sell while it is
	/// shown. Update keeps sell disabled while trashGUI is active.
	/// </summary>
	public void trash()
	{
		//PROMPT USER FIRST

		trashGUI.SetActive(true);

		engine.disableFunds();

		engine.disableMorality();

		engine.disableSpeedOptions();
		
		backbut.interactable = false;
		
		trashbut.interactable = false;

		sellbut.interactable = false;
		
	}

	/// <summary>
	/// Closes the prompt and unlocks the HUD. The trash and sell buttons are not set here directly:
	/// SelectContainer sets them again from the slot's current contents.
	/// </summary>
	public void trashBack()
	{
		trashGUI.SetActive(false);
		
		backbut.interactable = true;

		engine.enableFunds();
		
		engine.enableMorality();
		
		engine.enableSpeedOptions();
		
		UpdateContents ();
		
		SelectContainer (containerSelected);
	}

	/// <summary>
	/// Called by the engine on each game tick. The contract list is refreshed only while the
	/// contracts panel is open, and the single contract view only while one contract is being
	/// inspected.
	/// </summary>
	public override void tick()
	{
		if (inContracts)
		{
			updateContracts();
			if (insellingContract)
			{
				updateIndivContract();
			}
		}


	}

	/// <summary>
	/// Unregisters from the engine before the scene changes, so the engine does not keep a tickable
	/// that belongs to the unloaded scene.
	/// </summary>
	public void Back()
	{
		engine.clearTickable();
		Application.LoadLevel("Lab");
	}

	/// <summary>
	/// Redraws all three slots from storage. A virus uses one image; a vaccine uses three stacked
	/// images, each scaled by its own modifier. An empty slot hides all four images.
	/// </summary>
	public void UpdateContents()
	{
		VirVac container1 = engine.player.storage.getStored(0);
		VirVac container2 = engine.player.storage.getStored(1);
		VirVac container3 = engine.player.storage.getStored(2);

			if (!IsNull(container1))
		{

			if (container1 is Virus)
			{
				Virus display = container1 as Virus;
				virDisplay1.sprite = display.getSprite();
				virDisplay1.enabled = true;	//Display!
			}
			else
			{
				Vaccine display = container1 as Vaccine;

				vacDisplaytop1.sprite = display.getTopSprite();
				// Example: with defDispSize 1 and a top modifier of 0.8, the top layer is scaled
				// to (0.8, 0.8, 0).
				float scaleSize = defDispSize * display.getTopSpriteMod();
				vacDisplaytop1.transform.localScale = new Vector3 (scaleSize, scaleSize, 0);

				vacDisplaymid1.sprite = display.getMidSprite();
				scaleSize = defDispSize * display.getMidSpriteMod();
				vacDisplaymid1.transform.localScale = new Vector3 (scaleSize, scaleSize, 0);



				vacDisplaybot1.sprite = display.getBotSprite();
				scaleSize = defDispSize * display.getBotSpriteMod();
				vacDisplaybot1.transform.localScale = new Vector3 (scaleSize, scaleSize, 0);



				vacDisplaytop1.enabled = true;	//Display!
				vacDisplaymid1.enabled = true;	//Display!
				vacDisplaybot1.enabled = true;	//Display!
				
			}
		}	
		else //Container 1 is empty
		{
			virDisplay1.enabled = false;
			vacDisplaytop1.enabled = false;
			vacDisplaymid1.enabled = false;
			vacDisplaybot1.enabled = false;

		}
		
		if (!IsNull(container2))
		{
			if (container2 is Virus)
			{
				Virus display = container2 as Virus;
				virDisplay2.sprite = display.getSprite();
				virDisplay2.enabled = true;	//Display!
			}
			else
			{
				Vaccine display = container2 as Vaccine;
				vacDisplaytop2.sprite = display.getTopSprite();

				float scaleSize = defDispSize * display.getTopSpriteMod();
				vacDisplaytop2.transform.localScale = new Vector3 (scaleSize, scaleSize, 0);
				vacDisplaymid2.sprite = display.getMidSprite();
				scaleSize = defDispSize * display.getMidSpriteMod();
				vacDisplaymid2.transform.localScale = new Vector3 (scaleSize, scaleSize, 0);
				vacDisplaybot2.sprite = display.getBotSprite();
				scaleSize = defDispSize * display.getBotSpriteMod();
				vacDisplaybot2.transform.localScale = new Vector3 (scaleSize, scaleSize, 0);


				vacDisplaytop2.enabled = true;	//Display!
				vacDisplaymid2.enabled = true;	//Display!
				vacDisplaybot2.enabled = true;	//Display!
				
			}				
		}
		else //Container 2 is empty
		{
			virDisplay2.enabled = false;
			vacDisplaytop2.enabled = false;
			vacDisplaymid2.enabled = false;
			vacDisplaybot2.enabled = false;
		}
		
		if (!IsNull(container3))
		{
			if (container3 is Virus)
			{
				Virus display = container3 as Virus;
				virDisplay3.sprite = display.getSprite();
				virDisplay3.enabled = true;	//Display!
				
			}
			else
			{
				Vaccine display = container3 as Vaccine;
				vacDisplaytop3.sprite = display.getTopSprite();

				float scaleSize = defDispSize * display.getTopSpriteMod();
				vacDisplaytop3.transform.localScale = new Vector3 (scaleSize, scaleSize, 0);
				vacDisplaymid3.sprite = display.getMidSprite();
				scaleSize = defDispSize * display.getMidSpriteMod();
				vacDisplaymid3.transform.localScale = new Vector3 (scaleSize, scaleSize, 0);
				vacDisplaybot3.sprite = display.getBotSprite();
				scaleSize = defDispSize * display.getBotSpriteMod();
				vacDisplaybot3.transform.localScale = new Vector3 (scaleSize, scaleSize, 0);


				vacDisplaytop3.enabled = true;	//Display!
				vacDisplaymid3.enabled = true;	//Display!
				vacDisplaybot3.enabled = true;	//Display!
				
			}
		}
		else //Container 3 is empty
		{
			virDisplay3.enabled = false;
			vacDisplaytop3.enabled = false;
			vacDisplaymid3.enabled = false;
			vacDisplaybot3.enabled = false;
		}
	}


	//Function that's called from sell button
	public void Sell()
	{
		//Enable the GameObject that holds the Contracts GUI
		//Disable the "BACK" button on main storage menu

		if(tutSell) {
			StartCoroutine("createTut3");
			tutSell = false;
			Tutorial.instance.sawStorTut();
		}


		inContracts = true;

		contractsGUI.SetActive(true);

		backbut.interactable = false;

		trashbut.interactable = false;


		updateContracts();

	}

	/// <summary>
	/// Closes the contracts panel and stops its tick updates. SellContract calls it too, so any
	/// inspected contract view also stops updating.
	/// </summary>
	public void SellBack()
	{

		contractsGUI.SetActive(false);

		backbut.interactable = true;
		trashbut.interactable = true;
		inContracts = false;
		insellingContract = false;

	}



	/// <summary>
	/// Fills the three contract rows from the tracker and decides which rows, images and scroll
	/// arrows are active. Each row is clickable only if its contract's canSell accepts curSelected.
	/// The row sprite is the vaccine sprite when getMorality is true and the virus sprite
	/// otherwise.
	/// </summary>
	private void updateContracts()
	{

		int numOfContracts = engine.player.contractTracker.getCount();
		// A sale or an expiry shortens the list, so the window's end is brought back within
		// 2..count-1 before any row is read.
		if (maxcontractIndex > numOfContracts - 1)
		{
			// Example: with 5 contracts and the window at the end (index 4), selling one leaves 4,
			// so the index becomes 3 and rows 1 to 3 show. With 3 or fewer contracts, the index
			// falls back to 2.
			maxcontractIndex = numOfContracts > 3 ? numOfContracts - 1 : 2;
		}

		// With no contracts, every row image is hidden and both arrows are disabled, but the row
		// buttons' interactable state is left unchanged.
		if (numOfContracts == 0)
		{
			topSlot.image.enabled = false; 	
			midSlot.image.enabled = false;
			lowSlot.image.enabled = false;

			topImage.enabled = false;
			midImage.enabled = false;
			lowImage.enabled = false;


			topText.text = "              No Contracts!";
			midText.text = string.Empty;
			lowText.text = string.Empty;
			upArrow.interactable = false;
			downArrow.interactable = false;

		}
		else if (numOfContracts == 1)
		{

			// With one or two contracts, the rows always start at tracker index 0 and no scrolling
			// is offered. maxcontractIndex is not used in these cases.
			top = engine.player.contractTracker.getContract(0);

			if (top.getMorality() == true)
			{
				//Container showing vaccine contracts
				topSlot.image.sprite = vacContract;

			}
			else
			{
				topSlot.image.sprite = virContract;
				//Container showing virus contracts

			}

			topSlot.interactable = top.canSell(curSelected); //top doesnt equal curselected, its a state reflecting contract, it doesnt know if it has the necessary pop target
			topImage.sprite = top.clientImage;


			topImage.enabled = true;
			midImage.enabled = false;
			lowImage.enabled = false;

			topSlot.image.enabled = true; 	
			midSlot.image.enabled = false;
			lowSlot.image.enabled = false;


			//Container showing top contract row
			//Container not showing Mid contract row

			topText.text = "Days Remaing: " + top.getTimeLeft() + "                      Pay: $" + top.getPayout();
			midText.text = string.Empty;
			lowText.text = string.Empty;
			upArrow.interactable = false;
			downArrow.interactable = false;

		}
		else if (numOfContracts == 2)
		{


			top = engine.player.contractTracker.getContract(0);
			mid = engine.player.contractTracker.getContract(1);


			if (top.getMorality() == true)
			{
				//Container showing vaccine contracts
				topSlot.image.sprite = vacContract;

			}
			else
			{
				topSlot.image.sprite = virContract;
				//Container showing virus contracts

			}

			topSlot.interactable = top.canSell(curSelected);
			topImage.sprite = top.clientImage;
			//Container showing top contract row

			topText.text = "Days Remaing: " + top.getTimeLeft() + "                      Pay: $" + top.getPayout();
			midText.text = "Days Remaing: " + mid.getTimeLeft() + "                      Pay: $" + mid.getPayout();
			lowText.text = string.Empty;



			if (mid.getMorality() == true)
			{
				//Container showing vaccine contracts
				midSlot.image.sprite = vacContract;
				
			}
			else
			{
				midSlot.image.sprite = virContract;
				//Container showing virus contracts
				
			}

			midSlot.interactable = mid.canSell(curSelected);
			midImage.sprite = mid.clientImage;
			//Container showing mid contract row
			upArrow.interactable = false;
			downArrow.interactable = false;



			topImage.enabled = true;
			midImage.enabled = true;
			lowImage.enabled = false;
			
			topSlot.image.enabled = true; 	
			midSlot.image.enabled = true;
			lowSlot.image.enabled = false;


			//Container not showing low contract row
			
		}
		else if (numOfContracts >= 3) //This will be last option in if statement
		{

			// Example: with maxcontractIndex 3, the rows show tracker contracts 1, 2 and 3.
			top = engine.player.contractTracker.getContract(maxcontractIndex - 2);
			mid = engine.player.contractTracker.getContract(maxcontractIndex - 1);
			bot = engine.player.contractTracker.getContract(maxcontractIndex);



			if (top.getMorality() == true)
			{
				//Container showing vaccine contracts
				topSlot.image.sprite = vacContract;
				
			}
			else
			{
				topSlot.image.sprite = virContract;
				//Container showing virus contracts
				
			}


			topSlot.interactable = top.canSell(curSelected);
			topImage.sprite = top.clientImage;


			if (mid.getMorality() == true)
			{
				//Container showing vaccine contracts
				midSlot.image.sprite = vacContract;
				
			}
			else
			{
				midSlot.image.sprite = virContract;
				//Container showing virus contracts
				
			}

			midSlot.interactable = mid.canSell(curSelected);
			midImage.sprite = mid.clientImage;

			if (bot.getMorality() == true)
			{
				//Container showing vaccine contracts
				lowSlot.image.sprite = vacContract;
				
			}
			else
			{
				lowSlot.image.sprite = virContract;
				//Container showing virus contracts
				
			}


			lowSlot.interactable = bot.canSell(curSelected);
			lowImage.sprite = bot.clientImage;

			// The arrow buttons being disabled at both ends is what keeps Arrow from moving the
			// window past index 2 or past the last contract. Arrow itself does no bounds check.
			if (maxcontractIndex == numOfContracts - 1)
			{
				downArrow.interactable = false;
			}
			else
			{
				downArrow.interactable = true;
			}


			if (maxcontractIndex == 2)
			{
				upArrow.interactable = false;
			}
			else
			{
				upArrow.interactable = true;
			}


			//Container showing top contract row
			

			topText.text = "Days Remaing: " + top.getTimeLeft() + "                      Pay: $" + top.getPayout();
			midText.text = "Days Remaing: " + mid.getTimeLeft() + "                      Pay: $" + mid.getPayout();
			lowText.text = "Days Remaing: " + bot.getTimeLeft() + "                      Pay: $" + bot.getPayout();

			topImage.enabled = true;
			midImage.enabled = true;
			lowImage.enabled = true;

			topSlot.image.enabled = true; 	
			midSlot.image.enabled = true;
			lowSlot.image.enabled = true;


			//Container showing Low contract row

		}


	}

	
	/// <summary>
	/// direction 1 scrolls up one contract; any other value scrolls down. The list is redrawn at
	/// once rather than waiting for the next tick.
	/// </summary>
	public void Arrow(int direction)
	{
		if (direction == 1) //Up
		{
			maxcontractIndex--;
			updateContracts();
		}
		else //Down
		{
			maxcontractIndex++;
			updateContracts();
		}
	}




	/**** THIS DEALS WITH THE SELECTION OF THE GAMEOBJECT -- PORTRAIT, QUOTE, DEADLINE, AND PAY AMOUNTS *******/
	public void SelectContract(int pos)
	{
		//THIS CHANGES THE WHOLE GAMEOBJECT!

		//Update the value of selected contract
		//Enable the new GameObject that houses the Inspect Contract GUI
		//Set this contents of the object
		//Enable the functionalities required that allow interaction with the GUI

		//Update the gameobject portrait - scene elements
		//Update the quote description - scene elements

		//Update the deadline
		//Update the payout amount - on scene elements


		insellingContract = true;

		if (pos == 1)
		{
			selectedContract = top;
		}
		else if (pos == 2)
		{
			selectedContract = mid;
		}
		else
		{
			selectedContract = bot;
		}

		//Disable the top level GUI

		engine.disableMorality();

		engine.disableFunds();

		engine.disableSpeedOptions();

		sellContractGUI.SetActive(true);


		clientImage.sprite = selectedContract.clientImage;

		int time = selectedContract.getTimeLeft();
		if (time == 1)
		{
			deadlineText.text = selectedContract.getTimeLeft() + " Day";
		}
		else
		{
			deadlineText.text = selectedContract.getTimeLeft() + " Days";
		}


		//Sets selections population target for current selection

		curSelected.setTarget(selectedContract.getPopTarget());


		if (selectedContract.getMorality() == true)
		{
			contQuote.color = goodQuoteColor;
		}
		else
		{
			contQuote.color = Color.red;
		}

		contQuote.text = selectedContract.getQuote();

		curSelected.setTarget(selectedContract.getPopTarget());

		// Once the time left reaches 0 the deadline has passed, so the shown pay is halved with
		// integer division, as SellContract pays it. Example: a payout of 75 shows as $37.
		if (time > 0)
			payText.text = "$" + selectedContract.getPayout(curSelected);
		else
			payText.text = "$" + selectedContract.getPayout(curSelected)/2;
	}


	/// <summary>
	/// Refreshes the inspect dialog each tick while it is open. When getfinalTimeLeft reports -1,
	/// the dialog is closed through SellContract(0), which sells nothing.
	/// </summary>
	private void updateIndivContract()
	{
		if(selectedContract.getfinalTimeLeft() == -1)
				SellContract(0);

		// The same full and half pay rule as SelectContract, so the shown pay changes when the
		// time left reaches 0.
		int time = selectedContract.getTimeLeft();
		if (time > 0)
			payText.text = "$" + selectedContract.getPayout(curSelected);
		else
			payText.text = "$" + selectedContract.getPayout(curSelected)/2;

		if (time == 1)
		{
			deadlineText.text = selectedContract.getTimeLeft() + " Day";
		}
		else
		{
			deadlineText.text = selectedContract.getTimeLeft() + " Days";
		}
	}

	/**** THIS DEALS WITH THE ACTUAL SELLING OF A PATHOGEN!!!!! *********/
	public void SellContract(int answer)
	{
		//If answer is true
		if (answer == 1)
		{

			SoundManager.instance.playFX(sellFX);
			curSelected.setTarget(selectedContract.getPopTarget());

			// The contract is removed and the creation is taken out of its slot before it is
			// handed to the population, so it no longer appears in storage or in the contract
			// list.
			engine.player.contractTracker.removeContract(selectedContract, true);
		

			engine.player.storage.removeVirVac(containerSelected); //Remove vitover from the container.

			engine.population.AddVirVac(curSelected);

			// The event bonus is added only when the current event targets the same population as
			// the contract. It is applied before the payout is read below.
			if (engine.eventTracker.getCurEventPopType() == selectedContract.getPopTarget())
			{
				curSelected.addEventBonus();
			}

			// Only time left above 0 pays in full; on the last day the player is paid half, as
			// SelectContract and updateIndivContract show.
			if (selectedContract.getTimeLeft() > 0)
			{
				engine.player.giveMoney( selectedContract.getPayout(curSelected) );

				if (selectedContract.getMorality())
				{
					// Unlocks are checked with the morality before and after the change, so they
					// must be called before addMorality. Moral contracts add morality and the
					// others subtract it.
					checkForVirVacUnlocks(engine.player.getMorality(), engine.player.getMorality() + 4); // 4 is max morality gain.
					engine.player.addMorality(4);
				}
				else
				{
					checkForVirVacUnlocks(engine.player.getMorality(), engine.player.getMorality() - 4);
					engine.player.addMorality(-4);
				}

			}
			else
			{
				engine.player.giveMoney( (selectedContract.getPayout(curSelected) / 2) );
				
				if (selectedContract.getMorality())
				{
					checkForVirVacUnlocks(engine.player.getMorality(), engine.player.getMorality() + 2); // 2 is smaller morality gain.
					engine.player.addMorality(2);
				}
				else
				{
					checkForVirVacUnlocks(engine.player.getMorality(), engine.player.getMorality() - 2);
					engine.player.addMorality(-2);
				}

			}
			// Clearing curSelected before SelectContainer makes the selection reread the now-empty
			// slot, which disables sell and trash.
			curSelected = null;

			UpdateContents();
			
			SelectContainer(containerSelected);
						
			trashbut.interactable = false;

			


		}

		updateContracts();

		engine.enableFunds();

		engine.enableMorality();

		engine.enableSpeedOptions();

		sellContractGUI.SetActive (false);

		// Also clears inContracts and insellingContract, so tick stops refreshing the closed
		// panels.
		SellBack();
	}

	/// <summary>
	/// Treats a creation as absent when calling getName on it throws. A null reference throws and
	/// returns true, and any other exception from getName is also reported as empty.
	/// </summary>
	private bool IsNull(VirVac obj)	//Cast the object as a virover. If value is Null -> returns true. Otherwise -> false.
	{
		try
		{
			obj.getName();
			return false;
		}
		catch(System.Exception)
		{
			return true;
		}
	}

	/// <summary>
	/// Unlocks at most one option per call, because each chain stops at the first threshold crossed
	/// between bef and aft. Falling morality below 0 unlocks virus strengths at -10, -20, and so
	/// on, and rising morality unlocks vaccine categories at 10, 20, and so on. Example: bef -8,
	/// aft -12 crosses -10 and unlocks Heat level 1. bef 8, aft 12 crosses 10 and unlocks Spark
	/// level 1.
	/// </summary>
	private void checkForVirVacUnlocks(int bef, int aft)
	{
		// The virus chain is used only while morality is already negative and ends at 1 or below.
		// A positive result, such as -1 going to 3, goes on to the vaccine checks instead.
		if (bef < 0 && aft <= 1) //virus
		{
			if (bef > (-10) && aft <= (-10))
			{
				unlockVirus(Virus.StrengthType.Heat, 1);
			}
			else if (bef > (-20) && aft <= (-20))
			{
				unlockVirus(Virus.StrengthType.Cold, 1);
			}
			else if (bef > (-30) && aft <= (-30))
			{
				unlockVirus(Virus.StrengthType.Antibiotics, 1);
			}
			else if (bef > (-40) && aft <= (-40))
			{
				unlockVirus(Virus.StrengthType.Air, 2);
			}
			else if (bef > (-45) && aft <= (-45))
			{
				unlockVirus(Virus.StrengthType.Water, 2);
			}
			else if (bef > (-50) && aft <= (-50))
			{
				unlockVirus(Virus.StrengthType.Heat, 2);
			}else if (bef > (-60) && aft <= (-60))
			{
				unlockVirus(Virus.StrengthType.Cold, 2);
			}
			else if (bef > (-70) && aft <= (-70))
			{
				unlockVirus(Virus.StrengthType.Antibiotics, 2);
			}
			else if (bef > (-80) && aft <= (-80))
			{
				unlockVirus(Virus.StrengthType.Air, 3);
			}
			else if (bef > (-85) && aft <= (-85))
			{
				unlockVirus(Virus.StrengthType.Water, 3);
			}
			else if (bef > (-90) && aft <= (-90))
			{
				unlockVirus(Virus.StrengthType.Heat, 3);
			}
			else if (bef > (-100) && aft <= (-100))
			{
				unlockVirus(Virus.StrengthType.Cold, 3);
			}
			else if (bef > (-110) && aft <= (-110))
			{
				unlockVirus(Virus.StrengthType.Antibiotics, 3);
			}
			else if (bef > (-120) && aft <= (-120))
			{
				unlockVirus(Virus.StrengthType.Air, 4);
			}
			else if (bef > (-125) && aft <= (-125))
			{
				unlockVirus(Virus.StrengthType.Water, 4);
			}
			else if (bef > (-130) && aft <= (-130))
			{
				unlockVirus(Virus.StrengthType.Heat, 4);
			}
			else if (bef > (-140) && aft <= (-140))
			{
				unlockVirus(Virus.StrengthType.Cold, 4);
			}
			else if (bef > (-150) && aft <= (-150))
			{
				unlockVirus(Virus.StrengthType.Antibiotics, 4);
			}
			
		}
		else if (bef < 10 && aft >= 10) //vaccine
		{
			unlockVaccine(Vaccine.Category.Spark, 1);//Spark 1
		}
		else if (bef < 20 && aft >= 20)
		{
			unlockVaccine(Vaccine.Category.Polar, 1);//Polar 1
		}
		else if (bef < 30 && aft >= 30)
		{
			unlockVaccine(Vaccine.Category.Influx, 1);//Influx 1
		}
		else if (bef < 40 && aft >= 40)
		{
			unlockVaccine(Vaccine.Category.Tornado, 2);//Tornado 2
		}
		else if (bef < 45 && aft >= 45)
		{
			unlockVaccine(Vaccine.Category.Cascade, 2);//cascade 2
		}
		else if (bef < 50 && aft >= 50)
		{
			unlockVaccine(Vaccine.Category.Spark, 2);//Spark 2
		}
		else if (bef < 60 && aft >= 60)
		{
			unlockVaccine(Vaccine.Category.Polar, 2);//polar 2
		}
		else if (bef < 70 && aft >= 70)
		{
			unlockVaccine(Vaccine.Category.Influx, 2);//Influx 2
		}
		else if (bef < 80 && aft >= 80)
		{
			unlockVaccine(Vaccine.Category.Tornado, 3);//Tornado 3
		}
		else if (bef < 85 && aft >= 85)
		{
			unlockVaccine(Vaccine.Category.Cascade, 3);//cascade 3
		}
		else if (bef < 90 && aft >= 90)
		{
			unlockVaccine(Vaccine.Category.Spark, 3);//Spark 3
		}
		else if (bef < 100 && aft >= 100)
		{
			unlockVaccine(Vaccine.Category.Polar, 3);//polar 3
		}
		else if (bef < 110 && aft >= 110)
		{
			unlockVaccine(Vaccine.Category.Influx, 3);//Influx 3
		}
		else if (bef < 120 && aft >= 120)
		{
			unlockVaccine(Vaccine.Category.Tornado, 4);//Tornado 4
		}
		else if (bef < 125 && aft >= 125)
		{
			unlockVaccine(Vaccine.Category.Cascade, 4);//cascade 4
		}
		else if (bef < 130 && aft >= 130)
		{
			unlockVaccine(Vaccine.Category.Spark, 4);//Spark 4
		}
		else if (bef < 140 && aft >= 140)
		{
			unlockVaccine(Vaccine.Category.Polar, 4);//polar 4
		}
		else if (bef < 150 && aft >= 150)
		{
			unlockVaccine(Vaccine.Category.Influx, 4);//Influx 4
		}
	}

	/// <summary>
	/// Sends a GameAnalytics design event and a money resource event with the player's current
	/// money for the unlock, then shows a congratulation message through the engine's tutorial GUI.
	/// </summary>
	void unlockVirus(Virus.StrengthType type, int lvl)
	{
		GameAnalyticsSDK.GameAnalytics.NewDesignEvent ("Unlock:Virus:" + type, lvl);
		GameAnalyticsSDK.GameAnalytics.NewResourceEvent (GameAnalyticsSDK.GAResourceFlowType.Source,
		                                                 "Money", engine.player.getMoney(), "Unlock Virus", type + ", " + lvl);
		engine.setTutGUI ("Congratulations! You've just unlocked " + type + ", Level " + lvl + " in the Virus Creation Kit!");
	}

	void unlockVaccine(Vaccine.Category type, int lvl)
	{
		GameAnalyticsSDK.GameAnalytics.NewDesignEvent ("Unlock:Vaccine:" + type, lvl);
		GameAnalyticsSDK.GameAnalytics.NewResourceEvent (GameAnalyticsSDK.GAResourceFlowType.Source,
		                                                 "Money", engine.player.getMoney(), "Unlock Vaccine", type + ", " + lvl);
		engine.setTutGUI ("Congratulations! You've just unlocked " + type + ", Level " + lvl + " in the Vaccine Creation Kit!");
	}



	/// <summary>
	/// Each tutorial step waits tutWaitLength seconds before showing its message, anchored at the
	/// given transforms and pointing at the given button.
	/// </summary>
	IEnumerator createTut1() {
		yield return new WaitForSeconds(tutWaitLength);
		engine.clearTutCreate ("Here's our Storage. Here you can view and sell your creations. Select the container to view its contents.",
		                       secPos1.position, arrowPos1.position, arrowAngle1, textPos1.position, container1But);
	}

	IEnumerator createTut2() {
		yield return new WaitForSeconds(tutWaitLength);
		engine.clearTutCreate ("Once your creation is finished being produced, you can Sell it to your clients!",
		                       secPos1.position, arrowPos2.position, arrowAngle2, textPos2.position, sellbut);
	}

	/// <summary>
	/// The last step passes no arrow and no target button, so it only places the message text.
	/// </summary>
	IEnumerator createTut3() {
		yield return new WaitForSeconds(tutWaitLength);
		engine.clearTutCreate ("If you have any Contracts, you'll be able to see them here. Be sure to sell your creations before the client gets impatient!",
		                       secPos1.position, textPos3.position);
	}
}
