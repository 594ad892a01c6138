/*
 * Plays the lab screens as a player would, through a Session's named clicks and waits, and checks
 * what Show reports for texts and button states, along with the player's money, storage and chem
 * points and the loaded scene. The first four tests walk virus creation, vaccine creation,
 * amplification and the liquid mini-game from start to finish. The last three build Virus, Vaccine
 * and VacComponent objects directly to pin down prices, days and kill or cure ranges, calling
 * UpgradeTracker.setNew around their unlocks so that an unlock made in one test does not reach the
 * next.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CreationTests
{
	/// <summary>
	/// Looked up on every read rather than cached, so each use reaches whatever GameEngine is live
	/// at that moment.
	/// </summary>
	static GameEngine Engine => Session.Find<GameEngine>();

	/// <summary>A new game, its lobby tutorial dismissed, at the Lab.</summary>
	static Session AtLab(int seed = 1)
	{
		// The half-second wait runs frames so the scene load asked for by the Lab click has
		// happened before the scene name is checked.
		Session s = new Session(seed).NewGame().Do("click GameEngine.surrogateButton", "click LabMain.Lab", "wait 0.5");
		Assert.Equal("Lab", Application.loadedLevelName);
		return s;
	}

	[Fact]
	public void VirusCreationShowsPriceDaysAndEstimatesThenPaysStoresAndOpensTheLiquidGame()
	{
		Session s = AtLab().Do("click LabMenu.CreateVirus", "wait 0.5", "click CreateVirusMenu.Strength");
		const string M = "CreateVirusMenu";
		// toHeatbut is locked until a strength type is chosen; choosing type 1 then opens level 1
		// but keeps level 2 locked.
		Assert.Equal("not interactable", s.Show(M, "toHeatbut"));
		s.Do("click CreateVirusMenu.SetStrengthType 1");
		Assert.Equal("interactable", s.Show(M, "strlvl1but"));
		Assert.Equal("not interactable", s.Show(M, "strlvl2but"));
		s.Do("click CreateVirusMenu.SetStrengthLvl 1");
		// The strength alone costs $250 and 2 days; the symptom below adds $100 and 1 day, which
		// gives the $350 and 3 DAYS checked once it is added.
		Assert.Equal("$250", s.Show(M, "strCostText"));
		Assert.Equal("2 DAYS", s.Show(M, "virTimeText"));
		Assert.Equal("1-2%", s.Show(M, "strDeathEstText"));
		s.Do("click CreateVirusMenu.CreateStrength", "click CreateVirusMenu.Symptoms",
			"click CreateVirusMenu.SetSymptomTypeButton 2", "click CreateVirusMenu.SetSymptomLvlButton 1");
		Assert.Equal("$100", s.Show(M, "sympCostText"));
		Assert.Equal("0.5%", s.Show(M, "sympInfectText"));
		Assert.Equal("1 DAYS", s.Show(M, "sympTimeText"));
		// Leaving without adding drops the level, so the reopened panel cannot add until one is picked.
		s.Do("click CreateVirusMenu.SymptomsBack", "click CreateVirusMenu.Symptoms");
		Assert.Equal("not interactable", s.Show(M, "addsymptom"));
		s.Do("click CreateVirusMenu.SetSymptomLvlButton 1", "click CreateVirusMenu.AddSymptom");
		// The death range comes from the strength and the infect rate from the symptom, each
		// carried into the totals unchanged.
		Assert.Equal("$350", s.Show(M, "virCostText"));
		Assert.Equal("3 DAYS", s.Show(M, "ProdTimeText"));
		Assert.Equal("1-2%", s.Show(M, "DeathEstText"));
		Assert.Equal("0.5%", s.Show(M, "InfectEstText"));
		Assert.Equal("interactable", s.Show(M, "createbut"));

		// A full storage refuses the virus with the notice and takes no money.
		Storage storage = Engine.player.storage;
		// One stored virus is enough to bring up the full-storage notice here, so this new game's
		// storage holds a single item.
		storage.addVirVac(new Virus(Virus.StrengthType.Water, 1, null));
		s.Do("click CreateVirusMenu.CreateVirus");
		Assert.Equal("Oops! Looks like your storage is full! Sell or throw away one of your creations to make room!", s.Show("GameEngine", "tutText"));
		// The funds still show the starting $5000, and the scene stays on VirusCreation instead of
		// moving on.
		Assert.Equal("$5000", s.Show(M, "fundsText"));
		Assert.Equal("VirusCreation", Application.loadedLevelName);

		storage.removeVirVac(0);
		// tutOkay closes the notice before the second try, and the price then comes off: 5000 −
		// 350 = 4650.
		s.Do("click GameEngine.tutOkay", "click CreateVirusMenu.CreateVirus");
		Assert.Equal(4650, Engine.player.getMoney());
		Virus made = (Virus)storage.getStored(0);
		// Strength type 1 reads back as Air and symptom type 2 as Digestive, and the three days
		// match ProdTimeText.
		Assert.Equal("Air, lvl 1    Digestive, lvl 1", made.getProperties());
		Assert.Equal(3, made.getTimeLeft());
		Assert.Equal("LiquidGame", Application.loadedLevelName);
	}

	/// <summary>Picks a body, its type and level (with the level buttons' CheckForStrAdd), and adds it.</summary>
	static Session Body(Session s, string select, string type, int lvl)
	{
		// Each body needs these six clicks in this order: slot, strength panel, type, level,
		// CheckForStrAdd, then AddComponent.
		const string M = "click CreateVaccineMenu.";
		return s.Do(M + select, M + "Strength", M + "StrengthType " + type, M + "StrengthLevel " + lvl, M + "CheckForStrAdd", M + "AddComponent");
	}

	[Fact]
	public void VaccineCreationBuildsThreeBodiesKeepsADraftThenPaysStoresAndOpensTheLiquidGame()
	{
		Session s = AtLab().Do("click LabMenu.CreateVaccine", "wait 0.5");
		const string M = "CreateVaccineMenu";
		// The extra 10000 on top of the 5000 start is what lets the $5700 serum be paid: 15000 −
		// 5700 = 9300 at the end.
		Engine.player.giveMoney(10000);
		s.Do("click CreateVaccineMenu.Strength", "click CreateVaccineMenu.StrengthType tornado", "click CreateVaccineMenu.StrengthLevel 1", "click CreateVaccineMenu.CheckForStrAdd");
		Assert.Equal("not interactable", s.Show(M, "strlvl2"));
		Assert.Equal("$100", s.Show(M, "strcosttext"));
		Assert.Equal("1-2%", s.Show(M, "stresttext"));
		Assert.Equal("2 Days", s.Show(M, "strprodtext"));
		s.Do("click CreateVaccineMenu.AddComponent");
		Assert.Equal("$100", s.Show(M, "costtext"));
		// Clear drops the draft: the screen comes back empty.
		s.Do("click CreateVaccineMenu.ClearAndExit", "wait 0.5", "click LabMenu.CreateVaccine", "wait 0.5");
		// The cleared cost text is an empty string, not $0.
		Assert.Equal("", s.Show(M, "costtext"));

		// Tornado level 1 costs $100, so the three-body total of $700 puts the cascade body at
		// $500; three ranges of 1-2% each sum to 3-6%.
		Body(Body(Body(s, "SelectUpper", "tornado", 1), "SelectMiddle", "cascade", 1), "SelectLower", "tornado", 1);
		Assert.Equal("$700", s.Show(M, "costtext"));
		Assert.Equal("3-6%", s.Show(M, "strengthtext"));
		Assert.Equal("2 Days", s.Show(M, "prodtimetext"));
		Assert.Equal("interactable", s.Show(M, "createSerum"));
		// Amplification level 1 on the upper slot adds $5000; removing slot 3, the lower tornado,
		// takes $100 off and locks createSerum until that slot is filled again.
		s.Do("click CreateVaccineMenu.SelectUpper", "click CreateVaccineMenu.Amplification", "click CreateVaccineMenu.setAmp 1");
		Assert.Equal("$5700", s.Show(M, "costtext"));
		string cure = s.Show(M, "strengthtext");
		s.Do("click CreateVaccineMenu.Remove 3");
		Assert.Equal("$5600", s.Show(M, "costtext"));
		Assert.Equal("not interactable", s.Show(M, "createSerum"));

		// The saved draft, amplification included, is there on the next visit.
		s.Do("click CreateVaccineMenu.SaveandExit", "wait 0.5", "click LabMenu.CreateVaccine", "wait 0.5");
		Assert.Equal("$5600", s.Show(M, "costtext"));
		Body(s, "SelectLower", "tornado", 1);
		Assert.Equal(cure, s.Show(M, "strengthtext"));

		Storage storage = Engine.player.storage;
		storage.addVirVac(new Virus(Virus.StrengthType.Water, 1, null));
		s.Do("click CreateVaccineMenu.CreateVaccine");
		Assert.Equal("Oops! Looks like your storage is full! Sell or throw away one of your creations to make room!", s.Show("GameEngine", "tutText"));
		Assert.Equal(15000, Engine.player.getMoney());

		storage.removeVirVac(0);
		s.Do("click GameEngine.tutOkay", "click CreateVaccineMenu.CreateVaccine");
		Assert.Equal(9300, Engine.player.getMoney());
		Vaccine made = (Vaccine)storage.getStored(0);
		Assert.Equal("Tornado, lvl 1       Cascade, lvl 1       Tornado, lvl 1", made.getProperties());
		Assert.Equal("Cure: " + cure, made.getEstimations());
		Assert.Equal(2, made.getTimeLeft());
		// The saved draft is gone once the vaccine is made.
		Assert.Null(Engine.player.getSavedVacTop());
		Assert.Equal("LiquidGame", Application.loadedLevelName);
	}

	[Fact]
	public void AmplificationIsCountedOnceReplacedWhenChangedAndLeavesWithItsBody()
	{
		Session s = AtLab().Do("click LabMenu.CreateVaccine", "wait 0.5");
		const string M = "CreateVaccineMenu";
		Body(Body(Body(s, "SelectUpper", "tornado", 1), "SelectMiddle", "cascade", 1), "SelectLower", "tornado", 1);
		s.Do("click CreateVaccineMenu.SelectUpper", "click CreateVaccineMenu.Amplification", "click CreateVaccineMenu.setAmp 1");
		// Each amp level adds half a point to both ends of the range: level 1 turns 3-6% into
		// 3.5-6.5%, level 0 drops it back, and level 2 gives 4-7%.
		Assert.Equal("3.5-6.5%", s.Show(M, "strengthtext"));
		s.Do("click CreateVaccineMenu.Amplification", "click CreateVaccineMenu.setAmp 0");
		Assert.Equal("3-6%", s.Show(M, "strengthtext"));
		s.Do("click CreateVaccineMenu.Amplification", "click CreateVaccineMenu.setAmp 2");
		// A body put in an amplified slot takes its amp.
		Body(s, "SelectUpper", "tornado", 1);
		Assert.Equal("4-7%", s.Show(M, "strengthtext"));
		s.Do("click CreateVaccineMenu.Remove 1");
		// The upper body leaves with its amp: 600 is the cascade's 500 plus the lower tornado's
		// 100, with no amp cost left, and a fresh upper body comes back at $700 and 3-6%.
		Assert.Equal("$600", s.Show(M, "costtext"));
		Assert.False(Session.Get<Image>(Session.Find<CreateVaccineMenu>(), "upperampimg").enabled);
		Body(s, "SelectUpper", "tornado", 1);
		Assert.Equal("$700", s.Show(M, "costtext"));
		Assert.Equal("3-6%", s.Show(M, "strengthtext"));
	}

	/// <summary>Presses that fill each tube to its arrow (the arrows are on screen; the buttons' amounts are read).</summary>
	static int[] Solve(LiquidGameBrain brain)
	{
		// buttonValues is indexed [button, tube]: v[b, t] is what one press of button b adds to
		// tube t.
		int[,] v = Session.Get<int[,]>(brain, "buttonValues");
		// goal[t − 1] is the index in arrowPos whose height matches the on-screen height of arrow
		// t.
		int[] goal = Enumerable.Range(1, 4).Select(t => System.Array.FindIndex(brain.arrowPos, p => p.position.y == Session.Get<Image>(brain, "arrow" + t).rectTransform.position.y)).ToArray();
		// Each candidate c from 0 to 4095 packs four press counts of 0 to 7, three bits per
		// button, with button b's count at (c >> 3b) & 7. The first c whose summed values equal
		// the goal in all four tubes wins, and First throws if none does. For example, c = 66
		// means button 0 twice and button 2 once.
		int n = Enumerable.Range(0, 4096).First(c => Enumerable.Range(0, 4).All(t => Enumerable.Range(0, 4).Sum(b => (c >> 3 * b & 7) * v[b, t]) == goal[t]));
		// The counts are unpacked into a list of presses, all of button 0's presses first, so c =
		// 66 gives [0, 0, 2].
		return Enumerable.Range(0, 4).SelectMany(b => Enumerable.Repeat(b, n >> 3 * b & 7)).ToArray();
	}

	[Fact]
	public void LiquidGameTeachesThenIsWonForPointsLostOnTimeAndReturnsToTheLab()
	{
		Session s = new Session(3).NewGame().Do("click GameEngine.surrogateButton", "click LabMain.LoadLiquidGame", "wait 0.5");
		const string M = "LiquidGameBrain";
		Assert.Equal("15", s.Show(M, "chemPointsText"));
		s.Do("click LiquidGameBrain.secOkay", "click LiquidGameBrain.secOkay", "wait 1");
		Assert.Equal("inactive", s.Show(M, "secGUI"));
		s.Do("click LiquidGameBrain.pressButton 0");
		Assert.Equal("interactable", s.Show(M, "reset"));
		s.Do("click LiquidGameBrain.Reset");
		Assert.Equal("not interactable", s.Show(M, "reset"));
		Assert.Equal("interactable", s.Show(M, "moreTime"));
		// Buying time costs 5 points: the shown points drop from 15 to 10, and the button locks
		// after one purchase.
		s.Do("click LiquidGameBrain.addTime", "wait 0.5");
		Assert.Equal("not interactable", s.Show(M, "moreTime"));
		Assert.Equal("10", s.Show(M, "chemPointsText"));
		s.Do("click LiquidGameBrain.pressButton 1", "click LiquidGameBrain.pressButton 3", "wait 2");
		Assert.Equal("Well done! You've earned 10 chem points!", s.Show(M, "secText"));
		Assert.Equal("active", s.Show(M, "secGUI"));
		// The player's 20 is the 10 left after buying time plus the 10 earned.
		Assert.Equal(20, Engine.player.getChemPoints());
		s.Do("click LiquidGameBrain.secOkay");
		Assert.Equal("Lab", Application.loadedLevelName);

		// A normal round, won by filling each tube to its arrow: half a point per second left.
		s.Do("click LabMenu.Back", "wait 0.5", "click LabMain.LoadLiquidGame", "wait 0.5", "click LiquidGameBrain.secOkay");
		foreach (int b in Solve(Session.Find<LiquidGameBrain>())) s.Do("click LiquidGameBrain.pressButton " + b);
		s.Do("wait 2");
		Assert.Equal("Well done! You've earned 14 chem points!", s.Show(M, "secText"));
		// Chem points add up across rounds: 20 from the first round plus 14 is 34.
		Assert.Equal(34, Engine.player.getChemPoints());
		s.Do("click LiquidGameBrain.secOkay");

		// A round lost on time, after a reset and ten more seconds bought for five points.
		s.Do("click LabMenu.Back", "wait 0.5", "click LabMain.LoadLiquidGame", "wait 0.5", "click LiquidGameBrain.secOkay");
		// Only the first press of the solution is made before the reset, so the board is left
		// unsolved and the reset button locks again.
		s.Do("click LiquidGameBrain.pressButton " + Solve(Session.Find<LiquidGameBrain>())[0], "click LiquidGameBrain.Reset", "wait 10");
		Assert.Equal("not interactable", s.Show(M, "reset"));
		Assert.Equal("interactable", s.Show(M, "moreTime"));
		// With the ten bought seconds the round is still running 39 seconds in (10 + 29) and is
		// over by 42; the points go 34 − 5 − 15 = 14.
		s.Do("click LiquidGameBrain.addTime", "wait 29");
		Assert.Equal("inactive", s.Show(M, "secGUI"));
		s.Do("wait 3");
		Assert.Equal("Oh no! You ran out of time! You've lost 15 Chem Points!", s.Show(M, "secText"));
		Assert.Equal("active", s.Show(M, "secGUI"));
		Assert.Equal(14, Engine.player.getChemPoints());
		s.Do("click LiquidGameBrain.secOkay");
		Assert.Equal("Lab", Application.loadedLevelName);

		// Fewer points than the price keep the more-time button locked.
		Engine.player.setChemPoints(4);
		// The 10.5-second wait passes the 10 seconds after which the button was open in the round
		// above, so the lock here comes from having only 4 points.
		s.Do("click LabMenu.Back", "wait 0.5", "click LabMain.LoadLiquidGame", "wait 0.5", "click LiquidGameBrain.secOkay", "wait 10.5");
		Assert.Equal("not interactable", s.Show(M, "moreTime"));
	}

	[Theory]
	[InlineData(Virus.StrengthType.Air, 2, Virus.SymptomType.Digestive, 1, false, 2600, 4)]
	[InlineData(Virus.StrengthType.Antibiotics, 4, Virus.SymptomType.None, 0, true, 100000, 4)]
	[InlineData(Virus.StrengthType.Cold, 5, Virus.SymptomType.Nervous, 3, true, 100000, 8)]
	public void VirusPriceAndDaysAddStrengthAndSymptomAndResearchTakesADayOff(Virus.StrengthType str, int lvl, Virus.SymptomType symp, int symLvl, bool research, int price, int days)
	{
		new Session();
		UpgradeTracker.setNew();
		if (research) UpgradeTracker.unlock("research");
		Virus v = new Virus(str, lvl, null);
		if (symp != Virus.SymptomType.None) v.addSymptom(symp, symLvl);
		// The unlock is cleared again before the assertions, so the day that research takes off
		// must be fixed when the virus is built, not when its days are read.
		UpgradeTracker.setNew();
		Assert.Equal(price, v.getPrice());
		Assert.Equal(days, v.getTimeLeft());
		Assert.Equal(price * 4f, v.getValue());
	}

	[Fact]
	public void KillRangesAreRolledByTargetAndGammaAddsFivePercent()
	{
		new Session(7);
		UpgradeTracker.setNew();
		Virus v = new Virus(Virus.StrengthType.Air, 2, null);
		v.addSymptom(Virus.SymptomType.Nervous, 2);
		// Adding Nervous 2 to Air 2 gives 5% infect and a 1.75-3.5% kill range before any target
		// is set.
		Assert.Equal("Infect: 5%           Kill: 1.75-3.5%", v.getEstimations());
		Assert.InRange(new Virus(Virus.StrengthType.Air, 1, Population.PopType.Country).finalDeathAmt, .015f, .02f);
		Assert.InRange(new Virus(Virus.StrengthType.Heat, 4, Population.PopType.Hot).finalDeathAmt, .055f, .075f);
		Assert.InRange(new Virus(Virus.StrengthType.Cold, 3, Population.PopType.City).finalDeathAmt, .015f, .025f);
		UpgradeTracker.unlock("gamma");
		// Gamma scales by 1.05: the Country range .015-.02 becomes .01575-.021, infect 5 becomes
		// 5.25, and 1.75-3.5% becomes 1.8375-3.675%.
		Assert.InRange(new Virus(Virus.StrengthType.Air, 1, Population.PopType.Country).finalDeathAmt, .01575f, .021f);
		v.addSymptom(Virus.SymptomType.Nervous, 2);
		Assert.Equal(5.25, v.maxInfect, 4);
		Assert.Equal("Infect: 0%           Kill: 1.8375-3.675%", new Virus(Virus.StrengthType.Air, 2, 2500, 3, false).getEstimations());
		UpgradeTracker.setNew();
	}

	[Fact]
	public void VaccinePartsSumPriceAndCureTheHighestLevelSetsTheDaysAndAmpsAddHalfAPoint()
	{
		new Session(5);
		UpgradeTracker.setNew();
		VacComponent.CompSprite none = new VacComponent.CompSprite(null, 1f);
		VacComponent top = new VacComponent(Vaccine.Category.Tornado, 1, none), mid = new VacComponent(Vaccine.Category.Spark, 2, none),
			bot = new VacComponent(Vaccine.Category.Polar, 1, none);
		Vaccine vac = new Vaccine(top, mid, bot);
		// The three parts' prices add to 8100, and the 2.25-7.5% cure estimate is for the whole
		// vaccine before a target is set.
		Assert.Equal(8100, vac.getPrice());
		Assert.Equal(3, vac.getTimeLeft());
		Assert.Equal("Cure: 2.25-7.5%", vac.getEstimations());
		vac.setTarget(Population.PopType.Country);
		Assert.InRange(top.curePercent, .015f, .02f);
		Assert.InRange(mid.curePercent, .01f, .02f);
		Assert.InRange(bot.curePercent, .005f, .01f);
		Assert.Equal(top.curePercent + mid.curePercent + bot.curePercent, vac.curePercent);
		top.SetAmp(1);
		top.SetAmp(2);
		// A second SetAmp replaces the first instead of adding to it: the amp is 2, and Tornado
		// 1's minimum of 1 plus two half-points gives 2.
		Assert.Equal(2, top.getAmp());
		Assert.Equal(2f, top.getMinCure());
		top.setCurePercent(Population.PopType.Cold);
		Assert.InRange(top.curePercent, 1.0125f, 1.0175f);
		// The roll is repeated twenty times so that a value outside the City range for Tornado 2
		// is likely to show up.
		for (int i = 0; i < 20; i++)
		{
			VacComponent city = new VacComponent(Vaccine.Category.Tornado, 2, none);
			city.setCurePercent(Population.PopType.City);
			Assert.InRange(city.curePercent, .0175f, .03f);
		}
		UpgradeTracker.unlock("research");
		UpgradeTracker.unlock("gamma");
		// Research takes the three days down to two, and gamma scales cures by 1.05, so Cascade
		// 1's minimum of 1 becomes 1.05 and a maximum of 3 becomes 3.15.
		Assert.Equal(2, new Vaccine(top, mid, bot).getTimeLeft());
		Assert.Equal(1.05, new VacComponent(Vaccine.Category.Cascade, 1, none).getMinCure(), 4);
		Assert.Equal(3.15, new VacComponent(Vaccine.Category.Tornado, 1, 2, 1).getMaxCure(), 4);
		UpgradeTracker.setNew();
	}
}
