using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SalesUpgradeTests
{
	/// <summary>A new game in the lobby with its intro tutorial dismissed and time running.</summary>
	static Session Lobby(out GameEngine engine)
	{
		Session s = new Session().NewGame().Do("click GameEngine.surrogateButton");
		engine = Session.Find<GameEngine>();
		return s;
	}

	static Session ToSales(out GameEngine engine)
	{
		return Lobby(out engine).Do("click LabMain.Logistics", "wait 0.5", "click GameEngine.surrogateButton", "click Logistics.Sales", "wait 0.5");
	}

	/// <summary>The Upgrades scene from the lab, its ticks and warning hidden as the scene file has them.</summary>
	static Session ToUpgrades(out GameEngine engine)
	{
		Session s = Lobby(out engine).Do("click LabMain.Lab", "click GameEngine.clearTutOKAY", "wait 2", "click LabMenu.Upgrade");
		foreach (FieldInfo f in typeof(UpgradeMenu).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
			if (f.Name.EndsWith("tick") || f.Name == "costWarningGUI") ((GameObject)f.GetValue(Session.Find<UpgradeMenu>())).SetActive(false);
		return s.Do("wait 0.1");
	}

	static T Get<T>(object owner, string field)
	{
		return (T)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
	}

	static void SetMoney(GameEngine engine, int money) { engine.player.giveMoney(money - engine.player.getMoney()); }

	[Fact]
	public void SalesChartsTheMonthAndHiresRaisesPaysAndFiresASalesman()
	{
		Session s = ToSales(out GameEngine engine);
		Assert.Equal("$1 $0.5", s.Show("Sales", "scaleText") + " " + s.Show("Sales", "scaleHalfText"));
		engine.player.payMoney(3000);
		engine.player.giveMoney(2500);
		engine.setDate(1, 31, 2030);
		s.Do("wait 6");
		Assert.Equal("$3k $1.5k", s.Show("Sales", "scaleText") + " " + s.Show("Sales", "scaleHalfText"));
		Sales sales = Session.Find<Sales>();
		Image dot5 = Get<Image>(sales, "dot5"), dot6 = Get<Image>(sales, "dot6");
		// The blank scene puts dot2 100 units from dot1: that gap is the full scale of $3k.
		Assert.Equal(2500f / 3000f * 100f, dot6.transform.position.y - dot5.transform.position.y, 3);
		Assert.Equal((dot6.transform.position - dot5.transform.position).magnitude, Get<Image>(sales, "line5").rectTransform.sizeDelta.x, 3);

		s.Do("click Sales.showHire", "click Sales.prevEmployee");
		Assert.Equal("$5000 not interactable", s.Show("Sales", "hiresalarytext") + " " + s.Show("Sales", "hireconf"));
		s.Do("click Sales.nextEmployee");
		Assert.Equal("$500 interactable", s.Show("Sales", "hiresalarytext") + " " + s.Show("Sales", "hireconf"));
		s.Do("click Sales.Hire");
		Assert.Equal("SALARY: $500", s.Show("Sales", "salarytext"));
		Assert.Equal("not interactable", s.Show("Sales", "hirebut"));

		s.Do("click Sales.showSalary");
		Assert.Equal("not interactable", s.Show("Sales", "salarydown"));
		s.Do("click Sales.updateSalary 1");
		Assert.Equal("$650 2 3 4", s.Show("Sales", "salNewText") + " " + s.Show("Sales", "salWorkText") + " " + s.Show("Sales", "salSpeechText") + " " + s.Show("Sales", "salInitText"));
		Assert.Equal("interactable", s.Show("Sales", "salarydown"));
		s.Do("click Sales.confirmSalary");
		Assert.Equal("SALARY: $650 2", s.Show("Sales", "salarytext") + " " + s.Show("Sales", "worktext"));

		int before = engine.player.getMoney();
		engine.setDate(3, 31, 2030);
		s.Do("wait 6");
		Assert.Equal(before - 650 - 100, engine.player.getMoney());

		s.Do("click Sales.showFire", "click Sales.Fire");
		Assert.Equal("SALARY: interactable not interactable", s.Show("Sales", "salarytext") + " " + s.Show("Sales", "hirebut") + " " + s.Show("Sales", "firebut"));
		Assert.False(engine.player.hasEmployee);
	}

	[Fact]
	public void SalesScaleIsTheNextWholeUnitAboveTheBestMonth()
	{
		Session s = ToSales(out GameEngine engine);
		foreach (var (peak, scale, half) in new[] { (999, "$1000", "$500"), (1000, "$2k", "$1k"), (99999, "$100k", "$50k"),
			(100000, "$200k", "$100k"), (2500000, "$3M", "$1.5M") })
		{
			engine.loadData(engine.player, engine.population, new DateTracker(2, 1, 2030), engine.eventTracker, new Queue<int>(new[] { 0, 7, peak, 0, 0, -5 }));
			s.Do("wait 0.1");
			Assert.Equal(scale + " " + half, s.Show("Sales", "scaleText") + " " + s.Show("Sales", "scaleHalfText"));
		}
	}

	[Fact]
	public void CandidatesAreAffordableUpToTheirSalaryAndPayNeverGoesBelowTheHiringSalary()
	{
		Session s = ToSales(out GameEngine engine).Do("click Sales.showHire");
		string traits = "";
		for (int i = 0; i < 4; i++, s.Do("click Sales.nextEmployee"))
			traits += s.Show("Sales", "hireworktext") + s.Show("Sales", "hirespeechtext") + s.Show("Sales", "hireinitiativetext") + s.Show("Sales", "hiresalarytext") + " ";
		Assert.Equal("112$500 121$500 211$500 222$5000 ", traits);
		s.Do("click Sales.prevEmployee");
		Assert.Equal("interactable", s.Show("Sales", "hireconf"));
		engine.player.payMoney(1);
		s.Do("click Sales.nextEmployee", "click Sales.prevEmployee");
		Assert.Equal("not interactable", s.Show("Sales", "hireconf"));
		engine.player.giveMoney(1);
		s.Do("click Sales.nextEmployee", "click Sales.prevEmployee", "click Sales.Hire", "click Sales.showSalary", "click Sales.updateSalary 1", "click Sales.updateSalary 1", "click Sales.updateSalary -1");
		Assert.Equal("$5150 interactable", s.Show("Sales", "salNewText") + " " + s.Show("Sales", "salarydown"));
		s.Do("click Sales.updateSalary -1");
		Assert.Equal("$5000 not interactable", s.Show("Sales", "salNewText") + " " + s.Show("Sales", "salarydown"));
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
			s.Do("click LabMenu." + door, "wait 0.5");
			Assert.Equal(scene, Application.loadedLevelName);
			s.Do("set GameEngine.clearTutText -", "click " + menu + ".Back", "wait 0.5");
			Assert.Equal("Lab", Application.loadedLevelName);
			Assert.Equal("-", s.Show("GameEngine", "clearTutText"));
		}
		Tutorial.instance.sawLiqTut();
		s.Do("click LabMenu.Back", "click LabMain.Lab", "wait 3");
		Assert.Equal("Alright, let's go to our Storage to check out your creation!", s.Show("GameEngine", "clearTutText"));
		s.Do("click GameEngine.surrogateButton", "click LabMenu.Storage", "wait 0.5", "set GameEngine.clearTutText -", "click StorageMenu.Back", "wait 0.5");
		Assert.Equal("-", s.Show("GameEngine", "clearTutText"));
		s.Do("click LabMenu.Back", "wait 0.5");
		Assert.Equal("MainLobby", Application.loadedLevelName);
	}
}
