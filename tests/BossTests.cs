/*
 * Plays the boss scene (21) and probes its support spawner. The first test loads scene 20 and
 * leaves it through next_level to reach the boss. It then clicks through the boss's talk, waits
 * out two attacks on the temple, kills the boss with one ApplyDame message and follows Continue on
 * the victory screen to the high scores. The second test lowers the boss's hp by direct messages
 * and samples the spawner's private bossSupport list after each frame.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class BossTests : GameTest
{
	/// <summary>
	/// The asserts below show index 0 of the background's AudioSource components playing before and
	/// during the talk, 1 during the fight and 2 after the victory.
	/// </summary>
	static bool Playing(int music) { return Find<StageBossMusic>("background").GetComponents<AudioSource>()[music].isPlaying; }

	static int TempleHp { get { return (int)Field(Find<TempleController>("target"), "health"); } }

	[Fact]
	public void BossTalksFightsAndItsVictoryScreenSavesTheTotal()
	{
		Run("click 365 288", "click 600 170", "click 355 350", "wait 0.1");
		// The 5000 is seeded before scene 20, so it is part of the 205000 victory total and
		// appears as the second high score.
		PlayerPrefs.SetInt("TotalScore", 5000);
		Host.LoadScene(20);
		Run("press next_level", "press continue", "wait 0.1");
		Assert.Contains("loaded Boss (21)", Lines);
		Assert.True(Playing(0));
		Run("wait 4.8");
		Assert.DoesNotContain("talkcloud", Player.Show());
		Run("wait 0.2");
		Assert.Contains("I HAVE BEEN WATCHING FROM THE UNDERWORLD (Talk)", Player.Show());
		Run("click 300 200", "click 300 200", "click 300 200");
		Assert.Contains("YOU ARE POWERLESS. THIS WILL BE THE END OF YOU (Talk)", Player.Show());
		Assert.False(Playing(1));
		Run("click 300 200");
		Assert.DoesNotContain("(Talk)", Player.Show());
		Assert.False(Playing(0));
		Assert.True(Playing(1));

		// The fire, then a tire, both reach the temple.
		Run("wait 5.1");
		Assert.True(Find<Animator>("Boss").GetBool("attack"));
		Run("wait 6");
		Assert.Equal(750, TempleHp);
		Run("wait 2");
		Assert.True(Find<Animator>("Boss").GetBool("attackTire"));
		Run("wait 3");
		// The drop from 750 to 550 shows the tire costs the temple 200.
		Assert.Equal(550, TempleHp);

		GameObject.Find("Boss").SendMessage("ApplyDame", 15000);
		Run("wait 0.02");
		Assert.True(Playing(2));
		Assert.False(Playing(1));
		string screen = Player.Show();
		Assert.Contains("texture [260 100 200 34] GUI/Text/victory", screen);
		Assert.Contains("texture [260 150 200 34] GUI/Text/total_score", screen);
		Assert.Contains("label [260 200 200 34] 205000 (TotalScore)", screen);
		Assert.Contains("button [550 300 82 62]  (Continue)", screen);

		Run("click 590 330", "wait 0.02");
		Assert.Contains("loaded HighScore (26)", Lines);
		Assert.Equal(new[] { "205000", "5000", "" }, new[] { "No1", "No2", "No3" }.Select(Label));
	}

	[Fact]
	public void SupportWavesComeOnceEachInOrderAsTheBossLosesHp()
	{
		Host.LoadScene(21);
		Run("wait 0.02");
		GameObject boss = GameObject.Find("Boss");
		BossCallSupport support = Find<BossCallSupport>("Spawn");
		List<int> waves = new List<int>();
		System.Action frame = () =>
		{
			Run("wait 0.02");
			List<StageBoss> rows = (List<StageBoss>)Field(support, "bossSupport");
			waves.Add(rows.Count == 0 ? 0 : rows[0].wave);
		};
		boss.SendMessage("ApplyDame", 1499);
		frame();
		boss.SendMessage("ApplyDame", 1);
		frame();
		Run("wait 2");
		Assert.Contains(Host.Objects, o => o.name == "LightZombie(Clone)");
		boss.SendMessage("ApplyDame", 9000);
		for (int i = 0; i < 5; i++) frame();
		// 1499 damage leaves wave 0 and one more point starts wave 1. After the 9000 hit, the
		// waves step up one per frame and stop at 4.
		Assert.Equal(new[] { 0, 1, 2, 3, 4, 4, 4 }, waves);
		Assert.Single(Lines, "enemy: MedusaZ");
	}
}
