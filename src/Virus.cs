/*
 * Models one buildable strain for the VirVac storage system: a strength type and level, optionally
 * extended with a symptom type and level. Static switch tables turn those choices into a price, a
 * displayed kill range in percent and an infection percent. setTarget rolls the actual death
 * fraction from a separate table keyed by population type, strength type and level, so strength
 * fields must be set before it runs. The "research" upgrade shortens build time and the "gamma"
 * upgrade raises several values by 5%. storageTick counts timeLeft down once a strain is stored.
 */
using UnityEngine;
using System;

public class Virus : VirVac{

	/// <summary>
	/// None is the enum default and has no entry in any lookup table below, so price, percent and
	/// death lookups for it return 0.
	/// </summary>
	public enum StrengthType{
		None,
		Air,
		Water,
		Heat,
		Cold,
		Antibiotics
	}

	/// <summary>
	/// Stays None until addSymptom or loadSymptom runs, since no constructor assigns symptype.
	/// </summary>
	public enum SymptomType{
		None,
        Circulatory,
		Digestive, 
		Musculatory,
		Nervous,
		Respiratory
	}

	private string name;
	private StrengthType strtype;
	private int strlvl;

	public bool hasSymptom;
	private SymptomType symptype;
	private int symplvl;

	public float maxInfect; // % chance for population to be infected
	private float minDeath;
	private float maxDeath;

	private Sprite image;

	private int price;
	private int timeLeft;

	private bool finished;

	private Population.PopType target;
	/// <summary>
	/// Multiplier used by addEventBonus: each call grows maxInfect and finalDeathAmt by 15% of
	/// their current values.
	/// </summary>
	private float bonusAmt = .15f;

	/// <summary>
	/// Death fraction on a small scale (for example .015 to .075), unlike minDeath and maxDeath,
	/// which hold display percentages such as 1.75. It is set only by the roll in
	/// setMinMaxDeathPercent or by the four-float constructor.
	/// </summary>
	public float finalDeathAmt;

	/// <summary>
	/// curInfected and curKilled are assigned only by the four-float constructor; nothing else in
	/// this class changes them.
	/// </summary>
	public float curInfected;
	public float curKilled;

	/// <summary>
	/// Builds a fresh strain from the lookup tables. No gamma bonus is applied here, and
	/// finalDeathAmt stays 0 until setTarget rolls it.
	/// </summary>
	public Virus(StrengthType str, int strlvl, Sprite image){
		name = "lol";
		strtype = str;
		this.strlvl = strlvl;
		this.image = image;
		// Build time is one more than the strength level, e.g. level 2 gives 3 ticks.
		timeLeft = (strlvl + 1);
		// With "research" the level 2 example drops to 2 ticks; the timeLeft > 1 guard keeps a
		// level 0 strain at 1 instead of 0.
		if (UpgradeTracker.hasUnlocked("research") && timeLeft > 1) {
			timeLeft--;
		}

		this.hasSymptom = false;

		minDeath = getGeneralMinPercent(strtype, strlvl);
		maxDeath = getGeneralMaxPercent(strlvl);
		maxInfect = 0f;

		// Only the strength price is counted here; addSymptom later replaces price with the
		// strength plus symptom total.
		price = findPrice (strtype, this.strlvl);
	}



	/// <summary>
	/// Takes price, time left and finished state as given instead of deriving them, while the
	/// sprite and the kill range are still looked up from the tables.
	/// </summary>
	public Virus(StrengthType str, int strlvl, int price, int timel, bool isf){
		strtype = str;
		this.strlvl = strlvl;
		this.image = VirSprites.getSprite (str,strlvl);
		this.price = price;
		this.timeLeft = timel;
		this.finished = isf;
		this.hasSymptom = false;
		minDeath = getGeneralMinPercent(strtype, strlvl);
		maxDeath = getGeneralMaxPercent(strlvl);
		maxInfect = 0f;
		// Both bounds grow by 5%, e.g. Air level 3 goes from 2.75-5.5 to 2.8875-5.775.
		if (UpgradeTracker.hasUnlocked ("gamma")) {
			float dec = minDeath * .05f;
			float inc = maxDeath * .05f;
			minDeath += dec;
			maxDeath += inc;
		}
	}

	/// <summary>
	/// Sets the counts and target directly without calling setTarget, so no death roll happens;
	/// strength fields stay None and 0, price 0 and name null.
	/// </summary>
	public Virus(float curKill, float maxKill, float curInf, float maxInf, Population.PopType targ){
		this.curKilled = curKill;
		this.finalDeathAmt = maxKill;
		this.curInfected = curInf;
		this.maxInfect = maxInf;
		this.target = targ;
	}

	/// <summary>
	/// strtype and strlvl are assigned before setTarget because setMinMaxDeathPercent reads them;
	/// reversing the order would roll against None and 0 and give a death amount of 0.
	/// </summary>
	public Virus(StrengthType str, int strlvl, Population.PopType targ){
		this.strtype = str;
		this.strlvl = strlvl;
		setTarget (targ);
	}
		

	/// <summary>
	/// Recomputes image, time, infection percent and price from both the strength and the symptom.
	/// Example: Water level 2 with Nervous level 1 gives timeLeft 2+1+1 = 4 (3 with "research"),
	/// maxInfect 2.5 (2.625 with "gamma") and price 3500 + 1600 = 5100.
	/// </summary>
	public void addSymptom(SymptomType type, int lvl){
		this.hasSymptom = true;
		this.symptype = type;
		symplvl = lvl;
		image = VirSprites.getSympSprite(strtype, strlvl, symptype, lvl);
		// Time is rebuilt from the levels rather than added to the current timeLeft, so ticks
		// already spent are not carried over.
		timeLeft = (strlvl + 1 + lvl);
		if (UpgradeTracker.hasUnlocked("research") && timeLeft > 1) {
			timeLeft--;
		}
		maxInfect = findSymptomPercent (type, symplvl);
		// Overwrites any earlier price, including one set through setPrice.
		price = findPrice(strtype, strlvl) + findPrice(symptype, symplvl);
		if (UpgradeTracker.hasUnlocked ("gamma")) {
			float inc = maxInfect * .05f;
			maxInfect += inc;
		}

	}

	/// <summary>
	/// Restores only the symptom fields and infection percent; unlike addSymptom it leaves image,
	/// timeLeft and price untouched.
	/// </summary>
	public void loadSymptom(SymptomType type, int lvl){
		this.hasSymptom = true;
		this.symptype = type;
		symplvl = lvl;
		maxInfect = findSymptomPercent (type, symplvl);
		if (UpgradeTracker.hasUnlocked ("gamma")) {
			float inc = maxInfect * .05f;
			maxInfect += inc;
		}
	}

	/// <summary>
	/// Repeated calls compound: maxInfect 2 becomes 2.3 after one call and 2.645 after two.
	/// </summary>
	public override void addEventBonus ()
	{
		maxInfect += maxInfect * bonusAmt;
		finalDeathAmt += finalDeathAmt * bonusAmt;
	}

    /// <summary>
    /// Strength levels 1 to 4 are priced; any other level, or None, falls through to 0.
    /// </summary>
    public static int findPrice(StrengthType type, int lvl){
		switch (type) {
		case StrengthType.Air:
			switch (lvl) {
			case 1:						
				return 250;				
			case 2:						
				return 2500;			
			case 3:						
				return 9000;			
			case 4:						
				return 17000;			
			default:
				break;
			}
			break;
		case StrengthType.Water:
			switch (lvl) {
			case 1:
				return 500;
			case 2:
				return 3500;
			case 3:
				return 10500;
			case 4:
				return 19000;
			default:
				break;
			}
			break;
		case StrengthType.Heat:
			switch (lvl) {
			case 1:
				return 1000;
			case 2:
				return 5000;
			case 3:
				return 12000;
			case 4:
				return 21000;
			default:
				break;
			}
			break;
		case StrengthType.Cold:
			switch (lvl) {
			case 1:
				return 3000;
			case 2:
				return 6500;
			case 3:
				return 13500;
			case 4:
				return 23000;
			default:
				break;
			}
			break;
		case StrengthType.Antibiotics:
			switch (lvl) {
			case 1:
				return 5000;
			case 2:
				return 20000;
			case 3:
				return 50000;
			case 4:
				return 100000;
			default:
				break;
			}
			break;
		}
		return 0;
	}

    /// <summary>
    /// Symptom levels run only 1 to 3; level 4, 0 or None returns 0.
    /// </summary>
    public static int findPrice(SymptomType type, int lvl){
		switch (type) {
        case SymptomType.Circulatory:
			switch (lvl) {
			case 1:
				return 400;
			case 2:
				return 10000;
			case 3:
				return 60000;
			default:
				break;
			}
			break;
		case SymptomType.Digestive:
			switch (lvl) {
			case 1:
				return 100;
			case 2:
				return 5000;
			case 3:
				return 20000;
			default:
				break;
			}
			break;
		case SymptomType.Musculatory:
			switch (lvl) {
			case 1:
				return 800;
			case 2:
				return 12500;
			case 3:
				return 80000;
			default:
				break;
			}
			break;
		case SymptomType.Nervous:
			switch (lvl) {
			case 1:
				return 1600;
			case 2:
				return 15000;
			case 3:
				return 100000;
			default:
				break;
			}
			break;
		case SymptomType.Respiratory:
			switch (lvl) {
			case 1:
				return 200;
			case 2:
				return 7500;
			case 3:
				return 40000;
			default:
				break;
			}
			break;
		}
		return 0;
	}

	/// <summary>
	/// Air and Water share one column and Heat and Cold share another; levels outside 1 to 4 return
	/// 0.
	/// </summary>
	public static float getGeneralMinPercent(StrengthType type, int lvl){
		switch (type) {
		case StrengthType.Air:		
			switch (lvl) {				
			case 1:						
				return 1f;				
			case 2:						
				return 1.75f;			
			case 3:						
				return 2.75f;			
			case 4:						
				return 3.75f;			
			default:
				break;
			}
			break;
		case StrengthType.Water:
			switch (lvl) {
			case 1:
				return 1f;
			case 2:
				return 1.75f;
			case 3:
				return 2.75f;
			case 4:
				return 3.75f;
			default:
				break;
			}
			break;
		case StrengthType.Heat:
			switch (lvl) {
			case 1:
				return .05f;
			case 2:
				return 1.25f;
			case 3:
				return 1.5f;
			case 4:
				return 2.5f;
			default:
				break;
			}
			break;
		case StrengthType.Cold:
			switch (lvl) {
			case 1:
				return .05f;
			case 2:
				return 1.25f;
			case 3:
				return 1.5f;
			case 4:
				return 2.5f;
			default:
				break;
			}
			break;
		case StrengthType.Antibiotics:
			switch (lvl) {
			case 1:
				return .75f;
			case 2:
				return 1.5f;
			case 3:
				return 2f;
			case 4:
				return 3f;
			default:
				break;
			}
			break;
		}
		return 0f;
	}

	/// <summary>
	/// The upper bound depends only on level, so every strength type shares it, e.g. level 3 gives
	/// 5.5.
	/// </summary>
	public static float getGeneralMaxPercent(int lvl){
		switch (lvl) {
		case 1:
			return 2f;
		case 2:
			return 3.5f;
		case 3:
			return 5.5f;
		case 4:
			return 7.5f;
		default:
			break;
		}
		return 0f;
	}
		
		
	/// <summary>
	/// In each population type exactly one strength gets the top band (.015-.02 at level 1 up to
	/// .055-.075 at level 4): Country-Air, Tropical-Water, Hot-Heat, Cold-Cold and
	/// City-Antibiotics. Combinations not listed leave min and max at 0.
	/// </summary>
	private void setMinMaxDeathPercent(){
		float min = 0;
		float max = 0;
		switch (target) {
		case Population.PopType.Country:
			switch (this.strtype) {
			case StrengthType.Air:
				switch (this.strlvl) {
				case 1:
					min = .015f;
					max = .02f;
					break;
				case 2:
					min = .0275f;
					max = .035f;
					break;
				case 3:
					min = .035f;
					max = .055f;
					break;
				case 4:
					min = .055f;
					max = .075f;
					break;
				}
				break;
			case StrengthType.Water:
				switch (this.strlvl) {
				case 1:
					min = .0125f;
					max = .0175f;
					break;
				case 2:
					min = .02f;
					max = .03f;
					break;
				case 3:
					min = .03f;
					max = .04f;
					break;
				case 4:
					min = .04f;
					max = .06f;
					break;
				}
				break;
			case StrengthType.Heat:
				switch (this.strlvl) {
				case 1:
					min = .0075f;
					max = .0125f;
					break;
				case 2:
					min = .015f;
					max = .02f;
					break;
				case 3:
					min = .02f;
					max = .03f;
					break;
				case 4:
					min = .03f;
					max = .04f;
					break;
				}
				break;
			case StrengthType.Cold:
				switch (this.strlvl) {
				case 1:
					min = .005f;
					max = .01f;
					break;
				case 2:
					min = .0125f;
					max = .015f;
					break;
				case 3:
					min = .015f;
					max = .025f;
					break;
				case 4:
					min = .025f;
					max = .03f;
					break;
				}
				break;
			case StrengthType.Antibiotics:
				switch (this.strlvl) {
				case 1:
					min = .01f;
					max = .015f;
					break;
				case 2:
					min = .0175f;
					max = .025f;
					break;
				case 3:
					min = .0275f;
					max = .035f;
					break;
				case 4:
					min = .0375f;
					max = .05f;
					break;
				}
				break;
			}
			break;
		case Population.PopType.Tropical:
			switch (this.strtype) {
			case StrengthType.Air:
				switch (this.strlvl) {
				case 1:
					min = .0125f;
					max = .0175f;
					break;
				case 2:
					min = .02f;
					max = .03f;
					break;
				case 3:
					min = .03f;
					max = .04f;
					break;
				case 4:
					min = .04f;
					max = .06f;
					break;
				}
				break;
			case StrengthType.Water:
				switch (this.strlvl) {
				case 1:
					min = .015f;
					max = .02f;
					break;
				case 2:
					min = .0275f;
					max = .035f;
					break;
				case 3:
					min = .035f;
					max = .055f;
					break;
				case 4:
					min = .055f;
					max = .075f;
					break;
				}
				break;
			case StrengthType.Heat:
				switch (this.strlvl) {
				case 1:
					min = .0075f;
					max = .0125f;
					break;
				case 2:
					min = .015f;
					max = .02f;
					break;
				case 3:
					min = .02f;
					max = .03f;
					break;
				case 4:
					min = .03f;
					max = .04f;
					break;
				}
				break;
			case StrengthType.Cold:
				switch (this.strlvl) {
				case 1:
					min = .005f;
					max = .01f;
					break;
				case 2:
					min = .0125f;
					max = .015f;
					break;
				case 3:
					min = .015f;
					max = .025f;
					break;
				case 4:
					min = .025f;
					max = .03f;
					break;
				}
				break;
			case StrengthType.Antibiotics:
				switch (this.strlvl) {
				case 1:
					min = .01f;
					max = .015f;
					break;
				case 2:
					min = .0175f;
					max = .025f;
					break;
				case 3:
					min = .0275f;
					max = .035f;
					break;
				case 4:
					min = .0375f;
					max = .05f;
					break;
				}
				break;
			}
			break;
		case Population.PopType.Hot:
			switch (this.strtype) {
			case StrengthType.Air:
				switch (this.strlvl) {
				case 1:
					min = .01f;
					max = .015f;
					break;
				case 2:
					min = .0175f;
					max = .025f;
					break;
				case 3:
					min = .0275f;
					max = .035f;
					break;
				case 4:
					min = .0375f;
					max = .05f;
					break;
				}
				break;
			case StrengthType.Water:
				switch (this.strlvl) {
				case 1:
					min = .0125f;
					max = .0175f;
					break;
				case 2:
					min = .02f;
					max = .03f;
					break;
				case 3:
					min = .03f;
					max = .04f;
					break;
				case 4:
					min = .04f;
					max = .06f;
					break;
				}
				break;
			case StrengthType.Heat:
				switch (this.strlvl) {
				case 1:
					min = .015f;
					max = .02f;
					break;
				case 2:
					min = .0275f;
					max = .035f;
					break;
				case 3:
					min = .035f;
					max = .055f;
					break;
				case 4:
					min = .055f;
					max = .075f;
					break;
				}
				break;
			case StrengthType.Cold:
				switch (this.strlvl) {
				case 1:
					min = .005f;
					max = .01f;
					break;
				case 2:
					min = .0125f;
					max = .015f;
					break;
				case 3:
					min = .015f;
					max = .025f;
					break;
				case 4:
					min = .025f;
					max = .03f;
					break;
				}
				break;
			case StrengthType.Antibiotics:
				switch (this.strlvl) {
				case 1:
					min = .0075f;
					max = .0125f;
					break;
				case 2:
					min = .015f;
					max = .02f;
					break;
				case 3:
					min = .02f;
					max = .03f;
					break;
				case 4:
					min = .03f;
					max = .04f;
					break;
				}
				break;
			}
			break;
		case Population.PopType.Cold:
			switch (this.strtype) {
			case StrengthType.Air:
				switch (this.strlvl) {
				case 1:
					min = .0125f;
					max = .0175f;
					break;
				case 2:
					min = .02f;
					max = .03f;
					break;
				case 3:
					min = .03f;
					max = .04f;
					break;
				case 4:
					min = .04f;
					max = .06f;
					break;
				}
				break;
			case StrengthType.Water:
				switch (this.strlvl) {
				case 1:
					min = .01f;
					max = .015f;
					break;
				case 2:
					min = .0175f;
					max = .025f;
					break;
				case 3:
					min = .0275f;
					max = .035f;
					break;
				case 4:
					min = .0375f;
					max = .05f;
					break;
				}
				break;
			case StrengthType.Heat:
				switch (this.strlvl) {
				case 1:
					min = .005f;
					max = .01f;
					break;
				case 2:
					min = .0125f;
					max = .015f;
					break;
				case 3:
					min = .015f;
					max = .025f;
					break;
				case 4:
					min = .025f;
					max = .03f;
					break;
				}
				break;
			case StrengthType.Cold:
				switch (this.strlvl) {
				case 1:
					min = .015f;
					max = .02f;
					break;
				case 2:
					min = .0275f;
					max = .035f;
					break;
				case 3:
					min = .035f;
					max = .055f;
					break;
				case 4:
					min = .055f;
					max = .075f;
					break;
				}
				break;
			case StrengthType.Antibiotics:
				switch (this.strlvl) {
				case 1:
					min = .0075f;
					max = .0125f;
					break;
				case 2:
					min = .015f;
					max = .02f;
					break;
				case 3:
					min = .02f;
					max = .03f;
					break;
				case 4:
					min = .03f;
					max = .04f;
					break;
				}
				break;
			}
			break;
		case Population.PopType.City:
			switch (this.strtype) {
			case StrengthType.Air:
				switch (this.strlvl) {
				case 1:
					min = .0125f;
					max = .0175f;
					break;
				case 2:
					min = .02f;
					max = .03f;
					break;
				case 3:
					min = .03f;
					max = .04f;
					break;
				case 4:
					min = .04f;
					max = .06f;
					break;
				}
				break;
			case StrengthType.Water:
				switch (this.strlvl) {
				case 1:
					min = .01f;
					max = .015f;
					break;
				case 2:
					min = .0175f;
					max = .025f;
					break;
				case 3:
					min = .0275f;
					max = .035f;
					break;
				case 4:
					min = .0375f;
					max = .05f;
					break;
				}
				break;
			case StrengthType.Heat:
				switch (this.strlvl) {
				case 1:
					min = .0075f;
					max = .0125f;
					break;
				case 2:
					min = .015f;
					max = .02f;
					break;
				case 3:
					min = .02f;
					max = .03f;
					break;
				case 4:
					min = .03f;
					max = .04f;
					break;
				}
				break;
			case StrengthType.Cold:
				switch (this.strlvl) {
				case 1:
					min = .005f;
					max = .01f;
					break;
				case 2:
					min = .0125f;
					max = .015f;
					break;
				case 3:
					min = .015f;
					max = .025f;
					break;
				case 4:
					min = .025f;
					max = .03f;
					break;
				}
				break;
			case StrengthType.Antibiotics:
				switch (this.strlvl) {
				case 1:
					min = .015f;
					max = .02f;
					break;
				case 2:
					min = .0275f;
					max = .035f;
					break;
				case 3:
					min = .035f;
					max = .055f;
					break;
				case 4:
					min = .055f;
					max = .075f;
					break;
				}
				break;
			}
			break;
		}
		// An unmatched target, type or level leaves both bounds at 0; the log flags it, and the
		// roll below then yields 0.
		if (max == 0f || min == 0f) {
			Debug.Log ("PERCENT NOT FOUND");
		}
		// Unity's float Random.Range can return either bound, so Hot with Heat level 4 rolls
		// between .055 and .075.
		finalDeathAmt = UnityEngine.Random.Range (min, max);
		// A roll of .06 becomes .063 with "gamma".
		if (UpgradeTracker.hasUnlocked ("gamma")) {
			float inc = finalDeathAmt * .05f;
			finalDeathAmt += inc;
		}
	}
		
	/// <summary>
	/// Infection percent per symptom level 1 to 3, e.g. Musculatory level 2 gives 4.5; other levels
	/// return 0.
	/// </summary>
	public static float findSymptomPercent(SymptomType type, int lvl){
		switch (type) {
        case SymptomType.Circulatory:
			switch (lvl) {
			case 1:
				return 1.5f;
			case 2:
				return 4f;
			case 3:
				return 6.5f;
			default:
				break;
			}
			break;
		case SymptomType.Digestive:
			switch (lvl) {
			case 1:
				return .5f;
			case 2:
				return 3f;
			case 3:
				return 5.5f;
			default:
				break;
			}
			break;
		case SymptomType.Musculatory:
			switch (lvl) {
			case 1:
				return 2f;
			case 2:
				return 4.5f;
			case 3:
				return 7f;
			default:
				break;
			}
			break;
		case SymptomType.Nervous:
			switch (lvl) {
			case 1:
				return 2.5f;
			case 2:
				return 5f;
			case 3:
				return 7.5f;
			default:
				break;
			}
			break;
		case SymptomType.Respiratory:
			switch (lvl) {
			case 1:
				return 1f;
			case 2:
				return 3.5f;
			case 3:
				return 6f;
			default:
				break;
			}
			break;
		}
		return 0f;
	}

    /// <summary>
    /// Decrements by one with no floor, so the value keeps going below zero if ticks continue.
    /// </summary>
    public override void storageTick(){
        timeLeft--;
    }

    /// <summary>
    /// Besides resetting the countdown, this marks the strain finished.
    /// </summary>
    public override void setStorageTime(int time){
        timeLeft = time;
        finished = true;
    }

    public override Population.PopType getTarget()
    {
        return this.target;
    }

    /// <summary>
    /// Every call re-rolls finalDeathAmt, so retargeting, even to the same type, replaces any
    /// earlier roll and any event bonus already applied to it.
    /// </summary>
    public override void setTarget(Population.PopType type)
    {
        this.target = type;
        setMinMaxDeathPercent();
    }

    /// <summary>
    /// Enum names are printed directly, e.g. "Water, lvl 2    Nervous, lvl 1".
    /// </summary>
    public override string getProperties()
    {
        string s = string.Empty;
        s += this.strtype + ", lvl " + this.strlvl;
        if(this.hasSymptom){
            s += "    ";
            s += this.symptype + ", lvl " + this.symplvl;
        }
        return s;
    }

    /// <summary>
    /// Four times the price, e.g. 5100 gives 20400.
    /// </summary>
    public override float getValue()
    {
        return this.price * 4f;
    }

    /// <summary>
    /// Shows the general kill range from the tables, not the rolled finalDeathAmt; an Air level 1
    /// strain with no symptom reads "Infect: 0%" then "Kill: 1-2%".
    /// </summary>
    public override string getEstimations()
    {
        string s = string.Empty;
		s += "Infect: " + this.maxInfect + "%";
        s += "           ";
        s += "Kill: " + this.minDeath + "-" + this.maxDeath + "%";
        return s;
    }

    public override int getTimeLeft()
    {
        return timeLeft;
    }

    public override bool isFinished(){
        return finished;
    }

    public override int getPrice()
    {
        return price;
    }
    /// <summary>
    /// A later addSymptom call recomputes price and discards this value.
    /// </summary>
    public override void setPrice(int price)
    {
        this.price = price;
    }
    public StrengthType getStrengthType()
    {
        return this.strtype;
    }

    public int getStrengthlvl()
    {
        return this.strlvl;
    }

    public SymptomType getSymptomType()
    {
        return this.symptype;
    }

    public int getSymptomlvl()
    {
        return this.symplvl;
    }

    public Sprite getSprite()
    {
        return this.image;
    }

    /// <summary>
    /// Only the first constructor assigns name; strains built by the other constructors return
    /// null.
    /// </summary>
    public override string getName(){
		return name;
	}

}
