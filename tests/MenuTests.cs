/*
 * Drives the menu scenes through the GameTest helpers: each test sets statics or writes the
 * preferences file, builds a scene with Scene, clicks buttons, then checks statics, the loaded
 * level, drawn textures and saved lines.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void MainMenuLoadsSavedProgressDerivesStatsAndOpensScenes()
	{
		// Writing the preferences before Scene(0) lets the main menu read them on load; keys left
		// out, such as car1MotorLvl, keep their starting values.
		File.WriteAllLines(prefs, new[] { "money=500", "car=2", "car2Access=1", "racingAccess=2", "car2MotorLvl=2", "car1TiresLvl=1", "car2BodyLvl=3" });
		Scene(0);
		Assert.Equal((500, 2, 1, 2), (Menu.totalMoney, Menu.car, Menu.car2Access, Menu.access));
		Assert.Equal(45, MotorTexts.currentPower1);
		// Car 2 at motor level 2 adds both level steps to its base: 55 + 5 + 7 = 67.
		Assert.Equal(55 + 5 + 7, MotorTexts.currentPower2);
		Assert.Equal(110f + 10, TiresTexts.currentTiresGrip1);
		Assert.Equal(120f + 20 + 32 + 47, BodyTexts.currentStrength2);

		foreach((string button, int level) in new[] { ("race", 1), ("garage", 2), ("shop", 3), ("workroom", 4) })
		{
			Scene(0);
			Assert.True(Host.Click(button));
			Assert.Equal(level, Application.loadedLevel);
		}
		Scene(0);
		Host.Click("butExit");
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void MenuWorldTurnsHalfADegreeEachTimeTheInvokeFires()
	{
		Scene(0);
		Transform world = Host.Find("World").transform;
		Assert.Equal(0f, world.localEulerAngles.y);
		Host.Frames(11);
		Assert.Equal(3f, world.localEulerAngles.y, 3);
	}

	[Fact]
	public void LevelSelectLocksLevelsAboveAccessAndStartsTheUnlockedOnes()
	{
		Scene(1);
		// With access at its starting value, nine level pictures carry the lock; raising access to
		// 2 below removes one.
		Assert.Equal(9, Drawn("picture", "lockTex"));
		Host.Click("lvl2");
		// Level 2 is locked, so the click changes neither the chosen level nor the scene; level 1
		// then opens its race, scene 9.
		Assert.Equal((0, 1), (LvlMenu.lvl, Application.loadedLevel));
		Host.Click("lvl1");
		Assert.Equal((1, 9), (LvlMenu.lvl, Application.loadedLevel));

		Menu.access = 2;
		Scene(1);
		Assert.Equal(8, Drawn("picture", "lockTex"));
		Host.Click("lvl3");
		Assert.Null(Application.openedURL);
		Host.Click("lvl2");
		Assert.Equal((2, 10), (LvlMenu.lvl, Application.loadedLevel));

		Menu.access = 3;
		Scene(1);
		// At access 3, level 3 opens a web page instead of a race and the level-select scene stays
		// loaded.
		Host.Click("lvl3");
		Assert.StartsWith("https://", Application.openedURL);
		Assert.Equal(1, Application.loadedLevel);
		Host.Click("back");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void LoadingOpensTheRaceOfTheChosenLevel()
	{
		LvlMenu.lvl = 2;
		Scene(8);
		Assert.Equal(10, Application.loadedLevel);
	}

	[Fact]
	public void GarageStepsOverLockedCarsShowsStatsAndSavesTheChoiceOnBack()
	{
		Menu.car3Access = 1;
		MotorTexts.car3Lvl = 1;
		MotorTexts.currentPower3 = 78;
		Scene(2);
		Assert.Equal(("Power: 45", "Tires grip: 110", "Strength: 80"), (Text("Power"), Text("TiresGrip"), Text("Strength")));
		Assert.Equal(1, Drawn("picture", "prevNot"));

		// Car 2 is locked at its starting access, so next steps from car 1 straight to car 3, the
		// last car, which the disabled next picture shows.
		Host.Click("next");
		Assert.Equal(3, Menu.car);
		Assert.Equal(("Power: 78", "Tires grip: 125", "Strength: 135"), (Text("Power"), Text("TiresGrip"), Text("Strength")));
		Assert.Equal(1, Drawn("picture", "nextNot"));
		Host.Click("prev");
		Assert.Equal(1, Menu.car);
		Assert.Null(Saved("car"));

		Host.Click("next");
		Host.Click("back");
		Assert.Equal("car=3", Saved("car"));
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void WorkshopOpensMotorTiresAndBody()
	{
		foreach((string button, int level) in new[] { ("motorBut", 5), ("tiresBut", 6), ("bodyBut", 7) })
		{
			Scene(4);
			Host.Click(button);
			Assert.Equal(level, Application.loadedLevel);
		}
	}

	[Theory]
	[InlineData(5, typeof(MotorTexts), "car1MotorLvl", 240, "NextLvlPower", "Next level power: 48")]
	[InlineData(6, typeof(TiresTexts), "car1TiresLvl", 140, "NextLvlGrip", "Next level tires grip: 120")]
	[InlineData(7, typeof(BodyTexts), "car1BodyLvl", 180, "NextLvlStrength", "Next level strength: 92")]
	public void UpgradeBuysALevelForItsPriceUpToThree(int scene, System.Type texts, string key, int cost, string nextLine, string next)
	{
		Menu.totalMoney = 1000;
		Scene(scene);
		// At level 0 each screen shows the next level's value and the price from its data row.
		Assert.Equal((next, "Upgrade cost: " + cost + " $", "Current level: 0"), (Text(nextLine), Text("Cost"), Text("CurrentLvl")));
		Host.Click("upgrade");
		Assert.Equal(1, texts.GetField("car1Lvl").GetValue(null));
		Assert.Equal(1000 - cost, Menu.totalMoney);
		Assert.Equal((key + "=1", "money=" + (1000 - cost)), (Saved(key), Saved("money")));

		Menu.totalMoney = 10;
		Host.Frames(1);
		// With 10 money the upgrade is drawn as the disabled picture and the click is reported as
		// not taken.
		Assert.Equal(1, Drawn("picture", "upgradeNot"));
		Assert.False(Host.Click("upgrade"));
		Assert.Equal(1, texts.GetField("car1Lvl").GetValue(null));

		// Level 3 is the cap: both lines show a dash and no upgrade control is drawn, however much
		// money there is.
		texts.GetField("car1Lvl").SetValue(null, 3);
		Menu.totalMoney = 10000;
		Host.Frames(1);
		Assert.EndsWith(": -", Text(nextLine));
		Assert.Equal("Upgrade cost: -", Text("Cost"));
		Assert.Equal(0, Drawn("button", "upgrade") + Drawn("picture", "upgradeNot"));
	}
}
