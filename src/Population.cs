/*
 * Simulates five regions, each with living, infected and dead counts, under lists of active
 * viruses and vaccines. Each tick applies every virus to its target region, then every vaccine. It
 * then sets wonGame when the summed infected count is zero or less, or when fewer than 1500 people
 * are alive. Each application adds 0.05 to that item's progress and drops it from its list once
 * progress reaches 1. Running infected, killed and cured totals feed the score getters until
 * resetJudgeScores clears them. The best-type helpers map regions to virus and vaccine types.
 */
using UnityEngine;
using System.Collections;

public class Population {
	private int countryLiving;
	private int countryInfected;
	private int countryDead;

	private int tropicalLiving;
	private int tropicalInfected;
	private int tropicalDead;

	private int hotLiving;
	private int hotInfected;
	private int hotDead;

	private int coldLiving;
	private int coldInfected;
	private int coldDead;

	private int cityLiving;
	private int cityInfected;
	private int cityDead;

	private int totInfected;
	private int totKilled;
	private int totCured;

	public bool wonGame;

	public enum PopType{
		Country,
		Tropical,
		Hot,
		Cold,
		City
	}

	/// <summary>
	/// Entries are cast to Virus or Vaccine when used, so each list may hold only its own type.
	/// </summary>
	private ArrayList viruses;
	private int virusesSize;
	private ArrayList vaccines;
	private int vaccineSize;

	/// <summary>
	/// Every per-tick amount is scaled by this base count, whatever a region's actual population.
	/// The three rates are per-tick fractions, and each is also the progress step per application.
	/// </summary>
	private int regionSize = 1400000000;
	private float infectRate = .05f;
	private float deathRate = .05f;
	private float vaccinateRate = .05f;

	/// <summary>
	/// A new game starts every region with about half its living people infected, nobody dead, and
	/// empty virus and vaccine lists.
	/// </summary>
	public Population () {
		countryLiving = 1409034011;
		countryInfected = 704508032;
		countryDead = 0;
		
		tropicalLiving = 1406300410;
		tropicalInfected = 703140260;
		tropicalDead = 0;
		
		hotLiving = 1400000000;
		hotInfected = 700000000;
		hotDead = 0;
		
		coldLiving = 1400000000;
		coldInfected = 700000000;
		coldDead = 0;
		
		cityLiving = 1400000000;
		cityInfected = 700000000;
		cityDead = 0;
		
		totCured = 0;
		totKilled = 0;
		totInfected = 0;

		viruses = new ArrayList ();
		vaccines = new ArrayList ();
	}

	/// <summary>
	/// Restores a saved state. The passed lists are kept as the same ArrayList objects, and wonGame
	/// starts false.
	/// </summary>
	public Population (int couL, int couI, int couD, 
	                   int tL, int tI, int tD,
	                   int hL, int hI, int hD,
	                   int cL, int cI, int cD,
	                   int ciL, int ciI, int ciD,
	                   ArrayList virs, ArrayList vacs,
	                   int totK, int totI, int totC) {
		countryLiving = couL;
		countryInfected = couI;
		countryDead = couD;
		
		tropicalLiving = tL;
		tropicalInfected = tI;
		tropicalDead = tD;
		
		hotLiving = hL;
		hotInfected = hI;
		hotDead = hD;
		
		coldLiving = cL;
		coldInfected = cI;
		coldDead = cD;
		
		cityLiving = ciL;
		cityInfected = ciI;
		cityDead = ciD;
		
		viruses = virs;
		vaccines = vacs;

		totCured = totC;
		totKilled = totK;
		totInfected = totI;
	}

	/// <summary>
	/// Viruses act before vaccines in the same tick. getCuredPopulation minus getTotalPopulation
	/// equals minus the summed infected, so the first test passes once total infection is zero or
	/// less. Nothing here sets wonGame back to false.
	/// </summary>
	public void tick(){
		Infect ();
		Vaccinate ();
		if (getCuredPopulation () >= getTotalPopulation ()) {
			wonGame = true;
		} else if (getTotalPopulation () < 1500) {
			wonGame = true;
		}
	}

	private void Infect(){
		// Walks from the end because infectRegion may remove the current virus; going backwards
		// keeps the remaining lower indexes valid.
		for(int i = viruses.Count - 1; i >= 0; i--){
			if(IsNull((VirVac) viruses[i])) continue;
			infectRegion((Virus)viruses [i]);
		}
	}

	private void infectRegion(Virus vir){
		// Example: maxInfect 50 gives 0.05 × 0.5 × 1,400,000,000 = 35,000,000 infected. killAmt
		// scales finalDeathAmt the same way but without the division by 100. Killed people leave
		// both living and infected in the target region and join its dead. The int casts truncate,
		// and nothing keeps the counts at or above zero.
		int infectAmt = (int)(infectRate * (vir.maxInfect / 100.0f) * regionSize);
		int killAmt = (int)(deathRate * vir.finalDeathAmt * regionSize);
		switch(vir.getTarget()){
		case PopType.City: cityInfected += infectAmt; 
			cityLiving -= killAmt; cityInfected -= killAmt; cityDead += killAmt;break;
		case PopType.Country: countryInfected += infectAmt; 
			countryLiving -= killAmt; countryInfected -= killAmt; countryDead += killAmt;break;
		case PopType.Cold: coldInfected += infectAmt; 
			coldLiving -= killAmt; coldInfected -= killAmt; coldDead += killAmt;break;
		case PopType.Hot: hotInfected += infectAmt; 
			hotLiving -= killAmt; hotInfected -= killAmt; hotDead += killAmt;break;
		case PopType.Tropical: tropicalInfected += infectAmt; 
			tropicalLiving -= killAmt; tropicalInfected -= killAmt; tropicalDead += killAmt;break;
		}
		totKilled += killAmt;
		totInfected += infectAmt;
		// Progress rises by 0.05 per tick, so a virus whose counter starts at 0 is dropped after
		// about 20 ticks.
		vir.curInfected += infectRate;
		if(vir.curInfected >= 1){
			removeVirus(vir);
		}
	}

	private void Vaccinate(){
		for(int i = vaccines.Count - 1; i >= 0; i--){
			if(IsNull((VirVac) vaccines[i])) continue;
			vaccinateRegion((Vaccine)vaccines [i]);
		}
	}
	
	/// <summary>
	/// Cures reduce only the region's infected count; living and dead are untouched. curePercent is
	/// scaled without the division by 100 used for maxInfect.
	/// </summary>
	private void vaccinateRegion(Vaccine vac){
		int cureAmt = (int)(vaccinateRate * vac.curePercent * regionSize);
		switch(vac.getTarget()){
		case PopType.City: cityInfected -= cureAmt;break;
		case PopType.Country: countryInfected -= cureAmt;break;
		case PopType.Cold: coldInfected -= cureAmt;break;
		case PopType.Hot: hotInfected -= cureAmt;break;
		case PopType.Tropical: tropicalInfected -= cureAmt;break;
		}
		totCured += cureAmt;
		vac.curCured += vaccinateRate;
		if(vac.curCured >= 1){
			removeVaccine(vac);
		}
	}

	/// <summary>
	/// Anything that is not a Vaccine is cast to Virus, so any other VirVac type throws
	/// InvalidCastException here.
	/// </summary>
	public void AddVirVac(VirVac toAdd){
		if (toAdd is Vaccine) {
			Vaccine toAddVac = (Vaccine)toAdd;
			vaccines.Add (toAddVac);
		} else {
			Virus toAddVir = (Virus)toAdd;
			viruses.Add(toAddVir);
		}
	}

	private void removeVirus(Virus vir){
		viruses.Remove (vir);
	}

	private void removeVaccine(Vaccine vac){
		vaccines.Remove (vac);
	}


	public int getNumVirus(){
		return viruses.Count;
	}

	/// <summary>
	/// An index at or past the end returns null; a negative index throws from ArrayList.
	/// </summary>
	public Virus GetVirus(int index){
		if(index >= viruses.Count){
			return null;
		}
		return (Virus)viruses [index];
	}

	public int getNumVaccine(){
		return vaccines.Count;
	}

	/// <summary>
	/// Returns the larger of total infected and total killed since the last resetJudgeScores.
	/// </summary>
	public int getTopEvilScore(){
		if (totInfected > totKilled) {
			return totInfected;
		} else {
			return totKilled;
		}
	}

	public int getTotKilled(){
		return totKilled;
	}

	public int getTotInfected(){
		return totInfected;
	}

	public int getCureScore(){
		return totCured;
	}

	public void resetJudgeScores(){
		totCured = 0;
		totInfected = 0;
		totKilled = 0;
	}


	public Vaccine GetVaccine(int index){
		if(index >= vaccines.Count){
			return null;
		}
		return (Vaccine)vaccines [index];
	}





	public int getCountryLiving(){
		return countryLiving;
	}

	public int getCountryInfected(){
		return countryInfected;
	}

	public int getCountryDead(){
		return countryDead;
	}

	public int getTropicalLiving(){
		return tropicalLiving;
	}
	
	public int getTropicalInfected(){
		return tropicalInfected;
	}
	
	public int getTropicalDead(){
		return tropicalDead;
	}

	public int getHotLiving(){
		return hotLiving;
	}
	
	public int getHotInfected(){
		return hotInfected;
	}
	
	public int getHotDead(){
		return hotDead;
	}

	public int getColdLiving(){
		return coldLiving;
	}
	
	public int getColdInfected(){
		return coldInfected;
	}
	
	public int getColdDead(){
		return coldDead;
	}

	public int getCityLiving(){
		return cityLiving;
	}

	public int getCityInfected(){
		return cityInfected;
	}

	public int getCityDead(){
		return cityDead;
	}


	/// <summary>
	/// Picks the region with the most infected and returns the vaccine category that bestPopulation
	/// maps to it. Regions are checked in the order Country, Tropical, Hot, Cold, City, and strict
	/// comparisons keep the earlier region on a tie.
	/// </summary>
	public Vaccine.Category getBestVaccineType(){
		Vaccine.Category bestChoice = Vaccine.Category.Tornado;
		long bestPoints = countryInfected;
		if ((long) tropicalInfected > bestPoints) {
			bestPoints = tropicalInfected; 
			bestChoice = Vaccine.Category.Spark;
		}
		if ((long) hotInfected > bestPoints) {
			bestPoints = hotInfected; 
			bestChoice = Vaccine.Category.Cascade;
		}
		if ((long) coldInfected > bestPoints) {
			bestPoints = coldInfected; 
			bestChoice = Vaccine.Category.Polar;
		}
		if ((long) cityInfected > bestPoints) {
			bestChoice = Vaccine.Category.Influx;
		}
		return bestChoice;
	}

	/// <summary>
	/// Picks the region with the most living people who are not infected, computed as long, and
	/// returns the virus type that bestPopulation maps to it. Ties keep the earlier region.
	/// </summary>
	public Virus.StrengthType getBestVirusType(){
		Virus.StrengthType bestChoice = Virus.StrengthType.Air;
		long bestPoints = (long)countryLiving - countryInfected;
		if ((long)tropicalLiving - tropicalInfected > bestPoints) {
			bestPoints = (long)tropicalLiving - tropicalInfected; 
			bestChoice = Virus.StrengthType.Water;
		}
		if ((long)hotLiving - hotInfected > bestPoints) {
			bestPoints = (long)hotLiving - hotInfected; 
			bestChoice = Virus.StrengthType.Heat;
		}
		if ((long)coldLiving - coldInfected > bestPoints) {
			bestPoints = (long)coldLiving - coldInfected; 
			bestChoice = Virus.StrengthType.Cold;
		}
		if ((long)cityLiving - cityInfected > bestPoints) {
			bestChoice = Virus.StrengthType.Antibiotics;
		}
		return bestChoice;
	}






	public long getTotalPopulation(){
		long total = countryLiving;
		total += tropicalLiving;
		total += hotLiving;
		total += coldLiving;
		total += cityLiving;
		return total;
	}

	public long getInfectedPopulation(){
		long total = countryInfected;
		total += tropicalInfected;
		total += hotInfected;
		total += coldInfected;
		total += cityInfected;
		return total;
	}

	/// <summary>
	/// Sums living minus infected per region, so this is the uninfected part of the living, not the
	/// totCured score.
	/// </summary>
	public long getCuredPopulation(){
		long total = (long)countryLiving - countryInfected;
		total += (long)tropicalLiving - tropicalInfected;
		total += (long)hotLiving - hotInfected;
		total += (long)coldLiving - coldInfected;
		total += (long)cityLiving - cityInfected;
		return total;
	}

	public long getDeadPopulation(){
		long total = countryDead;
		total += tropicalDead;
		total += hotDead;
		total += coldDead;
		total += cityDead;
		return total;
	}


	/// <summary>
	/// This is the inverse of the choice made in getBestVirusType. Any enum value outside the five
	/// named types falls back to City.
	/// </summary>
	public static PopType bestPopulation(Virus.StrengthType type){
		switch(type){
		case Virus.StrengthType.Air:
			return PopType.Country;
		case Virus.StrengthType.Water:
			return PopType.Tropical;
		case Virus.StrengthType.Heat:
			return PopType.Hot;
		case Virus.StrengthType.Cold:
			return PopType.Cold;
		case Virus.StrengthType.Antibiotics:
			return PopType.City;
		}
		return PopType.City;
	}

	public static PopType bestPopulation(Vaccine.Category type){
		switch(type){
		case Vaccine.Category.Tornado:
			return PopType.Country;
		case Vaccine.Category.Spark:
			return PopType.Tropical;
		case Vaccine.Category.Cascade:
			return PopType.Hot;
		case Vaccine.Category.Polar:
			return PopType.Cold;
		case Vaccine.Category.Influx:
			return PopType.City;
		}
		return PopType.City;
	}

/// <summary>
/// Treats an entry as absent when calling getName throws. A null entry throws
/// NullReferenceException, and any other exception from getName is read the same way.
/// </summary>
private bool IsNull(VirVac obj)
{
	try {
		obj.getName();
		return false;
	} catch (System.Exception) {
		return true;
	}
}

}
