/*
 * Checks start-up and the new-game flow through a Session, reading the loaded scene name, the
 * music clip and field text printed by Show. The second test follows the creation form from a
 * disabled start button to the lobby and watches one in-game day pass.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void StartUpPlaysTheMovieAndOpensTheMainMenu()
	{
		Session s = new Session();
		Assert.Contains("movie: logovid.mp4", s.Log.ToString());
		s.Do("wait 0.5");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal("Music/menu", SoundManager.instance.musicSource.clip.name);
	}

	[Fact]
	public void NewGameGreetsThePlayerAndOpensTheLobbyWithTimeRunning()
	{
		// With only a name filled in, the start button stays disabled until the lab name is added
		// as well.
		Session s = new Session().Do("wait 1", "set MainMenu.nameInput Ada", "click MainMenu.checkReadyForNewGame");
		Assert.Equal("not interactable", s.Show("MainMenu", "startGame"));
		s.Do("set MainMenu.labInput Helix", "set MainMenu.maleToggle false", "click MainMenu.checkReadyForNewGame");
		Assert.Equal("interactable", s.Show("MainMenu", "startGame"));
		Assert.StartsWith("Ms. Ada, click the button below to deploy your Helix Laboratory.", s.Show("MainMenu", "newGameText"));
		s.NewGame();
		Assert.Equal("MainLobby", Application.loadedLevelName);
		Assert.Equal("5000", s.Show("GameEngine", "fundsText"));
		System.DateTime today = System.DateTime.Now;
		Assert.Equal(today.Month + "/" + today.Day + "/" + (today.Year - 2000), s.Show("GameEngine", "dateText"));
		System.DateTime tomorrow = today.AddDays(1);
		// Dates print as month/day/two-digit year, and six seconds at the starting speed move the
		// date on by one day.
		s.Do("click GameEngine.surrogateButton", "wait 6");
		Assert.Equal(tomorrow.Month + "/" + tomorrow.Day + "/" + (tomorrow.Year - 2000), s.Show("GameEngine", "dateText"));
	}
}
