/*
 * Models a vaccine built from three components (top, mid, bottom), each with its own category and
 * level. The first constructor derives the storage time from the highest component level and the
 * price from the static findPrice table. setTarget pushes the target population to each component
 * and stores the sum of their cure percentages. Static tables give prices and the minimum and
 * maximum cure percentages per category and level, each returning 0 for unlisted input.
 */
using UnityEngine;

/// <summary>
/// The overrides supply the shared VirVac interface for timing, pricing, target and display text.
/// </summary>
public class Vaccine : VirVac {
	/// <summary>
	/// None comes first and has no entry in any of the lookup tables, so it always prices and
	/// scores as 0.
	/// </summary>
	public enum Category {None, Tornado, Cascade, Spark, Polar, Influx};
	private VacComponent top;
	private VacComponent mid;
	private VacComponent bot;
	private int timeLeft;
	private bool finished;
	public float curePercent;
	public float curCured;
	private int price;
	private Population.PopType target;

	/// <summary>
	/// A fixed 5% used by addEventBonus.
	/// </summary>
	private float bonusAmt = 0.05f;


	/// <summary>
	/// Storage time is the highest of the three levels plus one, minus one more when "research" is
	/// unlocked, but never below 1. For example, levels 2, 3 and 1 give 4, or 3 with research.
	/// target and curePercent stay unset until setTarget runs.
	/// </summary>
	public Vaccine(VacComponent intop, VacComponent inmid, VacComponent inbot){
		top = intop;
		mid = inmid;
		bot = inbot;
		int max = intop.getLevel ();
		if (max < inmid.getLevel ()) {
			max = inmid.getLevel ();
		}
		if (max < inbot.getLevel ()) {
			max = inbot.getLevel ();
		}
		this.timeLeft = max + 1;
		if (UpgradeTracker.hasUnlocked ("research")) {
			if (this.timeLeft > 1) {
				this.timeLeft--;
			}
		}
		int tempPrice = findPrice (intop.getType (), intop.getLevel ());
		tempPrice += findPrice (inmid.getType (), inmid.getLevel ());
		tempPrice += findPrice (inbot.getType (), inbot.getLevel ());
		this.price = tempPrice;
	}

	/// <summary>
	/// Sets every stored field directly without recomputing price or time; curePercent and target
	/// keep their defaults.
	/// </summary>
	public Vaccine(VacComponent intop, VacComponent inmid, VacComponent inbot, int inprice, int inTimeL, bool isF){
		top = intop;
		mid = inmid;
		bot = inbot;
		price = inprice;
		timeLeft = inTimeL;
		finished = isF;
	}

	/// <summary>
	/// Holds only cure values and a target. top, mid and bot stay null, so any member that reads a
	/// component cannot be used on this instance.
	/// </summary>
	public Vaccine(float maxCure, float curCure, Population.PopType targ){
		curCured = curCure;
		curePercent = maxCure;
		target = targ;
	}

	/// <summary>
	/// All three parts share one category and level. setTarget then fills curePercent, while price
	/// and timeLeft stay 0.
	/// </summary>
	public Vaccine(Category cat, int lvl, Population.PopType targ) {
		this.top = new VacComponent (cat, lvl);
		this.mid = new VacComponent (cat, lvl);
		this.bot = new VacComponent (cat, lvl);
		this.setTarget (targ);
	}

	/// <summary>
	/// The increase compounds on repeated calls; for example, 6 becomes 6.3 and then 6.615.
	/// </summary>
	public override void addEventBonus(){
		this.curePercent += this.curePercent * this.bonusAmt;
	}

	/// <summary>
	/// There is no lower bound, so timeLeft can drop below zero if ticking continues.
	/// </summary>
	public override void storageTick(){
		this.timeLeft--;
	}

	/// <summary>
	/// Setting a time also marks the vaccine as finished.
	/// </summary>
	public override void setStorageTime(int time){
		timeLeft = time;
		finished = true;
	}

	public override Population.PopType getTarget(){
		return target;
	}

	/// <summary>
	/// The components must take the new target before the sum is read, since each one recalculates
	/// its own curePercent from it.
	/// </summary>
	public override void setTarget(Population.PopType type){
		target = type;
		top.setCurePercent (target);
		mid.setCurePercent (target);
		bot.setCurePercent (target);
		curePercent = top.curePercent + mid.curePercent + bot.curePercent;
	}

	public override int getPrice(){
		return price;
	}

	public override void setPrice(int price) {}

	/// <summary>
	/// Index 1, 2 and 3 pick top, mid and bot; any other index falls back to top. The two methods
	/// below use the same mapping.
	/// </summary>
	public Category getCategoryfromIndex(int index){
		VacComponent comp = top;
		switch (index) {
		case 1:
			comp = top;
			break;
		case 2:
			comp = mid;
			break;
		case 3:
			comp = bot;
			break;
		}
		return comp.getType ();
	}

	public int getLvlfromIndex(int index){
		VacComponent comp = top;
		switch (index) {
		case 1:
			comp = top;
			break;
		case 2:
			comp = mid;
			break;
		case 3:
			comp = bot;
			break;
		}
		return comp.getLevel ();
	}

	public int getAmpfromIndex(int index){
		VacComponent comp = top;
		switch (index) {
		case 1:
			comp = top;
			break;
		case 2:
			comp = mid;
			break;
		case 3:
			comp = bot;
			break;
		}
		return comp.getAmp ();
	}

	/// <summary>
	/// Each sprite getter has a matching size-factor getter for the same component.
	/// </summary>
	public Sprite getTopSprite(){
		return top.getSprite ();
	}

	public float getTopSpriteMod(){
		return top.sizeMod;
	}

	public Sprite getMidSprite(){
		return mid.getSprite ();
	}

	public float getMidSpriteMod(){
		return mid.sizeMod;
	}

	public Sprite getBotSprite(){
		return bot.getSprite ();
	}

	public float getBotSpriteMod(){
		return bot.sizeMod;
	}

	/// <summary>
	/// Adds the three components' minimums; getMaxCurePerc below does the same with their maximums.
	/// </summary>
	public float getMinCurePerc(){
		float min = top.getMinCure ();
		min += mid.getMinCure ();
		min += bot.getMinCure ();
		return min;
	}

	public float getMaxCurePerc(){
		float max = top.getMaxCure ();
		max += mid.getMaxCure ();
		max += bot.getMaxCure ();
		return max;
	}

	public override string getName(){
		string ret = "";
		return ret;
	}

	/// <summary>
	/// The category enum prints by name, giving text such as "Tornado, lvl 2" for each part,
	/// separated by runs of spaces.
	/// </summary>
	public override string getProperties(){
		string ret = "";
		ret += top.getType() + ", lvl " + top.getLevel();
		ret += "       ";
		ret += mid.getType() + ", lvl " + mid.getLevel();
		ret += "       ";
		ret += bot.getType() + ", lvl " + bot.getLevel();
		return ret;
	}

	/// <summary>
	/// Value is always four times the stored price.
	/// </summary>
	public override float getValue(){
		return this.price * 4;
	}

	/// <summary>
	/// For example, a min of 3 and a max of 10.5 give "Cure: 3-10.5%".
	/// </summary>
	public override string getEstimations(){
		return "Cure: " + this.getMinCurePerc () + "-" + this.getMaxCurePerc () + "%";
	}

	public override int getTimeLeft(){
		return this.timeLeft;
	}

	public override bool isFinished(){
		return this.finished;
	}

	/// <summary>
	/// Unlisted pairs return 0. For example, Tornado level 2, Spark level 1 and Polar level 1 sum
	/// to 2500 + 1000 + 3000 = 6500 in the first constructor.
	/// </summary>
	public static int findPrice(Category type, int lvl){
		switch (type) {
		case Category.Tornado:
			switch (lvl) {
			case 1:
				return 100;
			case 2:
				return 2500;
			case 3:
				return 9000;
			case 4:
				return 17000;
			}
			break;
		case Category.Cascade:
			switch (lvl){
			case 1:
				return 500;
			case 2:
				return 3500;
			case 3:
				return 10500;
			case 4:
				return 19000;
			}
			break;
		case Category.Spark:
			switch (lvl){
			case 1:
				return 1000;
			case 2:
				return 5000;
			case 3:
				return 12000;
			case 4:
				return 21000; 
			}
			break;
		case Category.Polar:
			switch (lvl){
			case 1:
				return 3000;
			case 2:
				return 6500;
			case 3:
				return 13500;
			case 4:
				return 23000; 
			}
			break;
		case Category.Influx:
			switch (lvl){
			case 1:
				return 5000;
			case 2:
				return 20000;
			case 3:
				return 50000;
			case 4:
				return 100000;
			}
			break;
		}
		return 0;
	}

	/// <summary>
	/// Tornado and Cascade share one set of values, as do Spark and Polar. Influx climbs the
	/// steepest, from 0.75 to 3.
	/// </summary>
	public static float getGeneralMinPercent(Category type, int lvl){
		switch (type) {
		case Category.Tornado:
			switch (lvl) {
			case 1:
				return 1f;
			case 2:
				return 1.25f;
			case 3:
				return 1.5f;
			case 4:
				return 2f;
			}
			break;
		case Category.Cascade:
			switch (lvl){
			case 1:
				return 1f;
			case 2:
				return 1.25f;
			case 3:
				return 1.5f;
			case 4:
				return 2f;
			}
			break;
		case Category.Spark:
			switch (lvl){
			case 1:
				return 0.5f;
			case 2:
				return 0.75f;
			case 3:
				return 1f;
			case 4:
				return 1.25f; 
			}
			break;
		case Category.Polar:
			switch (lvl){
			case 1:
				return 0.5f;
			case 2:
				return 0.75f;
			case 3:
				return 1f;
			case 4:
				return 1.25f; 
			}
			break;
		case Category.Influx:
			switch (lvl){
			case 1:
				return 0.75f;
			case 2:
				return 1.5f;
			case 3:
				return 2f;
			case 4:
				return 3f;
			}
			break;
		}
		return 0f;
	}

	/// <summary>
	/// The maximum depends only on level, so every category at one level shares the same ceiling.
	/// </summary>
	public static float getGeneralMaxPercent(int lvl){
		switch (lvl) {
		case 1:
			return 2f;
		case 2:
			return 3.5f;
		case 3:
			return 6.5f;
		case 4:
			return 7.5f;
		}
		return 0f;
	}
}
