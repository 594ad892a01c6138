/*
 * Drives the Logistics screen of a lobby game through Session clicks and waits, covering contract
 * offers accepted or declined into a scrolled list of cards, the statistics panel, the chem-point
 * exchange and a list that shrinks as contracts expire. The last test works on a ContractTracker
 * alone. The helper reuses the lobby game's player, population and event tracker, swaps in only
 * the date, and skips the contract tutorial unless a test wants its notes.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class LogisticsTests
{
	/// <summary>A new game on 3 March 2030 at the Logistics screen; its contract tutorial is skipped unless asked for.</summary>
	static Session Logistics(bool tutorial = false)
	{
		Session s = Session.Lobby();
		GameEngine e = Session.Find<GameEngine>();
		// The sales scores are copied into a new queue, so the engine gets its own scores back
		// under the new date.
		e.loadData(e.player, e.population, new DateTracker(3, 3, 2030, 0, 6), e.eventTracker, new Queue<int>(e.getSalesScores()));
		if (!tutorial) Tutorial.instance.sawContTut();
		return s.Do("click LabMain.Logistics", "wait 0.5");
	}

	[Fact]
	public void OffersArriveAndAreAcceptedOrDeclinedIntoAScrollingListOfCards()
	{
		Session s = Logistics(true).Do("click GameEngine.surrogateButton");
		GameEngine e = Session.Find<GameEngine>();
		ContractTracker tracker = e.player.contractTracker;
		Assert.Equal("2", s.Show("Logistics", "potContInnerText"));
		s.Do("click GameEngine.setTimeSpeed 3", "wait 4.5");
		Assert.Equal("3", s.Show("Logistics", "potContInnerText"));

		s.Do("click Logistics.Contracts", "wait 1", "click GameEngine.surrogateButton", "click Logistics.nextPotContract");
		Contract first = tracker.PotContractPeek();
		Assert.Equal("VACCINE", s.Show("Logistics", "potconttypeText"));
		Assert.Equal("5 Days", s.Show("Logistics", "potconttimeText"));
		Assert.Equal("$1200", s.Show("Logistics", "potcontpayText"));
		Assert.Equal(first.getQuote(), s.Show("Logistics", "potcontQuote"));
		// Decision 1 keeps an offer and 0 declines it: after three decisions only the first offer,
		// the vaccine, is in the tracker, and the offer panel closes. The clearTutOKAY clicks and
		// waits dismiss the tutorial notes this run keeps.
		s.Do("wait 1", "click GameEngine.clearTutOKAY", "wait 2", "click Logistics.decidePotContract 1");
		Assert.Equal("VIRUS", s.Show("Logistics", "potconttypeText"));
		s.Do("wait 1", "click GameEngine.clearTutOKAY", "wait 2", "click Logistics.decidePotContract 0", "click Logistics.decidePotContract 0");
		Assert.Equal("inactive", s.Show("Logistics", "potcontractGUI"));
		Assert.Equal("not interactable", s.Show("Logistics", "potContractsButton"));
		Assert.Equal(1, tracker.getCount());
		Assert.Same(first, tracker.getContract(0));

		s.Do("click Logistics.viewContracts");
		Assert.Equal("Days Remaing: 4                      Pay: $1200", s.Show("Logistics", "topText"));
		s.Do("click Logistics.selectContract 1");
		Assert.Equal("VACCINE", s.Show("Logistics", "contTypeText"));
		Assert.Equal("$1200", s.Show("Logistics", "contPayText"));
		Assert.Equal("4 Days", s.Show("Logistics", "contTimeText"));
		Assert.Equal(first.getQuote(), s.Show("Logistics", "contQuote"));
		s.Do("click Logistics.contractCardBack");

		// Four contracts are more than the cards show at once, so the down arrow opens. One Arrow
		// 0 press scrolls to the end, where slot 3 shows tracker index 3, the q2 contract; before
		// scrolling, slot 1 showed index 0.
		for (int i = 0; i < 3; i++) tracker.addContract(new Contract(Virus.StrengthType.Water, 1, -1, "q" + i));
		s.Do("click Logistics.viewContracts");
		Assert.Equal("not interactable", s.Show("Logistics", "upArrow"));
		Assert.Equal("interactable", s.Show("Logistics", "downArrow"));
		s.Do("click Logistics.Arrow 0");
		Contract low = tracker.getContract(3);
		Assert.Equal("Days Remaing: " + low.getTimeLeft() + "                       Pay: $" + low.getPayout(), s.Show("Logistics", "lowText"));
		Assert.Equal("interactable", s.Show("Logistics", "upArrow"));
		Assert.Equal("not interactable", s.Show("Logistics", "downArrow"));
		s.Do("click Logistics.selectContract 3");
		Assert.Equal("q2", s.Show("Logistics", "contQuote"));
	}

	[Fact]
	public void StatisticsShowTheGameSoFarAndKeepCountingUntilClosed()
	{
		Session s = Logistics();
		GameEngine e = Session.Find<GameEngine>();
		// Afterwards the funds text reads 5500, reflecting the 700 in and 200 out, and it is blank
		// while the panel is open. The accepted offer counts toward total contracts but not toward
		// successful ones.
		e.player.giveMoney(700);
		e.player.payMoney(200);
		e.player.contractTracker.AcceptPotentialContract();
		s.Do("click Logistics.Stats");
		Assert.Equal("active", s.Show("Logistics", "statsTexts"));
		Assert.Equal("not interactable", s.Show("Logistics", "back"));
		Assert.Equal("", s.Show("GameEngine", "fundsText"));
		Assert.Equal("$700", s.Show("Logistics", "totEarnings"));
		Assert.Equal("$200", s.Show("Logistics", "totExpenses"));
		Assert.Equal("1", s.Show("Logistics", "totContracts"));
		Assert.Equal("0", s.Show("Logistics", "successfulContracts"));
		Assert.Equal("" + e.population.getTotalPopulation(), s.Show("Logistics", "totPop"));
		Assert.Equal("" + e.population.getInfectedPopulation(), s.Show("Logistics", "infPop"));
		// Elapsed days keep rising while the panel is open: 4.5 seconds at speed 3 read as 2 days.
		s.Do("click GameEngine.setTimeSpeed 3", "wait 4.5");
		Assert.Equal("2 days", s.Show("Logistics", "timeElapsed"));
		s.Do("click Logistics.ExitStats");
		Assert.Equal("inactive", s.Show("Logistics", "statsTexts"));
		Assert.Equal("interactable", s.Show("Logistics", "back"));
		Assert.Equal("5500", s.Show("GameEngine", "fundsText"));
	}

	[Fact]
	public void ChemPointsExchangeInFivesAt250APoint()
	{
		Session s = Logistics().Do("click Logistics.exchangeOpen");
		// Ten chem points are available here. The amount moves in steps of 5, each worth 5 × 250 =
		// $1250, and the up button locks at ten.
		Assert.Equal("0/10", s.Show("Logistics", "exchangeChemPoints"));
		Assert.Equal("$0", s.Show("Logistics", "exchangeMoney"));
		Assert.Equal("not interactable", s.Show("Logistics", "exchangeConfirm"));
		s.Do("click Logistics.exchangePressUp", "click Logistics.exchangePressUp");
		Assert.Equal("10/10", s.Show("Logistics", "exchangeChemPoints"));
		Assert.Equal("$2500", s.Show("Logistics", "exchangeMoney"));
		Assert.Equal("not interactable", s.Show("Logistics", "exchangeUp"));
		s.Do("click Logistics.exchangePressDown");
		Assert.Equal("5/10", s.Show("Logistics", "exchangeChemPoints"));
		Assert.Equal("$1250", s.Show("Logistics", "exchangeMoney"));
		Assert.Equal("interactable", s.Show("Logistics", "exchangeUp"));
		Assert.Equal("interactable", s.Show("Logistics", "exchangeDown"));
		// Exchanging 5 of the 10 points leaves 5 and raises funds by 1250 to 6250.
		s.Do("click Logistics.Exchange");
		Assert.Equal("inactive", s.Show("Logistics", "exchangeGUI"));
		Assert.Equal("5", s.Show("Logistics", "exchangeAmtDisp"));
		Assert.Equal("6250", s.Show("GameEngine", "fundsText"));
		Assert.Equal(5, Session.Find<GameEngine>().player.getChemPoints());
	}

	[Fact]
	public void TheScrolledListComesBackWithinItsContractsWhenSomeExpire()
	{
		Session s = Logistics();
		ContractTracker tracker = Session.Find<GameEngine>().player.contractTracker;
		for (int i = 0; i < 5; i++)
		{
			Contract c = new Contract(Virus.StrengthType.Water, 1, -1, "q" + i);
			// The first two are on their last day.
			for (int day = 0; day < 9 && i < 2; day++) c.tick();
			tracker.addContract(c);
		}
		// The list is scrolled two steps down before the two last-day contracts expire, 2.5
		// seconds in at speed 3.
		s.Do("click Logistics.Contracts", "click Logistics.viewContracts", "click Logistics.Arrow 0", "click Logistics.Arrow 0", "click GameEngine.setTimeSpeed 3", "wait 2.5");
		Assert.Equal(3, tracker.getCount());
		// With three contracts left the list is back at its top: the up arrow locks, and slot 1
		// shows q2, the first survivor.
		Assert.Equal("not interactable", s.Show("Logistics", "upArrow"));
		s.Do("click Logistics.selectContract 1");
		Assert.Equal("q2", s.Show("Logistics", "contQuote"));
	}

	[Fact]
	public void ContractsExpireAtTheirFinalDeadlineAndTheListsHaveLimits()
	{
		ContractTracker t = new ContractTracker();
		// Ten offers fill the offer list. Six accept calls place only five contracts, while the
		// offer count drops by six to 4, which leaves room again.
		for (int i = 0; i < 10; i++) t.addPotentialContract(new Contract(Virus.StrengthType.Air, 1, -1, "q"));
		Assert.False(t.hasRoomForPotContracts());
		for (int i = 0; i < 6; i++) t.AcceptPotentialContract();
		Assert.Equal(5, t.getCount());
		Assert.Equal(5, t.getTotalContracts());
		Assert.Equal(4, t.getPotContractsCount());
		Assert.True(t.hasRoomForPotContracts());
		// Days 1 to 9 use up the time left but keep all five contracts through their final day;
		// the tenth tick passes the final deadline and removes every contract, with none counted
		// as successful.
		for (int day = 1; day < 10; day++) t.tick();
		Assert.Equal(5, t.getCount());
		Assert.Equal(0, t.getContract(4).getTimeLeft());
		Assert.Equal(1, t.getContract(4).getfinalTimeLeft());
		t.tick();
		Assert.Equal(0, t.getCount());
		Assert.Equal(0, t.getSuccessfulContracts());
	}
}
