using UnityEngine;
using Xunit;

public class CreationTests
{
	static GameEngine Engine => Session.Find<GameEngine>();

	/// <summary>A new game, its lobby tutorial dismissed, at the Lab.</summary>
	static Session AtLab(int seed = 1)
	{
		Session s = new Session(seed).NewGame().Do("click GameEngine.surrogateButton", "click LabMain.Lab", "wait 0.5");
		Assert.Equal("Lab", Application.loadedLevelName);
		return s;
	}

	[Fact]
	public void VirusCreationShowsPriceDaysAndEstimatesThenPaysStoresAndOpensTheLiquidGame()
	{
		Session s = AtLab().Do("click LabMenu.CreateVirus", "wait 0.5", "click CreateVirusMenu.Strength");
		const string M = "CreateVirusMenu";
		Assert.Equal("not interactable", s.Show(M, "toHeatbut"));
		s.Do("click CreateVirusMenu.SetStrengthType 1");
		Assert.Equal("interactable", s.Show(M, "strlvl1but"));
		Assert.Equal("not interactable", s.Show(M, "strlvl2but"));
		s.Do("click CreateVirusMenu.SetStrengthLvl 1");
		Assert.Equal("$250", s.Show(M, "strCostText"));
		Assert.Equal("2 DAYS", s.Show(M, "virTimeText"));
		Assert.Equal("1-2%", s.Show(M, "strDeathEstText"));
		s.Do("click CreateVirusMenu.CreateStrength", "click CreateVirusMenu.Symptoms",
			"click CreateVirusMenu.SetSymptomTypeButton 2", "click CreateVirusMenu.SetSymptomLvlButton 1");
		Assert.Equal("$100", s.Show(M, "sympCostText"));
		Assert.Equal("0.5%", s.Show(M, "sympInfectText"));
		Assert.Equal("1 DAYS", s.Show(M, "sympTimeText"));
		s.Do("click CreateVirusMenu.AddSymptom");
		Assert.Equal("active", s.Show(M, "mainGUI"));
		Assert.Equal("$350", s.Show(M, "virCostText"));
		Assert.Equal("3 DAYS", s.Show(M, "ProdTimeText"));
		Assert.Equal("1-2%", s.Show(M, "DeathEstText"));
		Assert.Equal("0.5%", s.Show(M, "InfectEstText"));
		Assert.Equal("interactable", s.Show(M, "createbut"));

		// A full storage refuses the virus with the notice and takes no money.
		Storage storage = Engine.player.storage;
		storage.addVirVac(new Virus(Virus.StrengthType.Water, 1, null));
		s.Do("click CreateVirusMenu.CreateVirus");
		Assert.Equal("Oops! Looks like your storage is full! Sell or throw away one of your creations to make room!", s.Show("GameEngine", "tutText"));
		Assert.Equal("$5000", s.Show(M, "fundsText"));
		Assert.Equal("VirusCreation", Application.loadedLevelName);

		storage.removeVirVac(0);
		s.Do("click GameEngine.tutOkay", "click CreateVirusMenu.CreateVirus");
		Assert.Equal(4650, Engine.player.getMoney());
		Virus made = (Virus)storage.getStored(0);
		Assert.Equal("Air, lvl 1    Digestive, lvl 1", made.getProperties());
		Assert.Equal(3, made.getTimeLeft());
		Assert.Equal("LiquidGame", Application.loadedLevelName);
	}
}
