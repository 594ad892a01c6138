/*
 * Checks that games are autosaved each day and written to two manual slots, and that loading
 * restores them. Slot formats the player name and date as the slot buttons show them, with a
 * different separator in the main menu's autosave text and the lobby's slot text. Describe
 * flattens the player, salesman, saved parts, contracts, storage, population, date, sales history,
 * tutorials and upgrades into text, so one comparison before saving and after loading covers the
 * whole game. The second test gives every part distinct values, saves to slot 2, destroys the
 * tutorial object and loads the slot back.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Xunit;

public class SaveGameTests
{
	static string Slot(GameEngine e, string separator)
	{
		return e.player.getName() + separator + e.getMonth() + "/" + e.getDay() + "/" + e.getYear();
	}

	[Fact]
	public void GamesAreSavedEachDayAndInTwoSlotsAndEachSlotLoadsBack()
	{
		// Before any save exists the autosave load button is disabled.
		Session s = new Session().Do("wait 1", "click MainMenu.Load");
		Assert.Equal("not interactable", s.Show("MainMenu", "loadAuto"));

		// Six seconds in the lobby pass a day, which writes the autosave.
		s.Do("click MainMenu.Back").NewGame("Ada").Do("click GameEngine.surrogateButton", "wait 6");
		GameEngine ada = Session.Find<GameEngine>();
		string adaAuto = Slot(ada, ", ");
		// expected follows the load order below: slot 1, slot 2, autosave; the autosave keeps the
		// balance before the 700 is added.
		string[] expected = { null, null, "Ada " + ada.player.getMoney() };
		s.Do("click LabMain.openMenu", "click LabMain.openSave");
		Assert.Equal("No Save Data!", s.Show("LabMain", "save1ButText"));
		ada.player.giveMoney(700);
		expected[0] = "Ada " + ada.player.getMoney();
		// Slot 1 gets the balance with 700 added; slot 2 is saved too and later overwritten.
		s.Do("click LabMain.ManSave1Game");
		Assert.Equal(Slot(ada, " , "), s.Show("LabMain", "save1ButText"));
		s.Do("click LabMain.ManSave2Game", "click LabMain.backSave", "click LabMain.MainMenu", "wait 0.5");

		// Another player's slot asks before it is overwritten.
		s.NewGame("Bob").Do("click LabMain.openMenu", "click LabMain.openSave", "click LabMain.ManSave1Game");
		Assert.Equal("active", s.Show("LabMain", "saveOverwriteGUI"));
		Assert.Equal("inactive", s.Show("LabMain", "saveGUI"));
		s.Do("click LabMain.cancelOverwrite", "click LabMain.ManSave2Game", "click LabMain.acceptOverwrite");
		Assert.Equal("active", s.Show("LabMain", "menu"));
		string bob = Slot(Session.Find<GameEngine>(), " , ");
		expected[1] = "Bob " + Session.Find<GameEngine>().player.getMoney();
		s.Do("click LabMain.openSave");
		Assert.Equal(bob, s.Show("LabMain", "save2ButText"));
		s.Do("click LabMain.backSave", "click LabMain.MainMenu", "wait 0.5", "click MainMenu.Load");
		// The main menu's text uses ", " while the lobby buttons use " , ".
		Assert.Equal(adaAuto, s.Show("MainMenu", "loadAutoText"));
		Assert.StartsWith("Ada , ", s.Show("MainMenu", "loadManText"));
		Assert.Equal(bob, s.Show("MainMenu", "loadMan2Text"));

		string[] loads = { "LoadManualSaveGame1", "LoadManualSaveGame2", "LoadAutoSaveGame" };
		for (int i = 0; i < loads.Length; i++)
		{
			// After each load the test goes back to the main menu and reopens Load for the next
			// button.
			s.Do("click MainMenu." + loads[i], "wait 0.5");
			Assert.Equal("MainLobby", Application.loadedLevelName);
			// Name and displayed funds together tell which save came back.
			Assert.Equal(expected[i], Session.Find<GameEngine>().player.getName() + " " + s.Show("GameEngine", "fundsText"));
			s.Do("click LabMain.openMenu", "click LabMain.MainMenu", "wait 0.5", "click MainMenu.Load");
		}
	}

	/// <summary>Every part of a game that SaveGame keeps, as text.</summary>
	static string Describe(GameEngine e)
	{
		Player p = e.player;
		Salesman m = p.employee;
		ContractTracker t = p.contractTracker;
		Population o = e.population;
		Tutorial u = Tutorial.instance;
		StringBuilder b = new StringBuilder($"{p.getName()} {p.getLabName()} {p.getGender()} {p.getMoney()} {p.getMoneyThisMonth()} {p.getTotalEarnings()} {p.getTotalExpenses()} {p.getSuccessfulSequences()} {p.getMorality()} {p.getChemPoints()} {p.getVaccinesThisYear()} {p.getVirusesThisYear()}\n");
		b.AppendLine($"{p.hasEmployee} {m.getID()} {m.getSalary()} {m.getMinSalary()} {m.getWorkaholic()} {m.getSpeech()} {m.getInitiative()}");
		// A missing part prints none, so the null middle part must stay null after loading.
		foreach (VacComponent c in new[] { p.getSavedVacTop(), p.getSavedVacMid(), p.getSavedVacLow() })
			b.AppendLine(c == null ? "none" : $"{c.getType()} {c.getLevel()} {c.getAmp()}");
		List<Contract> contracts = new List<Contract>(t.getPotentialContracts());
		// Active contracts are inserted ahead of the potential ones, each group in tracker order.
		for (int i = 0; i < t.getCount(); i++) contracts.Insert(i, t.getContract(i));
		b.AppendLine($"{t.getCount()} {t.getPotContractsCount()} {t.getSuccessfulContracts()} {t.getTotalContracts()}");
		foreach (Contract c in contracts)
			b.AppendLine($"{c.getMorality()} {(c.getMorality() ? c.getVacType() + "" : c.getVirType() + "")} {c.getvLvL()} {c.getPopTarget()} {c.getTimeLeft()} {c.getfinalTimeLeft()} {c.getPayout()} {c.getSpritePath()} {c.getQuote()}");
		b.AppendLine($"{p.storage.getSize()} {p.storage.getStorageTime()}");
		for (int i = 0; i < p.storage.getSize(); i++)
		{
			VirVac item = p.storage.getStored(i);
			// Viruses print strength and symptom fields, vaccines their three components, then
			// each occupied slot its price, time left and finished flag.
			if (item is Virus v) b.Append($"{v.getStrengthType()} {v.getStrengthlvl()} {v.hasSymptom} {v.getSymptomType()} {v.getSymptomlvl()} {v.maxInfect} ");
			if (item is Vaccine vac) for (int c = 1; c <= 3; c++) b.Append($"{vac.getCategoryfromIndex(c)} {vac.getLvlfromIndex(c)} {vac.getAmpfromIndex(c)} ");
			b.AppendLine(item == null ? "empty" : $"{item.getPrice()} {item.getTimeLeft()} {item.isFinished()}");
		}
		b.AppendLine($"{o.getCountryLiving()} {o.getCountryInfected()} {o.getCountryDead()} {o.getTropicalLiving()} {o.getTropicalInfected()} {o.getTropicalDead()} {o.getHotLiving()} {o.getHotInfected()} {o.getHotDead()} {o.getColdLiving()} {o.getColdInfected()} {o.getColdDead()} {o.getCityLiving()} {o.getCityInfected()} {o.getCityDead()} {o.getTotKilled()} {o.getTotInfected()} {o.getCureScore()}");
		for (int i = 0; i < o.getNumVirus(); i++)
			b.AppendLine($"{o.GetVirus(i).curKilled} {o.GetVirus(i).finalDeathAmt} {o.GetVirus(i).curInfected} {o.GetVirus(i).maxInfect} {o.GetVirus(i).getTarget()}");
		for (int i = 0; i < o.getNumVaccine(); i++)
			b.AppendLine($"{o.GetVaccine(i).curePercent} {o.GetVaccine(i).curCured} {o.GetVaccine(i).getTarget()}");
		b.AppendLine($"{e.getMonth()}/{e.getDay()}/{e.getYear()} {e.getCount()} {e.getDNAMonth()} {e.eventTracker.getCurEventIndex()} {e.eventTracker.seenEvent()} {string.Join(",", e.getSalesScores())}");
		b.AppendLine($"{u.getIntroTut()} {u.getVacTut()} {u.getVirTut()} {u.getStorTut()} {u.getLabTut()} {u.getContTut()} {u.getDNATut()} {u.getLiqTut()} {u.getPostLiqTut()}");
		// Only unlocked upgrades are listed, in a fixed order.
		foreach (string up in new[] { "research", "sales", "cold", "deep", "liquid", "gamma", "level", "expanded", "extra" })
			b.Append(UpgradeTracker.hasUnlocked(up) ? up + " " : "");
		return b.ToString();
	}

	[Fact]
	public void ASavedGameLoadsBackWithEveryPart()
	{
		Session s = new Session(3).NewGame().Do("click GameEngine.surrogateButton", "click LabMain.openMenu");
		GameEngine e = Session.Find<GameEngine>();
		Player p = e.player;
		foreach (string up in new[] { "cold", "gamma", "extra" }) UpgradeTracker.unlock(up);
		// Net money +1200, morality down 45, one virus and two vaccines made this year.
		p.giveMoney(1234); p.payMoney(34); p.addMorality(-45); p.setChemPoints(17); p.madeVirus(); p.madeVaccine(); p.madeVaccine();
		p.Hire(new Salesman(40, 70, 20, 650, 3, 500));
		// The middle slot is left null to cover the none case.
		p.setSavedVac(new VacComponent(Vaccine.Category.Spark, 2, 1, 1), null, new VacComponent(Vaccine.Category.Polar, 1, 0, 3));
		// One contract accepted and another added then removed as successful, so active, potential
		// and success counts all differ from a new game.
		p.contractTracker.AcceptPotentialContract();
		Contract done = new Contract(Vaccine.Category.Cascade, 1, 1, "done");
		p.contractTracker.addContract(done); p.contractTracker.removeContract(done, true);
		// Two size upgrades and one time upgrade.
		p.storage.upgrade(); p.storage.upgrade(); p.storage.updgradeTime();
		Virus stored = new Virus(Virus.StrengthType.Water, 2, 2600, 3, false);
		stored.loadSymptom(Virus.SymptomType.Digestive, 1);
		p.storage.addVirVac(stored);
		p.storage.addVirVac(new Vaccine(new VacComponent(Vaccine.Category.Tornado, 1, 0, 1), new VacComponent(Vaccine.Category.Spark, 2, 2, 2),
			new VacComponent(Vaccine.Category.Polar, 1, 1, 3), 8100, 2, true));
		// Regions hold 1 through 15 so any swapped field would show, plus one active virus and one
		// vaccine.
		Population pop = new Population(1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15,
			new ArrayList { new Virus(0.5f, 0.02f, 0.35f, 1.5f, Population.PopType.Hot) }, new ArrayList { new Vaccine(0.4f, 0.15f, Population.PopType.Cold) }, 16, 17, 18);
		// loadData installs the population, date, event state and six sales scores in one call.
		e.loadData(p, pop, new DateTracker(11, 30, 2031, 400, 3), new EventTracker(13, true), new Queue<int>(new[] { 10, 0, 30, 40, 50, 60 }));
		Tutorial.instance.sawVacTut(); Tutorial.instance.sawDNATut();
		// The snapshot is taken after every change and before saving.
		string before = Describe(e);
		s.Do("click LabMain.openSave", "click LabMain.ManSave2Game");

		// As on a new start, the tutorials seen are forgotten until the game is loaded.
		Object.Destroy(Tutorial.instance.gameObject);
		// The final equality holds only if loading also restores the tutorial flags onto the
		// current Tutorial.instance.
		s.Do("click LabMain.backSave", "click LabMain.MainMenu", "wait 0.5", "click MainMenu.Load", "click MainMenu.LoadManualSaveGame2");
		Assert.Equal(before, Describe(Session.Find<GameEngine>()));
	}
}
