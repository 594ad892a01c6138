/*
 * Checks the calendar: how long a day lasts at each speed, the monthly charge, running out of
 * funds, and the days that open the DNA game and the meeting scene. The scene tests reload the
 * engine on a chosen date through Lobby and read the screen through Show. NextDay lines up with a
 * day boundary so that later waits are timed from the start of a day. The last two tests tick a
 * DateTracker directly.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class TimeTests
{
	/// <summary>A new game in the lobby, its intro tutorial dismissed, on a fixed date (DNA game in dnaMonth).</summary>
	static Session Lobby(int month, int day, int dnaMonth = 6)
	{
		Session s = Session.Lobby();
		GameEngine e = Session.Find<GameEngine>();
		// Reloads the engine with its own player, population, events and sales scores, and swaps
		// only the date tracker for one on the chosen day of 2030.
		e.loadData(e.player, e.population, new DateTracker(month, day, 2030, 0, dnaMonth), e.eventTracker, new Queue<int>(e.getSalesScores()));
		return s;
	}

	/// <summary>Steps frames until the date on screen changes, so the next day starts a full tick later.</summary>
	static string NextDay(Session s)
	{
		string date = s.Show("GameEngine", "dateText");
		// A limit of 100 zero-length waits stops the loop if the date never changes.
		for (int i = 0; i < 100 && s.Show("GameEngine", "dateText") == date; i++) s.Do("wait 0");
		return s.Show("GameEngine", "dateText");
	}

	[Fact]
	public void DaysPassAtTheChosenSpeedMonthsChargeAndEmptyFundsEndTheGame()
	{
		Session s = Lobby(1, 29);
		GameEngine e = Session.Find<GameEngine>();
		e.player.giveMoney(700);
		s.Do("click LabMain.viewNewsPaper", "click LabMain.newsPaperBack");
		Assert.Equal("1/30/30", NextDay(s));
		// At the starting speed a day takes six seconds: after 5.5 seconds the date is unchanged,
		// and after 6 it has moved.
		s.Do("wait 5.5");
		Assert.Equal("1/30/30", s.Show("GameEngine", "dateText"));
		s.Do("wait 0.5");
		Assert.Equal("1/31/30", s.Show("GameEngine", "dateText"));
		// At speed 3 a day takes two seconds.
		s.Do("click GameEngine.setTimeSpeed 3", "wait 1.5");
		Assert.Equal("1/31/30", s.Show("GameEngine", "dateText"));
		s.Do("wait 0.5");
		Assert.Equal("2/1/30", s.Show("GameEngine", "dateText"));
		// The new month took funds from 5700 to 5600, and the 700 given is recorded as the latest
		// sales score.
		Assert.Equal("5600", s.Show("GameEngine", "fundsText"));
		Assert.Equal(new[] { 0, 0, 0, 0, 0, 700 }, e.getSalesScores());
		Assert.False(e.eventTracker.seenEvent());

		// Paying 5601 leaves -1, which ends the game at the next day and leaves an autosave dated
		// the last day.
		e.player.payMoney(5601);
		s.Do("wait 3");
		Assert.Equal("Oh No! We've run out of funds! I'm afraid we must go out of business!", s.Show("GameEngine", "tutText"));
		Assert.Equal("active", s.Show("GameEngine", "tutGUI"));
		Assert.Equal("2/1/30", s.Show("GameEngine", "dateText"));
		s.Do("click GameEngine.tutOkay", "wait 2");
		Assert.Equal("active", s.Show("GameEngine", "scaleGUI"));
		s.Do("wait 3");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		s.Do("click MainMenu.Load");
		Assert.Equal("interactable", s.Show("MainMenu", "loadAuto"));
		Assert.Equal("Ada, 2/1/2030", s.Show("MainMenu", "loadAutoText"));
	}

	[Theory]
	[InlineData(4, 14, 0, "DNAGame")]
	[InlineData(9, 30, 101, "JudgeEvent")]
	[InlineData(9, 30, 100, "MainLobby")]
	public void TheDnaDayAndTheFirstOfOctoberWithOver5000OpenTheirScenes(int month, int day, int gift, string scene)
	{
		Session s = Lobby(month, day, 4);
		Session.Find<GameEngine>().player.giveMoney(gift);
		// Both theories reach the next day after two seconds at speed 3. A gift of 101 opens the
		// meeting and 100 does not, so funds land just over or exactly at 5000 once the 100
		// monthly charge seen above is taken.
		s.Do("click GameEngine.setTimeSpeed 3", "wait 2.5");
		Assert.Equal(scene, Application.loadedLevelName);
	}

	[Theory]
	[InlineData(1, 30, "1/31/30", false)]
	[InlineData(1, 31, "2/1/30", true)]
	[InlineData(2, 28, "3/1/30", true)]
	[InlineData(2, 29, "3/1/30", true)]
	[InlineData(4, 29, "4/30/30", false)]
	[InlineData(4, 30, "5/1/30", true)]
	[InlineData(12, 31, "1/1/31", true)]
	public void ADayEndsItsMonthOnTheLastDayAndDecemberItsYear(int month, int day, string next, bool newMonth)
	{
		DateTracker d = new DateTracker(month, day, 2030, 0, 6);
		d.tick();
		Assert.Equal(next, d.getDate());
		Assert.Equal(newMonth, d.newMonth);
		// After one tick the day count is 1. newMonth is set only when the month turns, and 2/28
		// and 2/29 both roll to 3/1.
		Assert.Equal(1, d.getDayCount());
	}

	[Fact]
	public void TheDnaGameAndTheMeetingFallOnTheirOwnDayOnly()
	{
		DateTracker d = new DateTracker(9, 30, 2030, 0, 10);
		bool[] dna = new bool[16], meeting = new bool[16];
		for (int i = 0; i < 16; i++)
		{
			// The flags are read after each tick, so index 0 is the first day after 9/30.
			d.tick();
			dna[i] = d.DNAGame;
			meeting[i] = d.MeetingEvent;
		}
		Assert.Equal(new[] { 14 }, Enumerable.Range(0, 16).Where(i => dna[i]));     // 10/15
		Assert.Equal(new[] { 0 }, Enumerable.Range(0, 16).Where(i => meeting[i])); // 10/1
	}
}
