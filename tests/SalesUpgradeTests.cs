/*
 * Exercises the sales office, the lab menu, the upgrade shop and Player's morality rules. Lobby
 * starts a game with time running and the date set to 5/1/2030; ToSales and ToUpgrades build on it
 * by clicking through to those scenes, and Shows joins several displayed fields with spaces so one
 * assertion checks them together. SetMoney reaches an exact balance by giving the difference,
 * which is negative when lowering it. The sales tests check the chart scale, dot spacing and a
 * salesman's hiring, raise, pay and firing; the upgrade tests check prices, prerequisites, the
 * low-funds warning and the effects; the last tests cover morality bands, clamping and product
 * unlock thresholds.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SalesUpgradeTests
{
	/// <summary>A new game in the lobby with its intro tutorial dismissed and time running.</summary>
	static Session Lobby(out GameEngine engine)
	{
		Session s = Session.Lobby();
		engine = Session.Find<GameEngine>();
		// setDate takes month, day, year, as the 1/31 and 3/31 calls below show.
		engine.setDate(5, 1, 2030);
		return s;
	}

	static Session ToSales(out GameEngine engine)
	{
		return Lobby(out engine).Do("click LabMain.Logistics", "wait 0.5", "click GameEngine.surrogateButton", "click Logistics.Sales", "wait 0.5");
	}

	/// <summary>The Upgrades scene from the lab.</summary>
	static Session ToUpgrades(out GameEngine engine)
	{
		// clearTutOKAY dismisses the lab's first tutorial and the wait lets the lab settle before
		// the Upgrade door is clicked.
		return Lobby(out engine).Do("click LabMain.Lab", "click GameEngine.clearTutOKAY", "wait 2", "click LabMenu.Upgrade", "wait 0.1");
	}

	/// <summary>
	/// For example Shows(s, "Sales", "scaleText", "scaleHalfText") yields "$1 $0.5" on a fresh
	/// game.
	/// </summary>
	static string Shows(Session s, string type, params string[] fields) { return string.Join(" ", fields.Select(f => s.Show(type, f))); }

	/// <summary>
	/// Giving the difference works both ways: from 5000 to 4999 it gives -1.
	/// </summary>
	static void SetMoney(GameEngine engine, int money) { engine.player.giveMoney(money - engine.player.getMoney()); }

	[Fact]
	public void SalesChartsTheMonthAndHiresRaisesPaysAndFiresASalesman()
	{
		Session s = ToSales(out GameEngine engine);
		// With no sales yet the scale is $1 with a $0.5 half mark.
		Assert.Equal("$1 $0.5", Shows(s, "Sales", "scaleText", "scaleHalfText"));
		// Only the 2500 received counts toward the month's sales: the chart ends at $3k, the step
		// above a 2500 peak, so the 3000 paid out does not enter it.
		engine.player.payMoney(3000);
		engine.player.giveMoney(2500);
		// The last day of January plus six seconds rolls into February and closes the month.
		engine.setDate(1, 31, 2030);
		s.Do("wait 6");
		Assert.Equal("$3k $1.5k", Shows(s, "Sales", "scaleText", "scaleHalfText"));
		Sales sales = Session.Find<Sales>();
		Image dot5 = Session.Get<Image>(sales, "dot5"), dot6 = Session.Get<Image>(sales, "dot6");
		// The blank scene puts dot2 100 units from dot1: that gap is the full scale of $3k.
		Assert.Equal(2500f / 3000f * 100f, dot6.transform.position.y - dot5.transform.position.y, 1);
		// The connecting line's width equals the distance between the two dots, to three places.
		Assert.Equal((dot6.transform.position - dot5.transform.position).magnitude, Session.Get<Image>(sales, "line5").rectTransform.sizeDelta.x, 3);

		// prevEmployee from the first candidate wraps to the last; funds here are 5000 - 3000 +
		// 2500 = 4500, below its $5000 salary.
		s.Do("click Sales.showHire", "click Sales.prevEmployee");
		Assert.Equal("$5000 not interactable", Shows(s, "Sales", "hiresalarytext", "hireconf"));
		s.Do("click Sales.nextEmployee");
		Assert.Equal("$500 interactable", Shows(s, "Sales", "hiresalarytext", "hireconf"));
		// Once someone is hired the hire button is disabled.
		s.Do("click Sales.Hire");
		Assert.Equal("SALARY: $500 not interactable", Shows(s, "Sales", "salarytext", "hirebut"));

		s.Do("click Sales.showSalary");
		Assert.Equal("not interactable", s.Show("Sales", "salarydown"));
		// One step up raises pay by 150, from $500 to $650, shows work, speech and initiative at
		// 2, 3 and 4, and enables salarydown now that pay is above the hiring salary.
		s.Do("click Sales.updateSalary 1");
		Assert.Equal("$650 2 3 4", Shows(s, "Sales", "salNewText", "salWorkText", "salSpeechText", "salInitText"));
		Assert.Equal("interactable", s.Show("Sales", "salarydown"));
		s.Do("click Sales.confirmSalary");
		Assert.Equal("SALARY: $650 2", Shows(s, "Sales", "salarytext", "worktext"));

		// Rolling past 3/31 takes the $650 salary plus another 100 from the balance.
		int before = engine.player.getMoney();
		engine.setDate(3, 31, 2030);
		s.Do("wait 6");
		Assert.Equal(before - 650 - 100, engine.player.getMoney());

		// After firing, the salary is blank, hiring is possible again and firing is not.
		s.Do("click Sales.showFire", "click Sales.Fire");
		Assert.Equal("SALARY: interactable not interactable", Shows(s, "Sales", "salarytext", "hirebut", "firebut"));
	}

	[Fact]
	public void SalesScaleIsTheNextWholeUnitAboveTheBestMonth()
	{
		Session s = ToSales(out GameEngine engine);
		// Each tuple pairs a peak month with the expected scale, the next step strictly above the
		// peak at its leading digit's place: 999 gives $1000, an exact 1000 gives $2k, 47000 gives
		// $50k, 2500000 gives $3M; the half mark is half of it.
		foreach (var (peak, scale, half) in new[] { (999, "$1000", "$500"), (1000, "$2k", "$1k"), (99999, "$100k", "$50k"), (47000, "$50k", "$25k"), (400000, "$500k", "$250k"),
			(100000, "$200k", "$100k"), (2500000, "$3M", "$1.5M") })
		{
			// loadData replaces the sales history with six monthly scores including zeros and -5,
			// so only peak decides the scale.
			engine.loadData(engine.player, engine.population, new DateTracker(2, 1, 2030), engine.eventTracker, new Queue<int>(new[] { 0, 7, peak, 0, 0, -5 }));
			// A short wait lets the Sales scene redraw from the loaded data.
			s.Do("wait 0.1");
			Assert.Equal(scale + " " + half, Shows(s, "Sales", "scaleText", "scaleHalfText"));
		}
	}

	[Fact]
	public void CandidatesAreAffordableUpToTheirSalaryAndPayNeverGoesBelowTheHiringSalary()
	{
		Session s = ToSales(out GameEngine engine).Do("click Sales.showHire");
		List<string> traits = new List<string>();
		// The loop's step clicks nextEmployee after each read, so four reads cover the four
		// candidates and the fourth click wraps back to the first.
		for (int i = 0; i < 4; i++, s.Do("click Sales.nextEmployee"))
			traits.Add(Shows(s, "Sales", "hireworktext", "hirespeechtext", "hireinitiativetext", "hiresalarytext"));
		Assert.Equal(new[] { "1 1 2 $500", "1 2 1 $500", "2 1 1 $500", "2 2 2 $5000" }, traits);
		// From the first candidate, prev lands on the $5000 one, which exactly 5000 in funds can
		// afford.
		s.Do("click Sales.prevEmployee");
		Assert.Equal("interactable", s.Show("Sales", "hireconf"));
		// One dollar less disables hiring, so affordability includes equality.
		engine.player.payMoney(1);
		// Moving away and back refreshes hireconf for the new balance.
		s.Do("click Sales.nextEmployee", "click Sales.prevEmployee");
		Assert.Equal("not interactable", s.Show("Sales", "hireconf"));
		engine.player.giveMoney(1);
		// After hiring at $5000, a raise then a cut brings pay back to the hiring salary, where
		// salarydown is disabled again.
		s.Do("click Sales.nextEmployee", "click Sales.prevEmployee", "click Sales.Hire", "click Sales.showSalary", "click Sales.updateSalary 1", "click Sales.updateSalary -1");
		Assert.Equal("$5000 not interactable", Shows(s, "Sales", "salNewText", "salarydown"));
		// backSalary after another raise discards it, so the salary stays $5000.
		s.Do("click Sales.updateSalary 1", "click Sales.backSalary");
		Assert.Equal("SALARY: $5000", s.Show("Sales", "salarytext"));
	}

	[Fact]
	public void LabMenuOpensItsFourDoorsAndShowsEachTutorialOnce()
	{
		Session s = Lobby(out GameEngine engine).Do("click LabMain.Lab", "wait 1");
		Assert.StartsWith("Welcome to the Lab!", s.Show("GameEngine", "clearTutText"));
		s.Do("click GameEngine.clearTutOKAY", "wait 2");
		foreach (var (door, scene, menu) in new[] { ("CreateVirus", "VirusCreation", "CreateVirusMenu"), ("CreateVaccine", "VaccineCreation", "CreateVaccineMenu"),
			("Storage", "Storage", "StorageMenu"), ("Upgrade", "Upgrades", "UpgradeMenu") })
		{
			// In each scene the tutorial text is overwritten with '-'; still finding '-' back in
			// the Lab shows no tutorial was displayed again on return.
			s.Do("click LabMenu." + door, "wait 0.5");
			Assert.Equal(scene, Application.loadedLevelName);
			s.Do("set GameEngine.clearTutText -", "click " + menu + ".Back", "wait 0.5");
			Assert.Equal("Lab", Application.loadedLevelName);
			Assert.Equal("-", s.Show("GameEngine", "clearTutText"));
		}
		// Marking the liquid tutorial seen makes the next Lab entry show the storage prompt.
		Tutorial.instance.sawLiqTut();
		s.Do("click LabMenu.Back", "click LabMain.Lab", "wait 3");
		Assert.Equal("Alright, let's go to our Storage to check out your creation!", s.Show("GameEngine", "clearTutText"));
		// Visiting Storage after that prompt and returning leaves the text untouched, so that
		// prompt is not repeated on return either.
		s.Do("click GameEngine.surrogateButton", "click LabMenu.Storage", "wait 0.5", "set GameEngine.clearTutText -", "click StorageMenu.Back", "wait 0.5");
		Assert.Equal("-", s.Show("GameEngine", "clearTutText"));
		s.Do("click LabMenu.Back", "wait 0.5");
		Assert.Equal("MainLobby", Application.loadedLevelName);
	}

	[Fact]
	public void UpgradesBuysResearchAndColdStorageAfterTheLowFundsWarning()
	{
		// The starting 5000 can't cover research at 10000.
		Session s = ToUpgrades(out GameEngine engine).Do("click UpgradeMenu.select research");
		Assert.Equal("not interactable", s.Show("UpgradeMenu", "buy"));
		// 5000 + 106000 = 111000; research at 10000 leaves 101000.
		engine.player.giveMoney(106000);
		s.Do("click UpgradeMenu.select research", "click UpgradeMenu.tryBuy");
		Assert.Equal("active not interactable", Shows(s, "UpgradeMenu", "researchtick", "buy"));
		Assert.Equal(101000, engine.player.getMoney());
		// Cold at 100000 would leave 1000, which raises the warning; the theory test's 1001 left
		// over does not.
		s.Do("click UpgradeMenu.select cold", "click UpgradeMenu.tryBuy");
		Assert.Equal("active", s.Show("UpgradeMenu", "costWarningGUI"));
		// Time stands still under the warning: seven seconds pass without a day, and after
		// warningNo six seconds add one.
		int day = engine.getDayCount();
		s.Do("wait 7", "click UpgradeMenu.warningNo");
		Assert.Equal(day, engine.getDayCount());
		Assert.Equal("inactive inactive", Shows(s, "UpgradeMenu", "costWarningGUI", "coldtick"));
		s.Do("wait 6");
		Assert.Equal(day + 1, engine.getDayCount());
		// warningYes completes the purchase, leaving 1000 and raising storage time to 365.
		s.Do("click UpgradeMenu.tryBuy", "click UpgradeMenu.warningYes");
		Assert.Equal("inactive active", Shows(s, "UpgradeMenu", "costWarningGUI", "coldtick"));
		Assert.Equal(1000, engine.player.getMoney());
		Assert.Equal(365, engine.player.storage.getStorageTime());

		// Escape from the warning leaves with time and the funds running again.
		engine.player.giveMoney(200000);
		// Deep at 200000 against 201000 would again leave 1000; Escape backs out to the Lab
		// without buying, funds stay 201000 and days resume.
		s.Do("click UpgradeMenu.select deep", "click UpgradeMenu.tryBuy", "key Escape", "wait 6");
		Assert.Equal("Lab", Application.loadedLevelName);
		Assert.Equal(day + 2, engine.getDayCount());
		Assert.Equal("201000", s.Show("GameEngine", "fundsText"));
	}

	[Theory]
	[InlineData("research", 10000, null)]
	[InlineData("sales", 50000, null)]
	[InlineData("cold", 100000, null)]
	[InlineData("deep", 200000, "cold")]
	[InlineData("liquid", 500000, "deep")]
	[InlineData("gamma", 500000, null)]
	[InlineData("level", 500000, null)]
	[InlineData("expanded", 120000, null)]
	[InlineData("extra", 240000, "expanded")]
	public void AnUpgradeIsOnSaleAtItsPriceOnceItsPrerequisiteIsOwned(string name, int price, string needs)
	{
		Session s = ToUpgrades(out GameEngine engine);
		// With a prerequisite, buy stays disabled even at exactly the price until unlock is
		// called.
		SetMoney(engine, price);
		if (needs != null)
		{
			s.Do("click UpgradeMenu.select " + name);
			Assert.Equal("not interactable", s.Show("UpgradeMenu", "buy"));
			engine.player.unlock(needs);
		}
		s.Do("click UpgradeMenu.select " + name);
		Assert.Equal("interactable", s.Show("UpgradeMenu", "buy"));
		// One dollar under the price disables buy.
		SetMoney(engine, price - 1);
		s.Do("click UpgradeMenu.select " + name);
		Assert.Equal("not interactable", s.Show("UpgradeMenu", "buy"));
		// price + 1001 leaves 1001 after buying, so the purchase goes through without the warning.
		SetMoney(engine, price + 1001);
		s.Do("click UpgradeMenu.select " + name, "click UpgradeMenu.tryBuy");
		Assert.Equal("inactive active", Shows(s, "UpgradeMenu", "costWarningGUI", name + "tick"));
		Assert.Equal(1001, engine.player.getMoney());
		Assert.True(engine.player.hasUnlocked(name));
		// An owned upgrade can't be bought again.
		s.Do("click UpgradeMenu.select " + name);
		Assert.Equal("not interactable", s.Show("UpgradeMenu", "buy"));
	}

	[Fact]
	public void BoughtUpgradesTakeEffectUntilANewGame()
	{
		Session s = ToUpgrades(out GameEngine engine);
		engine.player.giveMoney(3000000);
		// Three million and morality raised to the 150 cap cover every purchase and product level.
		engine.player.addMorality(150);
		// The base min cure is read before any upgrade is bought.
		float cure = new VacComponent(Vaccine.Category.Tornado, 1, 0, 0).getMinCure();
		string storage = "";
		// Order matters: deep and liquid come after cold, extra after expanded.
		foreach (string name in new[] { "research", "sales", "gamma", "level", "cold", "deep", "liquid", "expanded", "extra" })
		{
			s.Do("click UpgradeMenu.select " + name, "click UpgradeMenu.tryBuy");
			storage += engine.player.storage.getStorageTime() + "/" + engine.player.storage.getSize() + " ";
		}
		// Storage time goes 182, 365 with cold, 730 with deep, 1460 with liquid; size grows from 1
		// by one with expanded and again with extra.
		Assert.Equal("182/1 182/1 182/1 182/1 365/1 730/1 1460/1 1460/2 1460/3 ", storage);
		// Without research a level 3 strength takes 4 days.
		Assert.Equal(3, new Virus(Virus.StrengthType.Air, 3, null).getTimeLeft());
		// After the purchases the same component's min cure is 1.05 times the base, to six places.
		Assert.Equal(cure * 1.05f, new VacComponent(Vaccine.Category.Tornado, 1, 0, 0).getMinCure(), 6);
		Assert.True(engine.player.hasVaccineUnlocked(Vaccine.Category.Tornado, 4));

		s.Do("click UpgradeMenu.Back", "click LabMenu.Storage", "wait 0.5");
		// Storage shows the largest size bought.
		Assert.Equal("EXTRA STORAGE", s.Show("StorageMenu", "storageType"));
		s.Do("click StorageMenu.Back", "click LabMenu.Back", "click LabMain.Logistics", "wait 0.1");
		// After the purchases the Logistics sales button is interactable.
		Assert.Equal("interactable", s.Show("Logistics", "sales"));

		// A new game clears both the player's unlocks and the static UpgradeTracker.
		s.Do("click Logistics.Back", "wait 0.1", "click LabMain.MainMenu").NewGame();
		Assert.False(Session.Find<GameEngine>().player.hasUnlocked("extra") || UpgradeTracker.hasUnlocked("research"));
	}

	/// <summary>
	/// Only morality varies; every other numeric argument is zero.
	/// </summary>
	static Player Moral(int morality) { return new Player("Ada", "Helix", false, morality, 0, 0, 0, 0, 0, 0, 0); }

	[Fact]
	public void MoralLevelsAreBandsOfFortyAndMoralityIsClamped()
	{
		// Bands of forty: 0 to 39 is 1, 40 to 79 is 2, 80 to 119 is 3, 120 and up is 4; negatives
		// mirror it from -1, and there is no level 0.
		int[] morality = { 150, 120, 119, 80, 79, 40, 39, 0, -1, -39, -40, -79, -80, -119, -120, -150 };
		int[] levels = { 4, 4, 3, 3, 2, 2, 1, 1, -1, -1, -2, -2, -3, -3, -4, -4 };
		Assert.Equal(levels, System.Array.ConvertAll(morality, m => Moral(m).getMoralLevel()));
		Player p = Moral(100);
		// 100 + 51 clamps at 150; 150 - 301 clamps at -150.
		p.addMorality(51);
		Assert.Equal(150, p.getMorality());
		p.addMorality(-301);
		Assert.Equal(-150, p.getMorality());
	}

	[Fact]
	public void ProductsUnlockAtTheirMoralityThresholdsAndLevelFourNeedsTheUpgrade()
	{
		// The Session is built only for its side effects; setNew then clears upgrades so level 4
		// starts locked.
		new Session(3);
		UpgradeTracker.setNew();
		// Without the level upgrade even the extreme morality can't open level 4.
		Assert.False(Moral(150).hasVaccineUnlocked(Vaccine.Category.Tornado, 4) || Moral(-150).hasVirusUnlocked(Virus.StrengthType.Air, 4));
		UpgradeTracker.unlock("level");
		// need[level - 1, product - 1] is the threshold: vaccines need +t, viruses -t; for level 2
		// of product 3, 50 unlocks the vaccine and 49 does not, -50 unlocks the virus and -49 does
		// not.
		int[,] need = { { 0, 0, 10, 20, 30 }, { 40, 45, 50, 60, 70 }, { 80, 85, 90, 100, 110 }, { 120, 125, 130, 140, 150 } };
		List<string> wrong = new List<string>();
		for (int lvl = 1; lvl <= 4; lvl++)
			for (int i = 0; i < 5; i++)
			{
				int t = need[lvl - 1, i];
				// The enum values used run 1 to 5, hence i + 1.
				Vaccine.Category vac = (Vaccine.Category)(i + 1);
				Virus.StrengthType vir = (Virus.StrengthType)(i + 1);
				// A zero threshold is checked from the opposite extreme, since such products are
				// open at any morality.
				if (!Moral(t).hasVaccineUnlocked(vac, lvl) || (t > 0 && Moral(t - 1).hasVaccineUnlocked(vac, lvl)) || (t == 0 && !Moral(-150).hasVaccineUnlocked(vac, lvl)))
					wrong.Add(vac + " " + lvl);
				// 1 - t is one step short of -t on the virus side, e.g. -49 for t = 50.
				if (!Moral(-t).hasVirusUnlocked(vir, lvl) || (t > 0 && Moral(1 - t).hasVirusUnlocked(vir, lvl)) || (t == 0 && !Moral(150).hasVirusUnlocked(vir, lvl)))
					wrong.Add(vir + " " + lvl);
			}
		Assert.Empty(wrong);
		HashSet<string> drawn = new HashSet<string>();
		// At morality 0 only the two zero-threshold level 1 products per side can be drawn; 100
		// draws are expected to reach all four pairings.
		for (int i = 0; i < 100; i++) drawn.Add(Moral(0).GetRandomUnlockedVaccine() + " " + Moral(0).GetRandomUnlockedVirus());
		Assert.Equal(new[] { "Cascade Air", "Cascade Water", "Tornado Air", "Tornado Water" }, new SortedSet<string>(drawn));
	}
}
