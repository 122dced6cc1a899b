/*
 * Drives the menu scenes through mouse clicks, named button presses and keys. It then checks the
 * scenes logged as loaded, the screen text from Player.Show and the PlayerPrefs values. Some tests
 * set PlayerPrefs or load a scene by index directly to reach a state. Start restarts the game on
 * the same data folder, so saved values carry over.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The menus: Start screen, language, weapon choice, the Loading scenes and the high scores.
public class MenuTests : GameTest
{
	// The scenes loaded so far, last first.
	string[] Loaded() { return Lines.Where(l => l.StartsWith("loaded ")).Reverse().ToArray(); }

	static void Wait() { Player.Run("wait 0.02"); }

	[Fact]
	public void NewGameResetsProgressContinueResumesTheStageReachedAndEscapeQuits()
	{
		Wait();
		// A fresh install offers no Continue button.
		Assert.DoesNotContain("(Continue)", Player.Show());
		PlayerPrefs.SetInt("UpgradePoint", 120);
		PlayerPrefs.SetInt("TotalScore", 900);
		PlayerPrefs.SetInt("CurrentWeaponLevel", 2);
		PlayerPrefs.SetInt("PrevPower1Level", 1);
		// The asserts show this click is New Game: it opens ChooseWeapon (1) and zeroes the four
		// progress keys seeded above.
		Run("click 365 288");
		Assert.Equal("loaded ChooseWeapon (1)", Loaded()[0]);
		foreach (string key in new[] { "UpgradePoint", "TotalScore", "CurrentWeaponLevel", "PrevPower1Level" })
			Assert.Equal(0, PlayerPrefs.GetInt(key));

		// A stage reached is kept: the next run offers Continue, which resumes it through LoadingCurrent.
		Run("click 600 170", "click 355 350", "wait 0.1");
		Assert.Equal(2, PlayerPrefs.GetInt("CurrentLevel"));
		PlayerPrefs.SetInt("CurrentLevel", 5);
		// Restarts the game on the same data folder, so CurrentLevel 5 is still saved.
		Start(0);
		Wait();
		Assert.Contains("(Continue)", Player.Show());
		Run("click 365 233", "wait 0.02");
		// Continue goes through LoadingCurrent (24), which opens scene 5, the CurrentLevel set
		// above.
		Assert.Equal(new[] { "loaded Stage4 (5)", "loaded LoadingCurrent (24)" }, Loaded().Take(2));

		Start(0);
		// Escape on the Start screen asks the host to quit and logs "quit" last.
		Run("key escape");
		Assert.True(Host.QuitRequested);
		Assert.Equal("quit", Lines.Last());
	}

	[Fact]
	public void VietnameseReachesTheWeaponChoiceTheUpgradeCaptionsAndTheBossTalk()
	{
		// Language 1 is Vietnamese: each caption below is checked in that language, and the
		// English title must not show.
		Start(1);
		Assert.Equal("Vietnamese", I2.Loc.LocalizationManager.CurrentLanguage);
		Run("click 365 288", "click 100 170");
		string screen = Player.Show();
		foreach (string caption in new[] { "THƯƠNG", "ĐÁ", "CUNG", "TIẾP TỤC", "(VietnameseTitle)", "VŨ KHÍ: THƯƠNG  SÁT THƯƠNG: VỪA  TỐC ĐỘ: VỪA" })
			Assert.Contains(caption, screen);
		Assert.DoesNotContain("(EnglishTitle)", screen);

		Host.LoadScene(25);
		Run("wait 0.02", "press strength");
		Assert.Equal("SỨC MẠNH", Label("tip_title"));
		Assert.Equal("NÂNG CAO CỰ LY BẮN", Label("tip"));
		Run("press effect_1");
		Assert.Equal("SỨC MẠNH CỦA LỬA - ĐỐT CHÁY KẺ ĐỊCH", Label("tip"));

		// The boss's first line appears between 4.9 s and 5.1 s, the same timing as the English
		// run in BossTests.
		Host.LoadScene(21);
		Run("wait 4.9");
		Assert.DoesNotContain("(Talk)", Player.Show());
		Run("wait 0.2");
		Assert.Contains("TA ĐÃ QUAN SÁT NGƯƠI TỪ THẾ GIỚI BÓNG TỐI!!! (Talk)", Player.Show());
	}

	[Fact]
	public void WeaponChoiceSavesTheWeaponShowsItsDescriptionAndContinuesToStage1()
	{
		Run("click 365 288");
		Run("click 100 170");
		// The three weapon clicks save ChosenWeapon 0, 1 and 2 in turn, and each shows its own
		// description.
		Assert.Equal(0, PlayerPrefs.GetInt("ChosenWeapon"));
		Assert.Contains("WEAPON: SPEAR  DAMAGE: AVERAGE  SPEED: AVERAGE (Description)", Player.Show());
		Run("click 358 170");
		Assert.Equal(1, PlayerPrefs.GetInt("ChosenWeapon"));
		Assert.Contains("WEAPON: ROCK  DAMAGE: HIGH  SPEED: LOW (Description)", Player.Show());
		Run("click 605 170");
		Assert.Equal(2, PlayerPrefs.GetInt("ChosenWeapon"));
		Assert.Contains("WEAPON: BOW  DAMAGE: LOW  SPEED: HIGH (Description)", Player.Show());
		Run("click 355 350", "wait 0.1");
		// Loaded lists last first, so this reads Stage1 (2), then Loading (22), then ChooseWeapon
		// (1).
		Assert.Equal(new[] { "loaded Stage1 (2)", "loaded Loading (22)", "loaded ChooseWeapon (1)" }, Loaded().Take(3));
	}

	[Fact]
	public void HighScoreShowsTheThreeBestTotalsAndBackReturnsToStart()
	{
		// A fresh install: the three placeholder rows leave the lines empty.
		Run("wait 0.02", "click 360 348", "wait 0.02");
		Assert.Equal("loaded HighScore (26)", Loaded()[0]);
		Assert.Equal(new[] { "", "", "" }, new[] { "No1", "No2", "No3" }.Select(Label));
		Find<DataManager>("DataManager").SavePoint(300);
		Run("press back");
		Assert.Equal("loaded Start (0)", Loaded()[0]);
		Run("click 360 348", "wait 0.02");
		Assert.Equal(new[] { "300", "", "" }, new[] { "No1", "No2", "No3" }.Select(Label));
		// After 300, the totals 900, 100 and 500 leave the three best sorted high to low, and 100
		// drops off.
		foreach (int score in new[] { 900, 100, 500 }) Find<DataManager>("DataManager").SavePoint(score);
		Run("press back", "click 360 348", "wait 0.02");
		Assert.Equal(new[] { "900", "500", "300" }, new[] { "No1", "No2", "No3" }.Select(Label));
	}

	[Fact]
	public void EachLoadingSceneOpensItsLevel()
	{
		Wait();
		// Without a Stage key, Loading (22) opens scene 2 whatever CurrentLevel holds.
		PlayerPrefs.SetInt("CurrentLevel", 4);
		Host.LoadScene(22);
		Wait();
		Assert.Equal(2, Application.loadedLevel);
		// Stage1's first frame saved CurrentLevel 2.
		PlayerPrefs.SetInt("CurrentLevel", 4);
		PlayerPrefs.SetInt("Stage", 1);
		Host.LoadScene(22);
		Wait();
		// With Stage 1, the same CurrentLevel 4 leads to scene 5 instead.
		Assert.Equal(5, Application.loadedLevel);
		PlayerPrefs.SetInt("NextLevel", 7);
		// Loading scene 23 opens NextLevel, here 7, and 24 opens CurrentLevel, here 9.
		Host.LoadScene(23);
		Wait();
		Assert.Equal(7, Application.loadedLevel);
		PlayerPrefs.SetInt("CurrentLevel", 9);
		Host.LoadScene(24);
		Wait();
		Assert.Equal(9, Application.loadedLevel);
	}
}
