/*
 * Runs a sales screen that plots six sales scores as a line chart with an automatic dollar scale,
 * and lets the player hire, fire or re-pay one salesman. Start reads the chart's base height and
 * step from the first two dots before any dot moves. It then builds four fixed candidates and
 * draws the chart. The chart is redrawn every frame in Update and again on each tick. The hire,
 * fire and salary panels disable the back button while they are open. They close through their
 * back methods, which refresh the main panel from the player's current employee.
 */
using UnityEngine;
using UnityEngine.UI;

using System;

public class Sales : Tickable {
	
	private GameEngine engine;
	
	[SerializeField]
	private Button back, changeSalary, hirebut, firebut, hireconf;
	
	/// <summary>
	/// Screen distance between the first two dots at start, used as the chart height of one full
	/// scale.
	/// </summary>
	private float scaleY;
	/// <summary>
	/// World y of the first dot at start, the chart's zero line.
	/// </summary>
	private float baseY;
	
	private int scoreMaxValue;
	
	/// <summary>
	/// Draft values edited by updateSalary. They reach the employee only in confirmSalary, and
	/// backSalary throws them away.
	/// </summary>
	private int newSalary, newWork, newSpeech, newInitiative;
	
	private Sprite emp1Sprite, emp2Sprite, emp3Sprite, emp4Sprite, emp1fSprite, emp2fSprite, emp3fSprite, emp4fSprite;
	private Salesman emp1, emp2, emp3, emp4;
	private Salesman[] employees = new Salesman[4];
	
	/// <summary>
	/// Candidate shown in the hire panel, kept within 0..3 by nextEmployee and prevEmployee.
	/// </summary>
	private int empIndex;
	
	[SerializeField]
	private Image hirempImage;
	[SerializeField]
	private GameObject hireGUI;
	[SerializeField]
	private Text hiresalarytext;
	
	[SerializeField]
	private Text hireworktext;
	[SerializeField]
	private Text hirespeechtext;
	[SerializeField]
	private Text hireinitiativetext;
	
	[SerializeField]
	private Text salarytext;
	[SerializeField]
	private Text worktext;
	[SerializeField]
	private Text speechtext;
	[SerializeField]
	private Text initiativetext;
	
	[SerializeField]
	private Image fireImage;
	[SerializeField]
	private Image empImage;
	
	[SerializeField]
	private GameObject salaryGUI;
	
	[SerializeField]
	private Text salCurText;
	[SerializeField]
	private Text salNewText;
	
	[SerializeField]
	private Text salWorkText;
	[SerializeField]
	private Text salSpeechText;
	[SerializeField]
	private Text salInitText;
	
	[SerializeField]
	private Button salarydown;
	
	[SerializeField]
	private Image dot1, dot2, dot3, dot4, dot5, dot6;
	
	[SerializeField]
	private Image line1, line2, line3, line4, line5;
	
	[SerializeField]
	private Text scaleText, scaleHalfText;
	
	[SerializeField]
	private GameObject fireGUI;
	
	// Use this for initialization
	void Start () {
		
		engine = (GameEngine)GameObject.Find("GameEngine").GetComponent("GameEngine");
		
		// These engine displays stay off while this screen is open. exit turns funds and morality
		// back on.
		engine.disableFunds();
		engine.disableMorality();
		engine.disableSpeedOptions();
		
		emp1Sprite = Resources.Load<Sprite>("Emps/salesman1");
		emp2Sprite = Resources.Load<Sprite>("Emps/salesman2");
		emp3Sprite = Resources.Load<Sprite>("Emps/salesman3");
		emp4Sprite = Resources.Load<Sprite>("Emps/salesman4");
		
		emp1fSprite = Resources.Load<Sprite>("Emps/salesman1f");
		emp2fSprite = Resources.Load<Sprite>("Emps/salesman2f");
		emp3fSprite = Resources.Load<Sprite>("Emps/salesman3f");
		emp4fSprite = Resources.Load<Sprite>("Emps/salesman4f");
		
		emp1 = new Salesman(1,1,2,500,emp1Sprite,emp1fSprite,1);
		emp2 = new Salesman(1,2,1,500,emp2Sprite,emp2fSprite,2);
		emp3 = new Salesman(2,1,1,500,emp3Sprite,emp3fSprite,3);
		emp4 = new Salesman(2,2,2,5000,emp4Sprite,emp4fSprite,4);
		
		employees[0] = emp1;
		employees[1] = emp2;
		employees[2] = emp3;
		employees[3] = emp4;
		
		// These must be read before setSalesScores moves the dots, or the scale would be measured
		// from already plotted positions.
		baseY = dot1.transform.position.y;
		scaleY = Mathf.Abs(dot2.transform.position.y - baseY);
		
		setSalesScores();
		updateMainGUI();
	}
	
	public void PressButton()
	{
		SoundManager.instance.PressButton();
	}
	
	public override void tick() {
		
		setSalesScores();
	}
	
	private void setSalesScores()
	{
		// Indexes 0 to 5 are read below, so the engine must return at least six scores.
		int[] sales = engine.getSalesScores();
		
		int temp = 0;
		
		// temp becomes the highest score, but never below 0.
		for(int i = 0; i < sales.Length; i++)
		{
			if(temp < sales[i])
			{
				temp = sales[i];
			}
		}
		
		int scaleBase = 1;
		string units = string.Empty;
		
		// Picks the largest power of ten, from 1000 to 1000000, that does not exceed the maximum.
		// Below 1000 the scale stays in plain dollars with base 1.
		if(temp >= 1000000)
		{
			scaleBase = 1000000;
			units = "M";
		}
		else
		{
			if(temp >= 100000)
			{
				scaleBase = 100000;
				units = "00k";
			}
			else
			{
				if(temp >= 10000)
				{
					scaleBase = 10000;
					units = "0k";
				}
				else
				{
					if(temp >= 1000)
					{
						scaleBase = 1000;
						units = "k";
					}
				}
			}
		}
		
		// Adding one base and then dividing by it gives the next whole step above the maximum. For
		// example, 23000 picks base 10000 and "0k", 33000/10000 gives 3, and the label reads
		// "$30k". A maximum of 0 gives a scale of $1, so the divisor below is never zero.
		temp += scaleBase;
		float scaleBaseF = Mathf.Round((float)(temp/scaleBase));
		temp = (int)scaleBaseF;
		
		scaleText.text = "$" + temp + units;
		
		float halfBase = (float)temp/(float)2;
		// The half of a 0k or 00k scale is read in k, so half of $5 + 0k is $25k, not $2.50k.
		if(units.EndsWith("0k"))
		{
			scaleHalfText.text = "$" + halfBase * scaleBase / 1000 + "k";
		}
		else
		{
			scaleHalfText.text = "$" + halfBase + units;
		}
		
		// temp is now the scale in dollars, 30000 in the example. A score of 23000 sits
		// 23000/30000 ≈ 0.77 of scaleY above baseY.
		temp *= scaleBase;
		
		float tempY;
		
		tempY = ((float)sales[0]/(float)temp)*scaleY + baseY;
		dot1.transform.position = new Vector3(dot1.transform.position.x,tempY,0.0f);
		
		tempY = ((float)sales[1]/(float)temp)*scaleY + baseY;
		dot2.transform.position = new Vector3(dot2.transform.position.x,tempY,0.0f);
		
		tempY = ((float)sales[2]/(float)temp)*scaleY + baseY;
		dot3.transform.position = new Vector3(dot3.transform.position.x,tempY,0.0f);
		
		tempY = ((float)sales[3]/(float)temp)*scaleY + baseY;
		dot4.transform.position = new Vector3(dot4.transform.position.x,tempY,0.0f);
		
		tempY = ((float)sales[4]/(float)temp)*scaleY + baseY;
		dot5.transform.position = new Vector3(dot5.transform.position.x,tempY,0.0f);
		
		tempY = ((float)sales[5]/(float)temp)*scaleY + baseY;
		dot6.transform.position = new Vector3(dot6.transform.position.x,tempY,0.0f);

		//LINE 1
		
		Vector3 difference = dot2.rectTransform.position - dot1.rectTransform.position;
		line1.rectTransform.sizeDelta = new Vector2(difference.magnitude,5);
		// With the pivot at the left middle, a line starts at the earlier dot and reaches the next
		// one once it is sized to their distance. It is turned by the atan2 angle converted to
		// degrees. The same steps repeat for all five segments.
		line1.rectTransform.pivot = new Vector2(0.0f, 0.5f);
		line1.rectTransform.position = dot1.rectTransform.position;
		
		float rotation = Mathf.Atan2 (difference.y, difference.x) * (180 / Mathf.PI);
		line1.rectTransform.rotation = Quaternion.Euler (new Vector3 (0, 0, rotation));
		
		//LINE 2
		
		difference = dot3.rectTransform.position - dot2.rectTransform.position;
		line2.rectTransform.sizeDelta = new Vector2(difference.magnitude,5);
		line2.rectTransform.pivot = new Vector2(0.0f, 0.5f);
		line2.rectTransform.position = dot2.rectTransform.position;
		
		rotation = Mathf.Atan2 (difference.y, difference.x) * (180 / Mathf.PI);
		line2.rectTransform.rotation = Quaternion.Euler (new Vector3 (0, 0, rotation));
		
		//LINE 3
		
		difference = dot4.rectTransform.position - dot3.rectTransform.position;
		line3.rectTransform.sizeDelta = new Vector2(difference.magnitude,5);
		line3.rectTransform.pivot = new Vector2(0.0f, 0.5f);
		line3.rectTransform.position = dot3.rectTransform.position;
		
		rotation = Mathf.Atan2 (difference.y, difference.x) * (180 / Mathf.PI);
		line3.rectTransform.rotation = Quaternion.Euler (new Vector3 (0, 0, rotation));
		
		//LINE 4
		
		difference = dot5.rectTransform.position - dot4.rectTransform.position;
		line4.rectTransform.sizeDelta = new Vector2(difference.magnitude,5);
		line4.rectTransform.pivot = new Vector2(0.0f, 0.5f);
		line4.rectTransform.position = dot4.rectTransform.position;
		
		rotation = Mathf.Atan2 (difference.y, difference.x) * (180 / Mathf.PI);
		line4.rectTransform.rotation = Quaternion.Euler (new Vector3 (0, 0, rotation));
		
		//LINE 5
		
		difference = dot6.rectTransform.position - dot5.rectTransform.position;
		line5.rectTransform.sizeDelta = new Vector2(difference.magnitude,5);
		line5.rectTransform.pivot = new Vector2(0.0f, 0.5f);
		line5.rectTransform.position = dot5.rectTransform.position;
		
		rotation = Mathf.Atan2 (difference.y, difference.x) * (180 / Mathf.PI);
		line5.rectTransform.rotation = Quaternion.Euler (new Vector3 (0, 0, rotation));
	}
	
	private void updateMainGUI()
	{
		
		// Only one employee is held at a time. Hiring is offered only when there is none, and
		// salary and firing only when there is one.
		if(!engine.player.hasEmployee)
		{
			
			changeSalary.interactable = false;
			firebut.interactable = false;
			hirebut.interactable = true;
			
			salarytext.text = "SALARY:";
			worktext.text = String.Empty;
			speechtext.text = String.Empty;
			initiativetext.text = String.Empty;
			
			empImage.enabled = false;
			
		}else{
			
			empImage.enabled = true;
			empImage.sprite = engine.player.employee.getImage();
			
			salarytext.text = "SALARY: $" + engine.player.employee.getSalary();
			worktext.text = String.Empty + engine.player.employee.getWorkaholic();
			speechtext.text = String.Empty + engine.player.employee.getSpeech();
			initiativetext.text = String.Empty + engine.player.employee.getInitiative();
			
			hirebut.interactable = false;
			changeSalary.interactable = true;
			firebut.interactable = true;
			
		}
		
	}
	
	public void showHire()
	{
		
		hireGUI.SetActive(true);
		back.interactable = false;

		updateHireGUI();
		
	}
	
	private void updateHireGUI()
	{
		
		hirempImage.sprite = employees[empIndex].getImage();
		
		hireworktext.text = String.Empty + employees[empIndex].getWorkaholic();
		hirespeechtext.text = String.Empty + employees[empIndex].getSpeech();
		hireinitiativetext.text = String.Empty + employees[empIndex].getInitiative();
		hiresalarytext.text = "$" + employees[empIndex].getSalary();
		
		// The confirm button follows the player's canAfford for the shown candidate's salary. It
		// is checked again on every switch of candidate.
		if(engine.player.canAfford(employees[empIndex].getSalary()))
		{
			hireconf.interactable = true;
		}else{
			hireconf.interactable = false;
		}
	}
	
	public void Hire()
	{
		
		engine.player.Hire(employees[empIndex]);
		
		// Logs the candidate's salary as money spent on a "Salesman", tagged with its ID, through
		// GameAnalytics.
		GameAnalyticsSDK.GameAnalytics.NewResourceEvent(GameAnalyticsSDK.GAResourceFlowType.Sink, "Money", (float)employees[empIndex].getSalary(), "Salesman",String.Empty+employees[empIndex].getID()); 
		
		backHire();
		
	}
	
	public void Fire()
	{
		
		engine.player.Fire();
		
		backFire();
		
	}
	
	public void nextEmployee()
	{
		
		// Wraps around, so stepping past the fourth candidate returns to the first, and stepping
		// back from the first goes to the fourth.
		empIndex++;
		
		if (empIndex > 3)
		{
			empIndex = 0;
		}
		
		updateHireGUI();
		
	}
	
	public void prevEmployee()
	{
		
		empIndex--;
		
		if (empIndex < 0)
		{
			empIndex = 3;
		}
		
		updateHireGUI();
		
	}
	
	public void backHire()
	{
		
		hireGUI.SetActive(false);
		back.interactable = true;
		
		updateMainGUI();
		
	}
	
	public void showFire()
	{
		fireGUI.SetActive(true);
		back.interactable = false;
		
		fireImage.sprite = engine.player.employee.getFiredImage();
		
	}
	
	public void backFire()
	{
		
		fireGUI.SetActive(false);
		back.interactable = true;
		
		updateMainGUI();
		
	}
	
	public void showSalary()
	{
		
		salaryGUI.SetActive(true);
		back.interactable = false;
		
		newSalary = engine.player.employee.getSalary();
		newWork = engine.player.employee.getWorkaholic();
		newInitiative = engine.player.employee.getInitiative();
		newSpeech = engine.player.employee.getSpeech();
				
		salCurText.text = "$" + newSalary;
		salNewText.text = "$" + newSalary;
		
		salWorkText.text = String.Empty + newWork;
		salSpeechText.text = String.Empty + newSpeech;
		salInitText.text = String.Empty + newInitiative;
		
		// Lowering is blocked once the salary is at or below the employee's minimum. Raising has
		// no limit here.
		if(newSalary <= engine.player.employee.getMinSalary())
		{
		
			salarydown.interactable = false;
			
		}else{
			
			salarydown.interactable = true;
		
		}
		
	}
	
	public void updateSalary(int dir)
	{
		
		// 1 raises, and any other value lowers. Each step moves the salary by 150, work by 1, and
		// speech and initiative by 2. For example, 500 with work 1 becomes 650 with work 2.
		if (dir == 1)
		{
			
			newSalary += 150;
			newWork += 1;
			newSpeech += 2;
			newInitiative += 2;
			
		}else{
			
			newSalary -= 150;
			newWork -= 1;
			newSpeech -= 2;
			newInitiative -= 2;
			
		}
		
		salNewText.text = "$" + newSalary;
		
		salWorkText.text = String.Empty + newWork;
		salSpeechText.text = String.Empty + newSpeech;
		salInitText.text = String.Empty + newInitiative;
		
		if(newSalary <= engine.player.employee.getMinSalary())
		{
		
			salarydown.interactable = false;
			
		}else{
			
			salarydown.interactable = true;
		
		}
	}
	
	public void confirmSalary()
	{
		
		engine.player.employee.changeSalary(newSalary);
		engine.player.employee.setWork(newWork);
		engine.player.employee.setSpeech(newSpeech);
		engine.player.employee.setInitiative(newInitiative);
		
		backSalary();
	}
	
	public void backSalary()
	{
		salaryGUI.SetActive(false);
		back.interactable = true;
		
		updateMainGUI();
	}
	
	public void exit()
	{
	
		// The scene switch takes effect after this frame, so the engine calls below still run.
		Application.LoadLevel("Logistics");
		
		engine.enableFunds();
		engine.enableMorality();
		engine.disableSpeedOptions();
		
	
	}
		
	void Update () {
	
		// Redraws every frame as well as on tick, so the chart follows moved dots and new scores
		// without waiting for a tick.
		setSalesScores();
		
	}
}
