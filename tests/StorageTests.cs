/*
 * Drives the lab's storage screen and checks the model classes under it: filling, trashing and
 * selling stored items, contract payouts, the outro scenes, storage slots and shelf time, a
 * population tick and the win test. Scene tests start from InLab or Session.Lobby and change the
 * engine's player or population directly before clicking, so that each screen opens on known data.
 * Model tests build Storage, Contract and Population objects themselves, and some create a Session
 * first only so that the world is set up. The helpers MakeVaccine and MakeVirus build items of a
 * chosen kind and level, with sprites from the sprite tables.
 */
using System.Collections;
using UnityEngine;
using Xunit;

public class StorageTests
{
	static Vaccine MakeVaccine(Vaccine.Category type, int lvl)
	{
		// A vaccine is made of three components of the same type and level, whose sprites are
		// numbered 1 to 3.
		VacComponent[] parts = new VacComponent[3];
		for (int i = 0; i < 3; i++) parts[i] = new VacComponent(type, lvl, VacSprites.getImage(type, i + 1, lvl));
		return new Vaccine(parts[0], parts[1], parts[2]);
	}

	static Virus MakeVirus(Virus.StrengthType type, int lvl)
	{
		return new Virus(type, lvl, VirSprites.getSprite(type, lvl));
	}

	/// <summary>A new game with its first tutorials done, in the lab, time running.</summary>
	static Session InLab(out GameEngine engine)
	{
		// Opens the lab from the lobby and dismisses its tutorial, so that later clicks reach the
		// lab menu.
		Session s = Session.Lobby().Do("click LabMain.Lab", "wait 0.5", "click GameEngine.clearTutOKAY", "wait 2");
		engine = Session.Find<GameEngine>();
		return s;
	}

	[Fact]
	public void StorageShowsItsItemsTrashesAndSellsAFinishedOneToAContract()
	{
		Session s = InLab(out GameEngine engine);
		// Unlocking "expanded" comes before the upgrade so that storage can gain its second slot
		// and hold both the vaccine and the virus.
		engine.player.unlock("expanded");
		engine.player.storage.upgrade();
		engine.player.storage.addVirVac(MakeVaccine(Vaccine.Category.Tornado, 2));
		engine.player.storage.addVirVac(MakeVirus(Virus.StrengthType.Air, 3));
		engine.player.contractTracker.addContract(new Contract(Vaccine.Category.Tornado, 1, 1, "\"Help the farmers!\""));
		engine.player.addMorality(8);

		// The storage tutorial runs the first item's production to its end.
		s.Do("click LabMenu.Storage", "wait 0.5", "click GameEngine.surrogateButton", "click StorageMenu.SelectContainer 1", "wait 0.5", "click GameEngine.surrogateButton");
		// Slot 1 holds the virus, which is still in production, and its sell button stays
		// disabled.
		Assert.Equal("EXPANDED STORAGE", s.Show("StorageMenu", "storageType"));
		Assert.Equal("TYPE:   VIRUS", s.Show("StorageMenu", "typetext"));
		Assert.Equal("Air, lvl 3", s.Show("StorageMenu", "propertiestext"));
		Assert.Equal("TIME TO PRODUCE: 1 DAY", s.Show("StorageMenu", "timelefttext"));
		Assert.Equal("not interactable", s.Show("StorageMenu", "sellbut"));

		// Trash opens a confirmation panel and disables the back button while it is open.
		// Confirming empties slot 1 and clears the details.
		s.Do("click StorageMenu.trash");
		Assert.Equal("active", s.Show("StorageMenu", "trashGUI"));
		Assert.Equal("not interactable", s.Show("StorageMenu", "backbut"));
		s.Do("click StorageMenu.trashVirVac");
		Assert.Equal("TYPE:", s.Show("StorageMenu", "typetext"));
		Assert.Null(engine.player.storage.getStored(1));

		// The vaccine in slot 0 is finished, so it shows its time until disposal and can be sold.
		s.Do("click StorageMenu.SelectContainer 0");
		Assert.Equal("TYPE:   VACCINE", s.Show("StorageMenu", "typetext"));
		Assert.Equal("VALUE:  $30000", s.Show("StorageMenu", "valuetext"));
		Assert.Equal("TIME TO DISPOSE: 182 DAYS", s.Show("StorageMenu", "timelefttext"));
		Assert.Equal("interactable", s.Show("StorageMenu", "sellbut"));

		// The first sale opens the contract list behind its own tutorial, which is cleared here.
		s.Do("click StorageMenu.Sell", "wait 0.5", "click GameEngine.clearTutOKAY", "wait 2");
		Assert.Equal("Days Remaing: 5                      Pay: $1200", s.Show("StorageMenu", "topText"));
		Assert.Equal("interactable", s.Show("StorageMenu", "topSlot"));
		s.Do("click StorageMenu.SelectContract 1");
		Assert.Equal("$1200", s.Show("StorageMenu", "payText"));
		Assert.Equal("5 Days", s.Show("StorageMenu", "deadlineText"));

		// Funds go from 5000 to 6200 with the $1200 pay, and morality goes from 8 to 12.
		s.Do("click StorageMenu.SellContract 1", "wait 1.5");
		Assert.Equal("6200", s.Show("GameEngine", "fundsText"));
		Assert.Equal(12, engine.player.getMorality());
		Assert.Equal("Congratulations! You've just unlocked Spark, Level 1 in the Vaccine Creation Kit!", s.Show("GameEngine", "tutText"));
		Assert.Equal("active", s.Show("GameEngine", "tutGUI"));
		Assert.Equal("TYPE:", s.Show("StorageMenu", "typetext"));
		Assert.Equal("inactive", s.Show("StorageMenu", "contractsGUI"));
		// The sale uses up the contract and releases the vaccine into the population, aimed at
		// Country.
		Assert.Equal(0, engine.player.contractTracker.getCount());
		Assert.Equal(1, engine.population.getNumVaccine());
		Assert.Equal(Population.PopType.Country, engine.population.GetVaccine(0).getTarget());
	}

	[Fact]
	public void ASaleOnTheDeadlineDayPaysHalfAndMovesMoralityByTwo()
	{
		Session s = InLab(out GameEngine engine);
		// Marking the storage tutorial as seen lets the clicks below go straight to the sale.
		Tutorial.instance.sawStorTut();
		Virus virus = MakeVirus(Virus.StrengthType.Air, 2);
		engine.player.storage.addVirVac(virus);
		while (!virus.isFinished()) engine.player.storage.tick();
		// Five ticks bring this contract to its deadline day, where the expected pay is $500.
		Contract contract = new Contract(Virus.StrengthType.Air, 1, -1, "\"Choke them!\"");
		for (int i = 0; i < 5; i++) contract.tick();
		engine.player.contractTracker.addContract(contract);
		engine.player.addMorality(-8);

		s.Do("click LabMenu.Storage", "wait 0.1", "click StorageMenu.SelectContainer 0", "click StorageMenu.Sell", "click StorageMenu.SelectContract 1");
		Assert.Equal("$500", s.Show("StorageMenu", "payText"));
		s.Do("click StorageMenu.SellContract 1", "wait 1.5");
		// 5000 + 500 = 5500, and morality moves from -8 to -10.
		Assert.Equal("5500", s.Show("GameEngine", "fundsText"));
		Assert.Equal(-10, engine.player.getMorality());
		Assert.Equal("Congratulations! You've just unlocked Heat, Level 1 in the Virus Creation Kit!", s.Show("GameEngine", "tutText"));
		Assert.Equal(1, engine.population.getNumVirus());
	}

	[Fact]
	public void AVirusThatMeetsTheKillTargetIsPaidInFullAndAWeakerOneItsShareOfItsValue()
	{
		// The Session is created only so that the world exists. Its value is not used.
		new Session();
		Contract contract = new Contract(Virus.StrengthType.Air, 1, -1, "q");
		float target = Session.Get<float>(contract, "minKill");
		// A virus whose kill amount equals minKill earns the same as the contract's plain payout.
		Assert.Equal(contract.getPayout(), contract.getPayout(new Virus(0, target, 0, 0, Population.PopType.Country)));
		Virus weak = MakeVirus(Virus.StrengthType.Air, 1);
		// At half the target kill, the expected pay is 500.
		weak.finalDeathAmt = target / 2;
		Assert.Equal(500, contract.getPayout(weak));
	}

	[Fact]
	public void ASaleFromTheScrolledListLeavesTheListWithinItsContracts()
	{
		Session s = InLab(out GameEngine engine);
		// The storage tutorial is skipped, so nothing finishes the items except the storage ticks
		// below.
		Tutorial.instance.sawStorTut();
		engine.player.unlock("expanded");
		engine.player.storage.upgrade();
		for (int i = 0; i < 2; i++)
		{
			Virus virus = MakeVirus(Virus.StrengthType.Air, 1);
			engine.player.storage.addVirVac(virus);
		}
		while (!engine.player.storage.getStored(1).isFinished()) engine.player.storage.tick();
		for (int i = 0; i < 4; i++) engine.player.contractTracker.addContract(new Contract(Virus.StrengthType.Air, 1, -1, "q" + i));

		// Arrow 0 scrolls the list of four contracts before the first sale. After that sale the
		// list must still show a real contract, and the first one, "q0", is expected.
		s.Do("click LabMenu.Storage", "wait 0.1", "click StorageMenu.SelectContainer 0", "click StorageMenu.Sell", "click StorageMenu.Arrow 0",
			"click StorageMenu.SelectContract 1", "click StorageMenu.SellContract 1", "wait 1.5", "click StorageMenu.SelectContainer 1", "click StorageMenu.Sell", "click StorageMenu.SelectContract 1");
		Assert.Equal("q0", s.Show("StorageMenu", "contQuote"));
	}

	[Theory]
	[InlineData(0, true, "Music/outroGood", "Thanks to Helix, the world is free of disease at last!")]
	[InlineData(-1, false, "Music/outroEvil", "Thanks to Helix, humanity is gone and a new order rises!")]
	public void ACuredOrEmptiedWorldOpensTheOutroThatLeadsBackToTheMenu(int morality, bool cure, string music, string ending)
	{
		Session s = Session.Lobby();
		GameEngine engine = Session.Find<GameEngine>();
		// A fixed date keeps the day count checked below from depending on the real calendar.
		engine.setDate(1, 1, 2030);
		engine.player.addMorality(morality);
		// Five small regions, 500 infected in the city: a vaccine cures them, a virus kills the city off.
		engine.population = new Population(1000, 0, 0, 1000, 0, 0, 1000, 0, 0, 1000, 0, 0, 1000, 500, 0, new ArrayList(), new ArrayList(), 0, 0, 0);
		if (cure) engine.population.AddVirVac(new Vaccine(Vaccine.Category.Tornado, 1, Population.PopType.City));
		else engine.population.AddVirVac(new Virus(Virus.StrengthType.Air, 1, Population.PopType.City));

		// After five seconds the lobby is still loaded, and the outro has opened 1.5 seconds
		// later.
		s.Do("wait 5");
		Assert.Equal("MainLobby", Application.loadedLevelName);
		s.Do("wait 1.5");
		Assert.Equal("Outro", Application.loadedLevelName);
		// Only the vaccine run keeps all 5000 people (5 regions × 1000) alive.
		Assert.Equal(cure, engine.population.getTotalPopulation() == 5000);
		Assert.Equal(music, SoundManager.instance.musicSource.clip.name);
		Assert.Equal(ending, s.Show("Outro", "endText"));
		s.Do("wait 7");
		// Once the outro has played, the day count reads 2 and the lobby's date text is empty.
		Assert.Equal(2, engine.getDay());
		Assert.Equal("", s.Show("GameEngine", "dateText"));

		s.Do("click Outro.MainMenu", "wait 0.5");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		// Going back to the menu leaves the engine with no player.
		Assert.Null(Session.Find<GameEngine>().player);
		Assert.Equal("Music/menu", SoundManager.instance.musicSource.clip.name);
	}

	[Fact]
	public void StorageFillsItsSlotsAndGivesAFinishedItemItsShelfTime()
	{
		new Session();
		// A fresh player's storage has one slot, so the second add is dropped.
		Storage storage = new Player("Ada", "Helix", false).storage;
		Virus first = MakeVirus(Virus.StrengthType.Air, 1), second = MakeVirus(Virus.StrengthType.Water, 1);
		storage.addVirVac(first);
		storage.addVirVac(second);
		Assert.False(storage.hasRoom());
		Assert.Same(first, storage.getStored(0));
		Assert.Null(storage.getStored(1));

		storage.upgrade();
		storage.addVirVac(second);
		Assert.Same(first, storage.getStored(0));
		Assert.Same(second, storage.getStored(1));
		// Removing a separate virus with the same type and level leaves slot 0 alone, so removal
		// depends on the stored object and not on matching fields.
		storage.removeVirVac(MakeVirus(Virus.StrengthType.Air, 1));
		Assert.Same(first, storage.getStored(0));

		// Air 1 takes two days; then it keeps for the storage time, which upgrades stretch.
		storage.tick();
		Assert.Equal(1, first.getTimeLeft());
		Assert.False(first.isFinished());
		// One time upgrade before the item finishes sets its shelf time to 365. Four upgrades give
		// 1460, which is 4 × 365.
		storage.updgradeTime();
		storage.tick();
		Assert.True(first.isFinished());
		Assert.Equal(365, first.getTimeLeft());
		storage.tick();
		Assert.Equal(364, first.getTimeLeft());
		storage.updgradeTime();
		storage.updgradeTime();
		storage.updgradeTime();
		Assert.Equal(1460, storage.getStorageTime());

		storage.removeVirVac(first);
		Assert.Null(storage.getStored(0));
		Assert.True(storage.hasRoom());
	}

	[Fact]
	public void EachTickEveryVirusInfectsAndEveryVaccineCuresUntilItIsSpent()
	{
		// The default population has set region sizes. Each item names its target region.
		Population pop = new Population();
		// Half strength (50%): 35 million infected a tick; the first is on its last tick.
		pop.AddVirVac(new Virus(0, 0, 1, 50, Population.PopType.City));
		pop.AddVirVac(new Virus(0, 0, 0, 50, Population.PopType.Hot));
		pop.AddVirVac(new Vaccine(1, 1, Population.PopType.Cold));
		pop.AddVirVac(new Vaccine(1, 0, Population.PopType.Country));
		pop.tick();
		Assert.Equal(735000000, pop.getCityInfected());
		Assert.Equal(735000000, pop.getHotInfected());
		// The evil score is 2 × 35 million from the two viruses. Each vaccine takes 70 million
		// infected out of its region, and the cure score adds both to 140 million.
		Assert.Equal(70000000, pop.getTopEvilScore());
		Assert.Equal(630000000, pop.getColdInfected());
		Assert.Equal(704508032 - 70000000, pop.getCountryInfected());
		Assert.Equal(140000000, pop.getCureScore());
		// The virus and the vaccine on their last tick are gone, and one of each remains.
		Assert.Equal(1, pop.getNumVirus());
		Assert.Equal(1, pop.getNumVaccine());
		Assert.False(pop.wonGame);
	}

	[Theory]
	[InlineData(300, 1, false)] // 1500 alive, one still infected
	[InlineData(299, 1, true)]  // fewer than 1500 alive
	[InlineData(300, 0, true)]  // no one infected
	[InlineData(1400000000, -800000000, true)] // over-cured: living minus infected passes int
	public void TheWorldIsWonWhenNoOneIsInfectedOrFewerThan1500Live(int cityLiving, int cityInfected, bool won)
	{
		// Four regions of 300 plus the city give 1500 living when cityLiving is 300. The boundary
		// lies between 1500 living (not won) and 1499 (won).
		Population pop = new Population(300, 0, 0, 300, 0, 0, 300, 0, 0, 300, 0, 0, cityLiving, cityInfected, 0, new ArrayList(), new ArrayList(), 0, 0, 0);
		pop.tick();
		Assert.Equal(won, pop.wonGame);
	}

	[Fact]
	public void VirusContractsAimAtTheRegionWithTheMostHealthyPeopleEvenWhenItIsOverCured()
	{
		// City healthy is 1400000000 − (−800000000) = 2200000000, which is more than int.MaxValue
		// (2147483647). Counted in full, it beats each other region's 300, and Antibiotics is
		// expected.
		Population pop = new Population(300, 0, 0, 300, 0, 0, 300, 0, 0, 300, 0, 0, 1400000000, -800000000, 0, new ArrayList(), new ArrayList(), 0, 0, 0);
		Assert.Equal(Virus.StrengthType.Antibiotics, pop.getBestVirusType());
	}
}
