/*
 * Plays stages and checks enemies, the temple, scoring and the screens against each level's
 * numbers. A test starts in one of three ways: a new game with the bow through Play, Continue to a
 * saved level, or loading a stage scene by index. It then advances time with wait commands. Creeps
 * are spawned from their prefabs, hurt with SendMessage and read through their private fields by
 * reflection. Counts go by object name or by the enemy tag.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Stages: waves, creeps, the temple and game over, kill streaks and stage clear, the HUD, pause, tips and texts.
public class StageTests : GameTest
{
	// New game with the bow: Stage1 starts.
	void Play() { Run("click 365 288", "click 600 170", "click 355 350", "wait 0.1"); }

	/// <summary>
	/// Instantiates the creep prefab at (x, y, 0) with no rotation.
	/// </summary>
	static GameObject Spawn(string creep, float x, float y)
	{
		return (GameObject)Object.Instantiate(Resources.Load("Prefabs/Enemy/" + creep), new Vector3(x, y, 0), Quaternion.identity);
	}

	static int Count(string name) { return Host.Objects.Count(o => o.name == name); }

	/// <summary>
	/// The asserts show that 1000 damage kills a creep with one message.
	/// </summary>
	static void Kill(GameObject enemy) { enemy.SendMessage("ApplyDame", 1000f); }

	static GameControl Control { get { return Find<GameControl>("GameControl"); } }

	/// <summary>
	/// False while the player's input is held back: during pause, a shown tip, game over and stage
	/// clear, as the asserts below check.
	/// </summary>
	static bool Hero { get { return Find<CharacterController>("GLOBAL_Control").enabled; } }

	[Fact]
	public void StageSpawnsEachWaveOfItsLevel()
	{
		PlayerPrefs.SetInt("CurrentLevel", 3);
		Run("click 365 233", "wait 0.1");
		Assert.Contains("loaded Stage2 (3)", Lines);
		// enemyInStage counts the whole level's creeps up front: 6 LightZombies and 2
		// LightZombie2.
		Assert.Equal(6 + 2, Field(Control, "enemyInStage"));
		// The first wave: 6 LightZombies, one every 2 s from 3 s on; 5 s after it, 2 LightZombie2; then no more.
		Run("wait 2.9");
		Assert.Equal(0, Enemies);
		Run("wait 10.5");
		Assert.Equal(6, Count("LightZombie(Clone)"));
		Run("wait 6");
		Assert.Equal(0, Count("LightZombie2(Clone)"));
		Run("wait 3");
		Assert.Equal(2, Count("LightZombie2(Clone)"));
		Run("wait 8");
		Assert.Equal(8, Enemies);
	}

	[Fact]
	public void CreepsWalkShootBombBurnSlowDieAndScore()
	{
		Play();
		TempleController temple = Find<TempleController>("target");
		GameObject medusa = Spawn("MedusaZ", 3, -2.3f), evil = Spawn("EvilZ", 3, 0.5f);
		Run("wait 1");
		// After 1 s each creep has walked its speed: MedusaZ from 3 to 2.5, EvilZ from 3 to 2.2.
		Assert.Equal(2.5f, medusa.transform.position.x, 2);
		Assert.Equal(2.2f, evil.transform.position.x, 2);
		// In range, MedusaZ shoots a gorgon arrow a second; EvilZ drops a bomb a second, which flies to "airtarget".
		medusa.transform.position = new Vector3(-1.6f, -2.3f, 0);
		evil.transform.position = new Vector3(-2.1f, 0.5f, 0);
		Run("wait 2.5");
		// At 2.5 s one gorgon arrow of 15 has hit. At 4.3 s three arrows and one bomb of 20 have
		// hit: 1000 - 45 - 20 = 935.
		Assert.Equal(1000 - 15, temple.getHealth());
		Run("wait 1.8");
		Assert.Equal(1000 - 3 * 15 - 20, temple.getHealth());

		MedusaZController m = medusa.GetComponent<MedusaZController>();
		medusa.SendMessage("ApplyDame", 40f);
		// 110 left after 40 damage, so MedusaZ starts at 150.
		Assert.Equal(110, Field(m, "hp"));
		medusa.SendMessage("ApplyBurnDame", new float[] { 5, 3 });
		Run("wait 0.6");
		// The asserts show burn ticks of 5: one by 0.6 s (105) and three by 3.6 s (95).
		Assert.Equal(105, Field(m, "hp"));
		Assert.Contains("text -5", Player.Show());
		Run("wait 3");
		Assert.Equal(95, Field(m, "hp"));

		GameObject walker = GameObject.Find("LightZombie(Clone)");
		float x = walker.transform.position.x;
		walker.SendMessage("SlowDown", new float[] { 0.5f, 2 });
		Run("wait 1");
		// At half speed a LightZombie covers 0.3 per second. Once the 2 s slow has run out, it is
		// back to 0.6.
		Assert.Equal(x - 0.3f, walker.transform.position.x, 2);
		Run("wait 2");
		x = walker.transform.position.x;
		Run("wait 1");
		Assert.Equal(x - 0.6f, walker.transform.position.x, 2);

		// The 1.6 s gap is longer than the 1.5 s streak window. So the score is only the two
		// creeps' gain_score, 100 + 120, with no double kill.
		Kill(medusa);
		Run("wait 1.6");
		Kill(evil);
		Run("wait 0.1");
		Assert.False(medusa);
		Assert.False(evil);
		Assert.Equal(100 + 120, Control.getPoint());
		Assert.Equal(2, Field(Control, "enemyKilled"));
	}

	[Fact]
	public void TempleFallsToTheCreepsAndTheGameIsOver()
	{
		Play();
		TempleController temple = Find<TempleController>("target");
		Assert.Equal(1000, temple.getHealth());
		Run("wait 6");
		// Two LightZombies are out at 6 s. Killed together, they score 2 × 50 + 100 for the double
		// kill, the 200 checked later.
		foreach (GameObject e in GameObject.FindGameObjectsWithTag("enemy")) Kill(e);
		// The two first killed together (a double kill); the temple already battered down to 40: the next three finish it.
		AudioSource damaged = temple.GetComponents<AudioSource>()[0];
		Assert.False(damaged.isPlaying);
		// 960 leaves the temple at 40 and starts the damaged sound at once.
		GameObject.Find("target").SendMessage("ApplyDame", 960);
		Assert.True(damaged.isPlaying);
		Run("wait 22.2");
		// A LightZombie hit costs 10, so 40 falls to 30 by 22.2 s and to 0 three seconds later.
		Assert.Equal(30, temple.getHealth());
		Assert.DoesNotContain("popup gameover", Player.Show());
		Run("wait 3");
		Assert.Equal(0, temple.getHealth());
		string screen = Player.Show();
		Assert.Contains("popup gameover", screen);
		Assert.Contains("label go_doublekill_label: 1", screen);
		Assert.Contains("label go_multikill_label: 0", screen);
		Assert.Contains("label go_score_label: 200", screen);
		Assert.Contains("disabled button pause_button", screen);
		// After game over the pause button and input are off, and a swipe throws no weapon.
		Assert.False(Hero);
		Run("swipe 100 200 300 120", "wait 0.5");
		Assert.Empty(GameObject.FindGameObjectsWithTag("weapon"));

		// Temple level 1 gives 1250 health on the retried stage, against 1000 at level 0.
		PlayerPrefs.SetInt("CurrentTempleLevel", 1);
		Run("press go_try_again", "wait 0.1");
		Assert.False(temple);
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(1250, Find<TempleController>("target").getHealth());
	}

	[Fact]
	public void KillingAllCreepsClearsTheStageAndNextLevelOpensTheUpgrades()
	{
		Play();
		Run("wait 11.2");
		// All five killed at once: double (+100), multi (+150) and mega (+400) kill.
		foreach (GameObject e in GameObject.FindGameObjectsWithTag("enemy")) Kill(e);
		Run("wait 0.1");
		// Each LightZombie gives 50: 250 plus the double, multi and mega bonuses makes 900.
		Assert.Equal(5 * 50 + 100 + 150 + 400, Control.getPoint());
		Assert.NotNull(GameObject.Find("megakill(Clone)"));
		Assert.False(Hero);
		Assert.DoesNotContain("popup stage_clear", Player.Show());
		Run("wait 3");
		string screen = Player.Show();
		Assert.Contains("popup stage_clear", screen);
		foreach (string label in new[] { "doublekill_label: 1", "multikill_label: 1", "megakill_label: 1", "ultrakill_label: 0", "score_label: 900", "xp_label: 100" })
			Assert.Contains("label " + label, screen);
		Run("press next_level");
		Assert.Contains("loaded Upgrade (25)", Lines);
		Assert.Contains("TOTAL SCORE: 900", Lines);
		// The stage's XP of 100 goes to UpgradePoint, and the 900 score goes to TotalScore and the
		// top high score. NextLevel 3 is the scene after stage scene 2.
		Assert.Equal(100, PlayerPrefs.GetInt("UpgradePoint"));
		Assert.Equal(900, PlayerPrefs.GetInt("TotalScore"));
		Assert.Equal(3, PlayerPrefs.GetInt("NextLevel"));
		Assert.Equal(900, Find<DataManager>("DataManager").getHighScore()[0].Score);
	}

	[Fact]
	public void HudDrawsTempleHealthAndScore()
	{
		Play();
		Assert.Contains("label [70 20 100 20] 1000 (hud)", Player.Show());
		Assert.Contains("label [640 80 100 20] 0 (hud)", Player.Show());
		GameObject zombie = Spawn("LightZombie", -4.4f, -2.3f);
		// Spawned near the temple, the zombie lands one hit of 10 within 1.1 s, then dies for 50
		// points.
		Run("wait 1.1");
		Kill(zombie);
		Run("wait 0.1");
		Assert.Contains("label [70 20 100 20] 990 (hud)", Player.Show());
		Assert.Contains("label [640 80 100 20] 50 (hud)", Player.Show());
	}

	[Fact]
	public void PauseStopsTimeUntilResumedRestartAndMenu()
	{
		Play();
		Run("wait 4");
		GameObject zombie = GameObject.Find("LightZombie(Clone)");
		SpringPosition[] spring = GameObject.Find("pause_menu").GetComponents<SpringPosition>();
		// Pausing sets timeScale to 0 and enables the first SpringPosition on the menu. The zombie
		// stays put for the 3 s.
		Run("press pause_button");
		float x = zombie.transform.position.x;
		Run("wait 3");
		Assert.Equal(0, Time.timeScale);
		Assert.True(spring[0].enabled);
		Assert.False(Hero);
		Assert.Equal(x, zombie.transform.position.x);
		Assert.Equal(1, Enemies);
		Run("press resume", "wait 1");
		Assert.Equal(1, Time.timeScale);
		Assert.True(spring[1].enabled && !spring[0].enabled);
		// After resume the zombie walks its 0.6 per second again, and the second SpringPosition
		// takes over.
		Assert.Equal(x - 0.6f, zombie.transform.position.x, 1);
		Assert.True(Hero);
		// Escape also pauses. Restart then reloads scene 2 at normal speed, with the old zombie
		// gone.
		Run("key escape");
		Assert.Equal(0, Time.timeScale);
		Run("press restart", "wait 0.1");
		Assert.False(zombie);
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, Enemies);
		Run("press pause_button", "press menu", "wait 0.1");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void TipStageTextTitleAndDamageNumbers()
	{
		Play();
		string screen = Player.Show();
		Assert.Contains("text STAGE 1", screen);
		Assert.Contains("label tip_label: SWIPE TO THROW", screen);
		TweenPosition[] title = GameObject.Find("title").GetComponents<TweenPosition>();
		// The title's first tween runs for 1.5 s, when the stage text is removed. The second tween
		// then runs until the title itself is removed at 3 s, and the tip hides with it.
		Assert.True(title[0].enabled && !title[1].enabled);
		Run("wait 1.5");
		Assert.Null(GameObject.Find("DisplayStage"));
		Assert.True(!title[0].enabled && title[1].enabled);
		Run("wait 1.5");
		Assert.Null(GameObject.Find("title"));
		Assert.False(Find<UISprite>("tip").enabled);
		Assert.DoesNotContain("tip_label", Player.Show());

		Run("press tip_button");
		Assert.True(Find<UISprite>("tip").enabled);
		Assert.Contains("label tip_label: SWIPE TO THROW", Player.Show());
		Assert.False(Hero);
		Assert.Null(GameObject.Find("notify"));
		// A click closes the shown tip within 0.6 s and gives input back.
		Run("click 300 200", "wait 0.6");
		Assert.False(Find<UISprite>("tip").enabled);
		Assert.True(Hero);

		Run("wait 6.2", "swipe 100 200 300 120", "wait 1.2");
		// The swipe throws the bow's arrow. The lost hp of the most hurt zombie must match the
		// damage number on screen.
		int hp = GameObject.FindGameObjectsWithTag("enemy").Select(e => (int)Field(e.GetComponent<LightZombieController>(), "hp")).Min();
		Assert.True(hp < 100);
		Assert.Contains("text -" + (100 - hp), Player.Show());
	}

	[Fact]
	public void EveryCreepTakesItsOwnRowOfTheCreepTable()
	{
		Play();
		SimpleSQL.SimpleSQLManager db = Find<SimpleSQL.SimpleSQLManager>("DataManager");
		GameObject[] creeps = Prefabs.Creeps.Select(c => Spawn(c, 5, -2.3f)).ToArray();
		// Each creep's own row of the creep table, queried by name, gives its expected stats.
		Enemy[] rows = Prefabs.Creeps.Select(c => db.Query<Enemy>("SELECT * FROM creep WHERE name = ?", c)[0]).ToArray();
		Run("wait 1");
		for (int i = 0; i < creeps.Length; i++)
		{
			Enemy row = rows[i];
			MonoBehaviour script = creeps[i].GetComponent<MonoBehaviour>();
			Assert.Equal(row.hp, Field(script, "hp"));
			Assert.Equal(row.damage, Field(script, "damage"));
			Assert.Equal(row.attackRange, Field(script, "attackRange"));
			Assert.Equal(row.gain_score, Field(script, "gain_score"));
			// After 1 s at full speed, x is 5 minus the row's velocity.
			Assert.True(System.Math.Abs(5 - row.velocity - creeps[i].transform.position.x) < 0.01f, row.name);
			creeps[i].SendMessage("SlowDown", new float[] { 0.5f, 5 });
		}
		// Slowed by half, walkers and flyers alike.
		Run("wait 1");
		for (int i = 0; i < creeps.Length; i++)
			Assert.True(System.Math.Abs(5 - 1.5f * rows[i].velocity - creeps[i].transform.position.x) < 0.01f, rows[i].name);
	}

	[Fact]
	public void KillStreakCountsKillsWithinOneAndAHalfSecondsOfTheFirst()
	{
		Host.LoadScene(20);
		Run("wait 0.1");
		// UpdateEnemyKilled is called directly, so no creep's gain_score is added and only the
		// streak bonuses count.
		GameControl control = Control;
		control.UpdateEnemyKilled();
		Run("wait 1");
		control.UpdateEnemyKilled();
		Run("wait 1");
		// 2 s after the first kill: the window is over, this kill starts a new streak.
		control.UpdateEnemyKilled();
		// Kills at 0 s and 1 s made a double kill worth 100.
		Assert.Equal(100, control.getPoint());
		// Kills 2 to 7 of that streak: +100, +150 at 4, +400 at 5, +500 from 6 on.
		for (int i = 0; i < 6; i++) control.UpdateEnemyKilled();
		Assert.Equal(100 + 100 + 150 + 400 + 500 + 500, control.getPoint());
		// The bonus counts go double, multi, mega, ultra: two doubles (one per streak), one multi,
		// one mega and two ultras from kills 6 and 7.
		Assert.Equal(new[] { 2, 1, 1, 2 }, control.getKillBonus());
		Run("wait 0.1");
		Assert.Equal(2, Count("ultrakill(Clone)"));
	}

	[Fact]
	public void NextLevelAddsTheStagesXpToThePointsAndSavesTheTotal()
	{
		PlayerPrefs.SetInt("UpgradePoint", 30);
		PlayerPrefs.SetInt("TotalScore", 1000);
		PlayerPrefs.SetInt("CurrentWeaponLevel", 2);
		// Scene 6 is Stage5.
		Host.LoadScene(6);
		Run("wait 0.1");
		Find<DataManager>("DataManager").SavePoint(1100);
		Control.UpdatePoint(250);
		Run("press next_level");
		// Stage5's XP is level_gain_point's row for level 5.
		Assert.Equal(25, Application.loadedLevel);
		// Stage5's XP of 180 is added to the 30 points held. PrevUpgradePoint keeps the same sum,
		// and PrevWeaponLevel keeps the weapon level 2.
		Assert.Equal(30 + 180, PlayerPrefs.GetInt("UpgradePoint"));
		Assert.Equal(30 + 180, PlayerPrefs.GetInt("PrevUpgradePoint"));
		Assert.Equal(2, PlayerPrefs.GetInt("PrevWeaponLevel"));
		Assert.Equal(7, PlayerPrefs.GetInt("NextLevel"));
		Assert.Equal(1, PlayerPrefs.GetInt("WinOrLose"));
		// 1000 held plus the 250 scored. The new total tops the earlier 1100 in the high scores.
		Assert.Equal(1250, PlayerPrefs.GetInt("TotalScore"));
		Assert.Equal(new[] { 1250, 1100, 0 }, Find<DataManager>("DataManager").getHighScore().Select(h => h.Score));
	}

	[Fact]
	public void RetryFromALaterStageGoesThroughTheUpgradesAndMenuToStart()
	{
		foreach (string button in new[] { "go_try_again", "restart", "try_again" })
		{
			PlayerPrefs.SetInt("NextLevel", 9);
			Host.LoadScene(4);
			// Each of the three retry buttons leads to the upgrades (25) and puts NextLevel back
			// to 4, the scene being retried. restart is reached through the pause menu, and the
			// other runs use "wait 0" in that step.
			Run("wait 0.1", button == "restart" ? "press pause_button" : "wait 0", "press " + button);
			Assert.Equal(25, Application.loadedLevel);
			Assert.Equal(4, PlayerPrefs.GetInt("NextLevel"));
		}
		Host.LoadScene(4);
		// go_menu from the same stage goes to Start (0).
		Run("wait 0.1", "press go_menu");
		Assert.Equal(0, Application.loadedLevel);
	}
}
