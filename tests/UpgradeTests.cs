/*
 * Drives the upgrade screen with scripted clicks and button presses, then checks its labels and
 * the saved PlayerPrefs. Three tests seed the Prev* keys and open the screen through OpenUpgrade,
 * while the first reaches it from a new game. Levels are saved from zero and shown as Roman
 * numerals, so a saved 1 reads II.
 */
using UnityEngine;
using Xunit;

public class UpgradeTests : GameTest
{
	// The Upgrade screen with these saved levels (Prev*) and points, the bow chosen, Stage4 next.
	void OpenUpgrade(int points, int strength = 0)
	{
		PlayerPrefs.SetInt("ChosenWeapon", 2);
		PlayerPrefs.SetInt("NextLevel", 5);
		PlayerPrefs.SetInt("PrevUpgradePoint", points);
		PlayerPrefs.SetInt("PrevStrengthLevel", strength);
		// The first test reports scene 25 as Upgrade, and the short wait lets the scene read the
		// keys set above.
		Host.LoadScene(25);
		Run("wait 0.02");
	}

	[Fact]
	public void StageClearPointsBuyUpgradesThatTheNextStageKeeps()
	{
		// Starts a new game with the bow, then next_level skips ahead to the Upgrade screen
		// holding 100 points.
		Run("click 365 288", "click 600 170", "click 355 350", "wait 0.1", "press next_level", "press strength");
		Assert.Contains("loaded Upgrade (25)", Lines);
		Assert.Equal("100", Label("point"));
		Assert.Equal("STRENGTH", Label("tip_title"));
		Assert.Equal("YOU WILL SHOOT FURTHER", Label("tip"));
		Assert.Equal("50", Label("cost"));
		Run("press buy");
		Assert.Equal("II", Label("strength_level"));
		Assert.Equal("50", Label("point"));
		Assert.Equal("100", Label("cost"));
		// Picking another upgrade only changes the tip and the cost, and the strength level
		// already bought stays.
		Run("press effect_1");
		Assert.Equal("POISON", Label("tip_title"));
		Assert.Equal("80", Label("cost"));
		// Continue saves the bought levels and the points left as the Current* and UpgradePoint
		// keys before Stage2 loads.
		Run("press continue", "wait 0.1");
		Assert.Contains("loaded Stage2 (3)", Lines);
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentStrengthLevel"));
		Assert.Equal(0, PlayerPrefs.GetInt("CurrentPower1Level"));
		Assert.Equal(50, PlayerPrefs.GetInt("UpgradePoint"));
	}

	[Fact]
	public void LevelsStopAtMaxForFreeAndTheTwoPowersExcludeEachOther()
	{
		OpenUpgrade(2000, 3);
		Run("press strength");
		Assert.Equal("IV", Label("strength_level"));
		Assert.Equal("200", Label("cost"));
		// The first buy costs 200 and reaches MAX, and the second costs 0, so 2000 − 200 leaves
		// 1800.
		Run("press buy", "press buy");
		Assert.Equal("MAX", Label("strength_level"));
		Assert.Equal("0", Label("cost"));
		Assert.Equal("1800", Label("point"));

		Run("press effect_2", "press buy");
		Assert.Equal("I", Label("effect2_level"));
		Assert.Equal("SHOOT 2 ARROWS - INCREASE DAME PER ARROW", Label("tip"));
		// Buying one power disables the other's button, and undo enables it again.
		Assert.False(Find<UIButton>("effect_1").enabled);
		Run("press undo");
		Assert.True(Find<UIButton>("effect_1").enabled);

		Run("press effect_1");
		Assert.Equal("80", Label("cost"));
		// Six buys take effect 1 from nothing to MAX for 610 points in all, so 1800 − 610 = 1190.
		for (int i = 0; i < 6; i++) Run("press buy");
		Assert.Equal("MAX", Label("effect1_level"));
		Assert.Equal("0", Label("cost"));
		Assert.Equal("1190", Label("point"));
		Run("press effect_2");
		// Once effect 1 is bought, effect_2 refuses the press and the tip stays unchanged.
		Assert.Contains("button effect_2 is disabled", Lines);
		Assert.Equal("POISON", Label("tip_title"));
	}

	[Fact]
	public void APurchaseNeedsTheWholeCost()
	{
		OpenUpgrade(110);
		Run("press weapon");
		Assert.Equal("BOW", Label("tip_title"));
		Assert.Equal("60", Label("cost"));
		Run("press buy");
		Assert.Equal("II", Label("weapon_level"));
		Assert.Equal("50", Label("point"));
		Run("press critical", "press buy");
		Assert.Equal("II", Label("critical_level"));
		Assert.Equal("0", Label("point"));
		// The next critical level costs 100 but 0 points remain, so this buy changes nothing.
		Run("press critical", "press buy");
		Assert.Equal("II", Label("critical_level"));
		Assert.Equal("0", Label("point"));
		Assert.Equal("100", Label("cost"));
	}

	[Fact]
	public void UndoRestoresTheSavedLevelsAndResetRefundsEveryStageCleared()
	{
		PlayerPrefs.SetInt("CurrentStrengthLevel", 2);
		PlayerPrefs.SetInt("TotalScore", 4000);
		OpenUpgrade(100, 2);
		Run("press weapon", "press buy", "press stamina");
		Assert.Equal("II", Label("weapon_level"));
		Assert.Equal("GUI/Button/UpgradeScreen/Weapon/bow2", Find<UITexture>("weapon").mainTexture.name);
		// Undo puts levels, texture and points back to what the screen opened with and clears the
		// selection.
		Run("press undo");
		Assert.Equal("I", Label("weapon_level"));
		Assert.Equal("GUI/Button/UpgradeScreen/Weapon/bow1", Find<UITexture>("weapon").mainTexture.name);
		Assert.Equal("III", Label("strength_level"));
		Assert.Equal("100", Label("point"));
		Assert.Equal("", Label("tip_title"));
		Assert.Equal("0", Label("cost"));

		Run("press weapon", "press buy", "press reset");
		Assert.Equal("I", Label("weapon_level"));
		Assert.Equal("GUI/Button/UpgradeScreen/Weapon/bow1", Find<UITexture>("weapon").mainTexture.name);
		Assert.Equal("0", Label("cost"));
		// After reset nothing is selected, so this buy changes no level, and the points, strength
		// keys and TotalScore show what reset did.
		Run("press buy");
		Assert.Equal("I", Label("weapon_level"));
		Assert.Equal("I", Label("strength_level"));
		Assert.Equal("360", Label("point"));
		Assert.Equal(0, PlayerPrefs.GetInt("CurrentStrengthLevel"));
		Assert.Equal(0, PlayerPrefs.GetInt("PrevStrengthLevel"));
		Assert.Equal(360, PlayerPrefs.GetInt("UpgradePoint"));
		Assert.Equal(360, PlayerPrefs.GetInt("PrevUpgradePoint"));
		Assert.Equal(0, PlayerPrefs.GetInt("TotalScore"));
	}
}
