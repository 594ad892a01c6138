/*
 * Drives the main menu and the lobby through scripted Session commands (waits, clicks, slider
 * values, key presses) and checks the resulting scene state. PanelGap measures how far the menu's
 * sliding parent panel sits from a target position, so a gap under one unit means the slide has
 * arrived. The first test checks that audio settings changed in the options survive a reload of
 * the menu scene, and that Escape first closes the credits and only then requests quit. The second
 * test walks the lobby through its newspaper, pause menu, options, a morality drop and the return
 * to the main menu.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuLobbyTests
{
	/// <summary>A private scene field that `show` does not print (sliders, images, panels).</summary>
	static float PanelGap(string target)
	{
		// Looks the menu up on each call instead of caching it, so the distance is read from
		// whichever MainMenu instance is current.
		MainMenu menu = Session.Find<MainMenu>();
		Vector3 at = Session.Get<Image>(menu, "parentGUI").rectTransform.anchoredPosition;
		// A null target compares against the stored mainPos vector instead of another panel's
		// image; PanelGap(null) after Escape therefore measures the return to the home position.
		Vector3 to = target == null ? Session.Get<Vector3>(menu, "mainPos") : Session.Get<Image>(menu, target).rectTransform.anchoredPosition;
		return Vector3.Distance(at, to);
	}

	[Fact]
	public void MainMenuKeepsTheOptionsOpensLinksAndCreditsAndEscapeQuits()
	{
		// The trailing two-second wait gives the parent panel time to reach the options target
		// before the gap is checked.
		Session s = new Session().Do("wait 1", "click MainMenu.Options", "wait 2");
		Assert.True(PanelGap("optionsTarget") < 1f);
		// A fresh game's music slider starts at 0.5.
		Assert.Equal(0.5f, Session.Get<Slider>(Session.Find<MainMenu>(), "musicSlider").value);
		// Each slider value is set first and its update handler clicked afterwards, so the volume
		// comes from the new value; muteFX then silences effects while the fx slider keeps 0.8,
		// which the reloaded menu must still show.
		s.Do("set MainMenu.musicSlider 0.3", "click MainMenu.UpdateMusic", "set MainMenu.fxSlider 0.8", "click MainMenu.UpdateSoundFX",
			"click MainMenu.muteFX", "key Escape", "wait 2");
		Assert.True(PanelGap(null) < 1f);
		// Effects volume reads 0 because of the mute, not the 0.8 slider value.
		Assert.Equal(0f, SoundManager.instance.fxSource.volume);
		Assert.Equal(0.3f, SoundManager.instance.musicSource.volume);

		// The menu opened again, as on the next start, shows the kept settings.
		Application.LoadLevel("MainMenu");
		s.Do("wait 0.5");
		// A new lookup is needed because the reload replaced the earlier MainMenu object.
		MainMenu menu = Session.Find<MainMenu>();
		Assert.Equal(0.3f, Session.Get<Slider>(menu, "musicSlider").value);
		Assert.Equal(0.8f, Session.Get<Slider>(menu, "fxSlider").value);
		// Mute state is shown by the X images: effects muted, music not.
		Assert.True(Session.Get<Image>(menu, "fxMuteX").enabled);
		Assert.False(Session.Get<Image>(menu, "musicMuteX").enabled);

		s.Do("click MainMenu.Links");
		// The links screen hides the newGame button; Back has to be clicked before Credits.
		Assert.Equal("active", s.Show("MainMenu", "linkScreen"));
		Assert.Equal("inactive", s.Show("MainMenu", "newGame"));
		s.Do("click MainMenu.loadWebsite", "click MainMenu.loadFacebook", "click MainMenu.loadTwitter");
		// Each link click is expected to write a "url: " line with its address and a trailing
		// newline to the session log.
		foreach (string url in new[] { "http://www.gamestudio.example/", "https://www.facebook.com/gamestudio", "https://twitter.com/GameStudio" })
			Assert.Contains("url: " + url + "\n", s.Log.ToString());
		s.Do("click MainMenu.Back", "click MainMenu.Credits");
		Assert.Equal("active", s.Show("MainMenu", "creditScreen"));
		// The first Escape only closes the credits and must not quit; the second, from the bare
		// menu, sets QuitRequested and leaves quit as the last log entry.
		s.Do("key Escape");
		Assert.Equal("inactive", s.Show("MainMenu", "creditScreen"));
		Assert.Equal("active", s.Show("MainMenu", "newGame"));
		Assert.False(World.QuitRequested);
		s.Do("key Escape");
		Assert.True(World.QuitRequested);
		Assert.EndsWith("quit", s.Log.ToString().TrimEnd());
	}

	[Fact]
	public void LobbyShowsTheScientistMusicAndNewsPausesInItsMenuAndReturnsToTheMainMenu()
	{
		// A new game opens on the good1 portrait with its matching music track and the news marker
		// showing.
		Session s = new Session().NewGame();
		GameEngine engine = Session.Find<GameEngine>();
		LabMain lobby = Session.Find<LabMain>();
		Assert.Equal("good1", Session.Get<Image>(lobby, "scientist").sprite.name);
		Assert.Equal("Music/good1", SoundManager.instance.musicSource.clip.name);
		Assert.Equal("active", s.Show("LabMain", "newsExc"));

		s.Do("click GameEngine.surrogateButton", "click LabMain.viewNewsPaper");
		// While the paper is open the menu button is disabled, and the headline is the engine's
		// current event text.
		Assert.Equal("not interactable", s.Show("LabMain", "MenuBut"));
		Assert.Equal(engine.eventTracker.getCurEventText(), s.Show("LabMain", "newsHeadline"));
		s.Do("click LabMain.newsPaperBack");
		// Closing the paper clears the news marker.
		Assert.Equal("inactive", s.Show("LabMain", "newsExc"));

		// Seven seconds with the menu open must leave this date unchanged, while seven seconds
		// after closing it must move it on.
		string today = s.Show("GameEngine", "dateText");
		s.Do("click LabMain.openMenu", "wait 7");
		Assert.Equal("active", s.Show("LabMain", "menu"));
		Assert.Equal(today, s.Show("GameEngine", "dateText"));
		s.Do("click LabMain.openOptions");
		Assert.Equal(0.5f, Session.Get<Slider>(lobby, "musicSlider").value);
		// Same set-then-update order as in the main menu, here through updateMusicVol.
		s.Do("set LabMain.musicSlider 0.2", "click LabMain.updateMusicVol", "click LabMain.muteFX");
		Assert.True(Session.Get<Image>(lobby, "fxMuteX").enabled);
		Assert.Equal(0.2f, SoundManager.instance.musicSource.volume);
		s.Do("click LabMain.backOptions", "click LabMain.backMenu", "wait 7");
		Assert.Equal("inactive", s.Show("LabMain", "menu"));
		Assert.NotEqual(today, s.Show("GameEngine", "dateText"));

		// An evil turn changes the portrait and music when the lobby is entered again.
		engine.player.addMorality(-90);
		// The round trip through the Lab re-enters the lobby, so the portrait and clip below are
		// read from the new LabMain.
		s.Do("click LabMain.Lab", "wait 0.5", "click LabMenu.Back", "wait 0.5");
		Assert.Equal("bad3", Session.Get<Image>(Session.Find<LabMain>(), "scientist").sprite.name);
		Assert.Equal("Music/evil3", SoundManager.instance.musicSource.clip.name);
		// The news marker, cleared earlier, does not come back with the re-entry.
		Assert.Equal("inactive", s.Show("LabMain", "newsExc"));

		// Leaving for the main menu swaps to the menu track and drops the engine's player, while
		// the effects mute set in the lobby carries over to the main menu.
		s.Do("click LabMain.openMenu", "click LabMain.MainMenu", "wait 0.5");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal("Music/menu", SoundManager.instance.musicSource.clip.name);
		Assert.Null(Session.Find<GameEngine>().player);
		Assert.True(Session.Get<Image>(Session.Find<MainMenu>(), "fxMuteX").enabled);
	}
}
