/*
 * Plays the DNA minigame and the yearly judge event through scripted Session commands and checks
 * funds, scene changes and slide text. Drag reads a piece's goal transform, moves the mouse there
 * and fires the piece's DragTime then LetGo handlers, as a drop would. Scored builds a Population
 * of five equal regions, each with 1.4 billion living and 700 million infected, plus the killed,
 * infected and cured scores the judge event reads. The tests cover declining, winning and running
 * out of time in the DNA game, declining and accepting the judge event, and the evil slide
 * sequence with its sounds and the restored lobby HUD.
 */
using System.Collections;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MinigameJudgeTests
{
	/// <summary>Drags a piece of the DNA game onto its goal, as the player's finger would.</summary>
	static void Drag(Session s, string piece)
	{
		// The piece is fetched from DNABrain by field name as a plain object, then its goalPos
		// Transform; the goal's world position becomes the mouse position.
		Vector3 goal = Session.Get<Transform>(Session.Get<object>(Session.Find<DNABrain>(), piece), "goalPos").position;
		// InvariantCulture writes the coordinates with a dot decimal separator whatever the
		// machine's culture is.
		s.Do(string.Format(CultureInfo.InvariantCulture, "mouse {0} {1}", goal.x, goal.y),
			"click DNABrain." + piece + ".DragTime", "click DNABrain." + piece + ".LetGo");
	}

	/// <summary>A world half infected, with this year's judge scores.</summary>
	static Population Scored(int killed, int infected, int cured)
	{
		// Each region gets l living and i infected with zero dead.
		int l = 1400000000, i = 700000000;
		// The two empty ArrayLists mean no active viruses or vaccines; the last three arguments
		// are the judge scores.
		return new Population(l, i, 0, l, i, 0, l, i, 0, l, i, 0, l, i, 0, new ArrayList(), new ArrayList(), killed, infected, cured);
	}

	[Fact]
	public void DnaGameTeachesOnceThenPaysForAWinAndChargesWhenTimeRunsOut()
	{
		// On this first entry the funds text is blank.
		Session s = Session.Lobby().Do("click LabMain.LoadDNAGame", "wait 0.5");
		Assert.Equal("DNAGame", Application.loadedLevelName);
		Assert.Equal("", s.Show("GameEngine", "fundsText"));
		// Declining returns to the lobby with the starting 5000 unchanged.
		s.Do("click DNABrain.Decline", "wait 0.5");
		Assert.Equal("MainLobby", Application.loadedLevelName);
		Assert.Equal("5000", s.Show("GameEngine", "fundsText"));

		// After Accept and Okay the next page's Okay stays disabled until fifteen seconds have
		// passed.
		s.Do("click LabMain.LoadDNAGame", "wait 0.5", "click DNABrain.Accept", "click DNABrain.Okay");
		Assert.Equal("not interactable", s.Show("DNABrain", "secOkay"));
		s.Do("wait 15");
		Assert.Equal("interactable", s.Show("DNABrain", "secOkay"));
		s.Do("click DNABrain.Okay");
		Drag(s, "firstPart"); // the tray is locked until the strands are in
		Drag(s, "dna1");
		Drag(s, "dna2");
		Drag(s, "dna3");
		// With five pieces placed the text still asks to neutralize; only the final firstPart
		// drop, now that the strands are in, completes the win.
		Drag(s, "secondPart");
		Drag(s, "thirdPart");
		Assert.StartsWith("Neutralize", s.Show("DNABrain", "secText"));
		Drag(s, "firstPart");
		Assert.StartsWith("Congratulations! You successfully neutralized the ", s.Show("DNABrain", "secText"));
		Assert.EndsWith("You earned $2000!", s.Show("DNABrain", "secText"));
		s.Do("click DNABrain.Okay", "wait 0.5");
		Assert.Equal("MainLobby", Application.loadedLevelName);
		// 5000 plus the $2000 reward gives 7000.
		Assert.Equal("7000", s.Show("GameEngine", "fundsText"));

		// Third run: after ten seconds the timer shows 10 left, so eleven more seconds lets it
		// expire.
		s.Do("click LabMain.LoadDNAGame", "wait 0.5", "click DNABrain.Accept", "click DNABrain.Okay", "wait 10");
		Assert.Equal("10", s.Show("DNABrain", "timerDisp"));
		s.Do("wait 11");
		Assert.EndsWith("It will surely set us back a little from our goal. You lost $2400!", s.Show("DNABrain", "secText"));
		s.Do("click DNABrain.Okay", "wait 0.5");
		Assert.Equal("MainLobby", Application.loadedLevelName);
		// 7000 minus the $2400 penalty gives 4600.
		Assert.Equal("4600", s.Show("GameEngine", "fundsText"));
	}

	[Fact]
	public void JudgeEventDeclineGoesBackAndAcceptPaysThenPlaysTheCeremonyToTheLobby()
	{
		// Decide 0 declines the invitation.
		Session s = Session.Lobby().Do("click LabMain.LoadJudgeGame", "wait 0.5", "click JudgeEvent.Decide 0");
		Assert.StartsWith("It's a pity.", s.Show("JudgeEvent", "SecText"));
		s.Do("click JudgeEvent.Okay", "wait 0.5");
		Assert.Equal("MainLobby", Application.loadedLevelName);
		Assert.Equal("5000", s.Show("GameEngine", "fundsText"));

		GameEngine engine = Session.Find<GameEngine>();
		// A cure score of 600 million with nothing killed or infected; the test then expects
		// second place.
		engine.population = Scored(0, 0, 600000000);
		s.Do("click LabMain.LoadJudgeGame", "wait 0.5");
		Assert.StartsWith("Mr. Ada it is time for this year's BioCon.", s.Show("JudgeEvent", "SecText"));
		// Decide 1 accepts and pays before any slide is read: money goes from 5000 to 10000 and
		// the cure score resets to 0.
		s.Do("click JudgeEvent.Decide 1");
		Assert.Equal(10000, engine.player.getMoney());
		Assert.Equal(0, engine.population.getCureScore());
		Assert.StartsWith("Hello everyone and welcome to BioCon.", s.Show("SlideManager", "slideText"));
		// Four nextSlide clicks reach the placing slide; its $10,000 is the 5000 already added on
		// acceptance.
		s.Do("click SlideManager.nextSlide", "click SlideManager.nextSlide", "click SlideManager.nextSlide", "click SlideManager.nextSlide");
		Assert.Equal("In second place is Helix. They win $10,000", s.Show("SlideManager", "slideText"));
		// Two more clicks and a wait still leave the JudgeEvent scene loaded; one further click
		// returns to the lobby.
		s.Do("click SlideManager.nextSlide", "click SlideManager.nextSlide", "wait 1");
		Assert.Equal("JudgeEvent", Application.loadedLevelName);
		s.Do("click SlideManager.nextSlide", "wait 0.5");
		Assert.Equal("MainLobby", Application.loadedLevelName);
		Assert.Equal("10000", s.Show("GameEngine", "fundsText"));
		// The clock runs again after the ceremony, so six seconds moves the date.
		string today = s.Show("GameEngine", "dateText");
		s.Do("wait 6");
		Assert.NotEqual(today, s.Show("GameEngine", "dateText"));
	}

	[Fact]
	public void SlidesPlayInOrderWithTheirSoundsAndTheLastHandsTheGameBack()
	{
		Session s = Session.Lobby();
		GameEngine engine = Session.Find<GameEngine>();
		// Morality -50 and a million killed send the event down the evil path: the evil judge
		// music plays before the invitation is accepted.
		engine.player.addMorality(-50);
		engine.population = Scored(1000000, 0, 0);
		s.Do("click LabMain.LoadJudgeGame", "wait 0.5", "click SlideManager.nextSlide");
		Assert.Equal("Music/judgeEvil", SoundManager.instance.musicSource.clip.name);
		SlideManager slides = Session.Find<SlideManager>();
		// Kept as a reference so its enabled state can be compared before and after the last
		// slide.
		Image black = Session.Get<Image>(slides, "blackScreen");

		s.Do("click JudgeEvent.Decide 1");
		Assert.StartsWith("Welcome, Everyone, to this year's secret meeting.", s.Show("SlideManager", "slideText"));
		Assert.Equal("EvilBG", Session.Get<Image>(slides, "background").sprite.name);
		Assert.Equal("EvilClip", SoundManager.instance.musicSource.clip.name);
		s.Do("click SlideManager.nextSlide");
		Assert.Equal("MUAHAHAHAHA", s.Show("SlideManager", "slideText"));
		// The laugh plays on the effects source while the music clip stays on EvilClip.
		Assert.Equal("evilLaugh", SoundManager.instance.fxSource.clip.name);
		Assert.Equal("EvilClip", SoundManager.instance.musicSource.clip.name);
		s.Do("click SlideManager.nextSlide", "click SlideManager.nextSlide");
		Assert.Equal("In third place is Helix. They win $5,000", s.Show("SlideManager", "slideText"));
		s.Do("click SlideManager.nextSlide", "click SlideManager.nextSlide", "click SlideManager.nextSlide");
		Assert.StartsWith("Thank you for participating", s.Show("SlideManager", "slideText"));
		// During the slides the black screen and the engine's funds image are hidden.
		Assert.False(black.enabled);
		Assert.False(Session.Get<Image>(engine, "fundsImage").enabled);

		// The last slide turns on an opaque black screen, loads the lobby with the evil2 track and
		// shows the funds, morality and speed HUD again.
		s.Do("click SlideManager.nextSlide");
		Assert.True(black.enabled);
		Assert.Equal(Color.black, black.color);
		Assert.Equal("MainLobby", Application.loadedLevelName);
		Assert.Equal("Music/evil2", SoundManager.instance.musicSource.clip.name);
		Assert.True(Session.Get<Image>(engine, "fundsImage").enabled);
		Assert.True(Session.Get<Image>(engine, "moralityGUI").enabled);
		Assert.True(Session.Get<Button>(engine, "speedbut1").image.enabled);
	}
}
