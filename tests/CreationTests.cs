using System.Linq;
using UnityEngine;
using UnityEngine.UI;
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

	/// <summary>Picks a body, its type and level (with the level buttons' CheckForStrAdd), and adds it.</summary>
	static Session Body(Session s, string select, string type, int lvl)
	{
		const string M = "click CreateVaccineMenu.";
		return s.Do(M + select, M + "Strength", M + "StrengthType " + type, M + "StrengthLevel " + lvl, M + "CheckForStrAdd", M + "AddComponent");
	}

	[Fact]
	public void VaccineCreationBuildsThreeBodiesKeepsADraftThenPaysStoresAndOpensTheLiquidGame()
	{
		Session s = AtLab().Do("click LabMenu.CreateVaccine", "wait 0.5");
		const string M = "CreateVaccineMenu";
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
		Assert.Equal("", s.Show(M, "costtext"));

		Body(Body(Body(s, "SelectUpper", "tornado", 1), "SelectMiddle", "cascade", 1), "SelectLower", "tornado", 1);
		Assert.Equal("$700", s.Show(M, "costtext"));
		Assert.Equal("3-6%", s.Show(M, "strengthtext"));
		Assert.Equal("2 Days", s.Show(M, "prodtimetext"));
		Assert.Equal("interactable", s.Show(M, "createSerum"));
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
		Assert.Null(Engine.player.getSavedVacTop());
		Assert.Equal("LiquidGame", Application.loadedLevelName);
	}

	/// <summary>Button presses that fill each tube to its arrow (the arrows are on screen; the buttons' amounts are read).</summary>
	static int[] Solve(LiquidGameBrain brain)
	{
		int[,] v = (int[,])typeof(LiquidGameBrain).GetField("buttonValues", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(brain);
		int[] goal = new int[4];
		for (int t = 0; t < 4; t++)
		{
			Image arrow = (Image)typeof(LiquidGameBrain).GetField("arrow" + (t + 1), System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(brain);
			goal[t] = System.Array.FindIndex(brain.arrowPos, p => p.position.y == arrow.rectTransform.position.y);
		}
		for (int n = 0; n < 4096; n++)
		{
			int[] c = { n % 8, n / 8 % 8, n / 64 % 8, n / 512 };
			bool ok = true;
			for (int t = 0; t < 4; t++) ok &= c[0] * v[0, t] + c[1] * v[1, t] + c[2] * v[2, t] + c[3] * v[3, t] == goal[t];
			if (ok) return System.Linq.Enumerable.Range(0, 4).SelectMany(b => System.Linq.Enumerable.Repeat(b, c[b])).ToArray();
		}
		throw new System.Exception("no solution");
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
		s.Do("click LiquidGameBrain.addTime", "wait 0.5");
		Assert.Equal("not interactable", s.Show(M, "moreTime"));
		Assert.Equal("10", s.Show(M, "chemPointsText"));
		s.Do("click LiquidGameBrain.pressButton 1", "click LiquidGameBrain.pressButton 3", "wait 2");
		Assert.Equal("Well done! You've earned 10 chem points!", s.Show(M, "secText"));
		Assert.Equal("active", s.Show(M, "secGUI"));
		Assert.Equal(20, Engine.player.getChemPoints());
		s.Do("click LiquidGameBrain.secOkay");
		Assert.Equal("Lab", Application.loadedLevelName);

		// A normal round, won by filling each tube to its arrow: half a point per second left.
		s.Do("click LabMenu.Back", "wait 0.5", "click LabMain.LoadLiquidGame", "wait 0.5", "click LiquidGameBrain.secOkay");
		foreach (int b in Solve(Session.Find<LiquidGameBrain>())) s.Do("click LiquidGameBrain.pressButton " + b);
		s.Do("wait 2");
		Assert.Equal("Well done! You've earned 14 chem points!", s.Show(M, "secText"));
		Assert.Equal(34, Engine.player.getChemPoints());
		s.Do("click LiquidGameBrain.secOkay");

		// A round lost on time, after a reset and ten more seconds bought for five points.
		s.Do("click LabMenu.Back", "wait 0.5", "click LabMain.LoadLiquidGame", "wait 0.5", "click LiquidGameBrain.secOkay");
		s.Do("click LiquidGameBrain.pressButton " + Solve(Session.Find<LiquidGameBrain>())[0], "click LiquidGameBrain.Reset", "wait 10");
		Assert.Equal("not interactable", s.Show(M, "reset"));
		Assert.Equal("interactable", s.Show(M, "moreTime"));
		s.Do("click LiquidGameBrain.addTime", "wait 29");
		Assert.Equal("inactive", s.Show(M, "secGUI"));
		s.Do("wait 3");
		Assert.Equal("Oh no! You ran out of time! You've lost 15 Chem Points!", s.Show(M, "secText"));
		Assert.Equal("active", s.Show(M, "secGUI"));
		Assert.Equal(14, Engine.player.getChemPoints());
		s.Do("click LiquidGameBrain.secOkay");
		Assert.Equal("Lab", Application.loadedLevelName);
	}
}
