/*
 * Holds one player's profile and running totals: money with lifetime earnings, expenses and a
 * monthly tally, a morality score kept within ±150, chem points, yearly vaccine and virus counts,
 * an optional hired Salesman and three saved vaccine components. The first constructor starts a
 * new game with fixed defaults and its own ContractTracker and Storage. The second restores saved
 * numbers and leaves those two objects null, so LoadObjects must run before tick. Positive
 * morality unlocks vaccine categories and levels, negative morality unlocks virus types, and the
 * random pickers draw only from what those checks allow.
 */
using UnityEngine;

public class Player {
	private string name;

	private string labName;

	private bool isMale;

	public ContractTracker contractTracker;

	public Storage storage;

	private int totalEarnings;
	private int totalExpenses;
	private int successfulSequences;

	public Salesman employee;
	public bool hasEmployee;

	private int morality;

	private int money;
	private int moneyThisMonth;

	private int chemPoints;

	private int vaccinesThisYear;
	private int virusesThisYear;

	private VacComponent savedVacTop;
	private VacComponent savedVacMid;
	private VacComponent savedVacLow;

	/// <summary>
	/// Starts a new game with 5000 money, 10 chem points, zero morality and counters, and a fresh
	/// tracker and storage. Only this constructor calls UpgradeTracker.setNew; the restoring one
	/// does not.
	/// </summary>
	public Player (string name, string labName, bool ismale) {
		this.name = name;
		this.labName = labName;
		this.isMale = ismale;
		this.morality = 0;
		this.moneyThisMonth = 0;
		this.chemPoints = 10;
		this.contractTracker = new ContractTracker();
		this.storage = new Storage ();
		UpgradeTracker.setNew ();
		this.employee = null;
		this.hasEmployee = false;
		this.totalEarnings = 0;
		this.totalExpenses = 0;
		this.successfulSequences = 0;
		money = 5000;
		this.vaccinesThisYear = 0;
		this.virusesThisYear = 0;
		this.savedVacTop = null;
		this.savedVacMid = null;
		this.savedVacLow = null;
	}

	/// <summary>
	/// Restores a saved player. contractTracker and storage stay null until LoadObjects runs.
	/// chemPoints is not assigned, so it stays 0 until setChemPoints is called. Morality is taken
	/// as given, without the ±150 clamp that addMorality applies. Any employee must be set again
	/// through Hire.
	/// </summary>
	public Player(string name, string labName, bool ismale, 
		          int morality, int totEarn, int totExp, 
		          int succSeq, int mon, int VacYear, int VirYear, int montm) {
		this.name = name;
		this.labName = labName;
		this.isMale = ismale;
		this.morality = morality;
		this.contractTracker = null;
		this.storage = null;

		this.totalEarnings = totEarn;
		this.totalExpenses = totExp;
		this.successfulSequences = succSeq;
		this.hasEmployee = false;
		this.employee = null;

		this.money = mon;

		this.moneyThisMonth = montm;

		this.vaccinesThisYear = VacYear;
		this.virusesThisYear = VirYear;

		savedVacTop = null;
		savedVacMid = null;
		savedVacLow = null;
	}

	public void LoadObjects(ContractTracker tracker, Storage stor) {
		this.contractTracker = tracker;
		this.storage = stor;
	}

	/// <summary>
	/// The three components are stored and returned as a set; the getters return null until this is
	/// called.
	/// </summary>
	public void setSavedVac(VacComponent top, VacComponent mid, VacComponent low) {
		this.savedVacTop = top;
		this.savedVacMid = mid;
		this.savedVacLow = low;
	}

	public VacComponent getSavedVacTop() {
		return this.savedVacTop;
	}

	public VacComponent getSavedVacMid() {
		return this.savedVacMid;
	}
	
	public VacComponent getSavedVacLow() {
		return this.savedVacLow;
	}

	public void setChemPoints(int chem){
		this.chemPoints = chem;
	}

	/// <summary>
	/// The value is taken from the points, so callers pass a positive number to spend points.
	/// </summary>
	public void takeChemPoints(int toTake){
		this.chemPoints -= toTake;
	}

	public int getChemPoints(){
		return this.chemPoints;
	}

	/// <summary>
	/// Advances storage first, then contracts. Both must be non-null, so after the restoring
	/// constructor LoadObjects has to come first.
	/// </summary>
	public void tick(){
		this.storage.tick ();
		this.contractTracker.tick ();
	}

	public string getName(){
		return this.name;
	}

	public int getMorality(){
		return this.morality;
	}

	public bool getGender(){
		return isMale;
	}

	/// <summary>
	/// Adds a signed change and clamps the result to -150..150. For example, 140 + 25 gives 150,
	/// and -145 - 10 gives -150.
	/// </summary>
	public void addMorality(int mod){
		this.morality += mod;
		if(this.morality > 150){
			this.morality = 150;
		}else if(this.morality < -150){
			this.morality = -150;
		}
	}

	public string getLabName(){
		return this.labName;
	}

	public bool checkifMale(){
		return this.isMale;
	}

	public int getMoney(){
		return money;
	}

	/// <summary>
	/// True when amount does not exceed current money. payMoney does not call this, so callers that
	/// must not go below zero check first.
	/// </summary>
	public bool canAfford(int amount){
		return amount <= money;
	}

	/// <summary>
	/// Each amount goes into three totals: the balance, lifetime earnings, and the monthly tally
	/// that only resetMoneyThisMonth clears.
	/// </summary>
	public void giveMoney(int money){
		this.money += money;

		this.totalEarnings += money;
		this.moneyThisMonth += money;
	}

	public int getMoneyThisMonth(){
		return moneyThisMonth;
	}

	public void resetMoneyThisMonth(){
		moneyThisMonth = 0;
	}

	/// <summary>
	/// The amount is taken from money and added to totalExpenses, so callers pass the cost as a
	/// positive number.
	/// </summary>
	public void payMoney(int money){
		this.money -= money;

		this.totalExpenses += money;
	}

	public int getTotalEarnings(){
		return this.totalEarnings;
	}

	public int getTotalExpenses(){
		return this.totalExpenses;
	}

	public int getSuccessfulSequences(){
		return this.successfulSequences;
	}

	public void unlock(string name){
		UpgradeTracker.unlock (name);
	}

	public bool hasUnlocked(string inp){
		return UpgradeTracker.hasUnlocked(inp);
	}

	public void madeVaccine(){
		this.vaccinesThisYear++;
	}
	public void madeVirus(){
		this.virusesThisYear++;
	}

	public int getVaccinesThisYear(){
		return this.vaccinesThisYear;
	}
	public int getVirusesThisYear(){
		return this.virusesThisYear;
	}

	/// <summary>
	/// Clears only the yearly vaccine and virus counts; money totals and morality are kept.
	/// </summary>
	public void judgeReset(){
		this.vaccinesThisYear = 0;
		this.virusesThisYear = 0;
	}

	/// <summary>
	/// Hire and Fire keep hasEmployee in step with employee. Hiring replaces any current employee
	/// without calling Fire.
	/// </summary>
	public void Hire(Salesman toHire){
		this.employee = toHire;
		this.hasEmployee = true;
	}

	public void Fire(){
		this.employee = null;
		this.hasEmployee = false;
	}

	/// <summary>
	/// Maps morality to a tier that has no 0. 0..39 is 1, 40..79 is 2, 80..119 is 3, and 120 and up
	/// is 4. -1..-39 is -1, -40..-79 is -2, -80..-119 is -3, and -120 and below is -4. For example,
	/// 85 gives 3 and -40 gives -2.
	/// </summary>
	public int getMoralLevel(){
		if(morality >= 120){
			return 4;
		}else if(morality >= 80){
			return 3;
		}else if(morality >= 40){
			return 2;
		}else if(morality >= 0){
			return 1;
		}else if(morality > -40){
			return -1;
		}else if(morality > -80){
			return -2;
		}else if(morality > -120){
			return -3;
		}else{
			return -4;
		}
	}

	/// <summary>
	/// Unity's integer Random.Range excludes the upper bound, so num is 1 to 5, one value per
	/// category. A locked draw retries by recursion. Tornado and Cascade need no morality at level
	/// 1, so each attempt has at least a two-in-five chance to end.
	/// </summary>
	public Vaccine.Category GetRandomUnlockedVaccine(){
		int num = Random.Range (1, 6);
		Vaccine.Category tor = Vaccine.Category.Tornado;
		switch(num){
		case 1: tor = Vaccine.Category.Tornado; break;
		case 2: tor = Vaccine.Category.Cascade; break;
		case 3: tor = Vaccine.Category.Spark; break;
		case 4: tor = Vaccine.Category.Polar; break;
		case 5: tor = Vaccine.Category.Influx; break;
		}
		if(hasVaccineUnlocked(tor, 1)){
			return tor;
		}else{
			return GetRandomUnlockedVaccine();
		}
	}
	
	/// <summary>
	/// Uses the same draw-and-retry as the vaccine picker. Air and Water are always open at level
	/// 1, so each attempt has at least a two-in-five chance to end.
	/// </summary>
	public Virus.StrengthType GetRandomUnlockedVirus(){
		int num = Random.Range (1, 6);
		Virus.StrengthType tor = Virus.StrengthType.Air;
		switch(num){
		case 1: tor = Virus.StrengthType.Air; break;
		case 2: tor = Virus.StrengthType.Water; break;
		case 3: tor = Virus.StrengthType.Heat; break;
		case 4: tor = Virus.StrengthType.Cold; break;
		case 5: tor = Virus.StrengthType.Antibiotics; break;
		}
		if(hasVirusUnlocked(tor, 1)){
			return tor;
		}else{
			return GetRandomUnlockedVirus();
		}
	}

	/// <summary>
	/// Looks up the morality needed for the category at that level; a requirement of 0 means open.
	/// Tornado and Cascade are free at level 1. At level 4 without the level upgrade the need is
	/// 300, beyond the 150 cap, so it always fails. Levels outside 1..4 leave 0 and return true.
	/// Example: Polar at level 2 needs 60, so morality 55 returns false.
	/// </summary>
	public bool hasVaccineUnlocked(Vaccine.Category type, int lvl){
		int neededMorality = 0;
		switch(lvl){
		case 1: switch(type){
			case Vaccine.Category.Spark: neededMorality = 10; break;
			case Vaccine.Category.Polar: neededMorality = 20; break;
			case Vaccine.Category.Influx: neededMorality = 30; break;
			} break;
		case 2: switch(type){
			case Vaccine.Category.Tornado: neededMorality = 40; break;
			case Vaccine.Category.Cascade: neededMorality = 45; break;
			case Vaccine.Category.Spark: neededMorality = 50; break;
			case Vaccine.Category.Polar: neededMorality = 60; break;
			case Vaccine.Category.Influx: neededMorality = 70; break;
			} break;
		case 3: switch(type){
			case Vaccine.Category.Tornado: neededMorality = 80; break;
			case Vaccine.Category.Cascade: neededMorality = 85; break;
			case Vaccine.Category.Spark: neededMorality = 90; break;
			case Vaccine.Category.Polar: neededMorality = 100; break;
			case Vaccine.Category.Influx: neededMorality = 110; break;
			} break;
		case 4: if(UpgradeTracker.hasUnlocked("level") == true){ switch(type){
			case Vaccine.Category.Tornado: neededMorality = 120; break;
			case Vaccine.Category.Cascade: neededMorality = 125; break;
			case Vaccine.Category.Spark: neededMorality = 130; break;
			case Vaccine.Category.Polar: neededMorality = 140; break;
			case Vaccine.Category.Influx: neededMorality = 150; break;
			} }else{ neededMorality = 300; } break;
		}


		if(neededMorality == 0){
			return true;
		}

		if(neededMorality > this.morality){
			return false;
		}
		return true;
	}

	/// <summary>
	/// Mirrors the vaccine check on the negative side: morality must be at or below the needed
	/// value. Heat at level 1 needs -10, so morality -15 passes and -5 fails. Air and Water are
	/// free at level 1. Level 4 without the upgrade needs -300, below the -150 floor, so it always
	/// fails.
	/// </summary>
	public bool hasVirusUnlocked(Virus.StrengthType type, int lvl){
		int neededMorality = 0;
		switch(lvl){
		case 1: switch(type){
			case Virus.StrengthType.Heat: neededMorality = -10; break;
			case Virus.StrengthType.Cold: neededMorality = -20; break;
			case Virus.StrengthType.Antibiotics: neededMorality = -30; break;
			} break;
		case 2: switch(type){
			case Virus.StrengthType.Air: neededMorality = -40; break;
			case Virus.StrengthType.Water: neededMorality = -45; break;
			case Virus.StrengthType.Heat: neededMorality = -50; break;
			case Virus.StrengthType.Cold: neededMorality = -60; break;
			case Virus.StrengthType.Antibiotics: neededMorality = -70; break;
			} break;
		case 3: switch(type){
			case Virus.StrengthType.Air: neededMorality = -80; break;
			case Virus.StrengthType.Water: neededMorality = -85; break;
			case Virus.StrengthType.Heat: neededMorality = -90; break;
			case Virus.StrengthType.Cold: neededMorality = -100; break;
			case Virus.StrengthType.Antibiotics: neededMorality = -110; break;
			} break;
		case 4: if(UpgradeTracker.hasUnlocked("level") == true){ switch(type){
			case Virus.StrengthType.Air: neededMorality = -120; break;
			case Virus.StrengthType.Water: neededMorality = -125; break;
			case Virus.StrengthType.Heat: neededMorality = -130; break;
			case Virus.StrengthType.Cold: neededMorality = -140; break;
			case Virus.StrengthType.Antibiotics: neededMorality = -150; break;
			} }else{ neededMorality = -300; } break;
		}

		if(neededMorality == 0){
			return true;
		}

		if(neededMorality < this.morality){
			return false;
		}
		return true;
	}
}
