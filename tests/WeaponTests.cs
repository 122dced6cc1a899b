using System.Linq;
using UnityEngine;
using Xunit;

// The hero's throws and the three weapons, in Stage1, against zombies placed on the path of a throw.
public class WeaponTests : GameTest
{
	// A straight swipe to the right, 250 px long: speed = strength 10 × scale 1.
	const string Straight = "swipe 100 200 350 200";

	// A new game with the weapon chosen (0 spear, 1 rock, 2 bow) and its powers, into Stage1, with no critical hits.
	void Play(int weapon, int power1 = 0, int power2 = 0)
	{
		// These are the menu x positions of the weapons, by index.
		Run("click 365 288", "click " + new[] { 100, 358, 605 }[weapon] + " 170");
		PlayerPrefs.SetInt("CurrentPower1Level", power1);
		PlayerPrefs.SetInt("CurrentPower2Level", power2);
		Run("click 355 350", "wait 0.1");
		// With a critical chance of 0, every hit deals its base damage.
		Critical(0);
	}

	static void Critical(float chance)
	{
		Find<SimpleSQL.SimpleSQLManager>("DataManager").Execute("UPDATE main_character SET critical = ?", chance);
	}

	// A creep placed at x so that the straight throw meets it dy above its root (0 body, 0.45 head).
	static GameObject Place(string creep, float x, float dy = 0)
	{
		// This is the flight time from the hero at -4.7 at speed 10, then the drop under gravity
		// 9.81 from height 0.1, or 0 for the bow. At x = -3.5, t = 0.12 and the drop is 0.0706.
		float t = (x + 4.7f) / 10, y = (PlayerPrefs.GetInt("ChosenWeapon") == 2 ? 0 : 0.1f) - 4.905f * t * t;
		return (GameObject)Object.Instantiate(Resources.Load("Prefabs/Enemy/" + creep), new Vector3(x, y - dy, 0), Quaternion.identity);
	}

	/// <summary>
	/// The first MonoBehaviour is the creep's own script, which holds hp and velocity.
	/// </summary>
	static int Hp(GameObject enemy) { return (int)Field(enemy.GetComponents<MonoBehaviour>()[0], "hp"); }

	static float Velocity(GameObject enemy) { return (float)Field(enemy.GetComponents<MonoBehaviour>()[0], "velocity"); }

	static float Stamina { get { return (float)Field(Find<CharacterController>("GLOBAL_Control"), "stamina"); } }

	static GameObject[] Clones(string name) { return Host.Objects.Where(o => o.name == name + "(Clone)").ToArray(); }

	static void Near(Vector2 expected, Vector2 actual)
	{
		Assert.Equal(expected.x, actual.x, 0.001);
		Assert.Equal(expected.y, actual.y, 0.001);
	}

	// The velocity the hero gave to the weapon thrown by the command; then time to regain stamina.
	Vector2 Throw(string command)
	{
		Run(command);
		// The newest object tagged weapon is the one just thrown.
		Vector2 v = Host.Objects.Last(o => o.tag == "weapon").GetComponent<Rigidbody2D>().velocity;
		// 2.6 s covers the 25 stamina a throw costs, at 10 per second.
		Run("wait 2.6");
		return v;
	}

	// The damage a creep takes from a straight throw that meets it dy above its root.
	int Hit(string creep, float dy)
	{
		GameObject enemy = Place(creep, -3.5f, dy);
		Run(Straight);
		int hp = Hp(enemy);
		// 0.3 s lets the throw reach a creep at -3.5.
		Run("wait 0.3");
		hp -= Hp(enemy);
		Object.Destroy(enemy);
		// Stamina refills before the next Hit, so every call starts full.
		Run("wait 2.5");
		return hp;
	}

	[Fact]
	public void SwipeThrowsTheChosenWeaponAndSpendsStamina()
	{
		Play(2);
		Run("swipe 100 200 300 120");
		// A 215 px swipe throws at scale 0.9 along its direction, with screen y flipped.
		Near(new Vector2(200, 80).normalized * 10 * 0.9f, Clones("bow").Single().GetComponent<Rigidbody2D>().velocity);
		Assert.Equal(100 - 25, Stamina, 0.001);
		Run("wait 1");
		// Stamina comes back at 10 per second.
		Assert.Equal(100 - 25 + 10, Stamina, 0.01);
		// The bar is 71 px wide at full stamina, so 85 stamina draws 85% of it.
		Assert.Equal(0.85f * 71, GUI.Drawn.Single(r => r.text == "stamina").rect.width, 0.01);
		Assert.Contains(GUI.Drawn, r => r.text == "stamina_background");
	}

	[Fact]
	public void SwipeLengthSetsTheShotScaleAndABackwardSwipeIsReversed()
	{
		Play(2);
		// A tap throws at a fixed (0.7, 0.2) × 3.
		Near(new Vector2(0.7f, 0.2f) * 3, Throw("click 300 200"));
		// The scale rises in steps of 0.05: 0.4 up to 20 px, 0.45 at 21, 0.95 at 240, and full
		// from 241.
		Assert.Equal(10 * 0.4f, Throw("swipe 100 200 120 200").magnitude, 0.001);
		Assert.Equal(10 * 0.45f, Throw("swipe 100 200 121 200").magnitude, 0.001);
		Assert.Equal(10 * 0.95f, Throw("swipe 100 200 340 200").magnitude, 0.001);
		Assert.Equal(10 * 1f, Throw("swipe 100 200 341 200").magnitude, 0.001);
		// back and down (-158°), back and up (149°): thrown forwards; steeply back and up (117°): as swiped
		Near(new Vector2(100, 40).normalized * 10 * 0.65f, Throw("swipe 300 200 200 240"));
		Near(new Vector2(100, -60).normalized * 10 * 0.65f, Throw("swipe 300 200 200 140"));
		Near(new Vector2(-50, 100).normalized * 10 * 0.65f, Throw("swipe 300 200 250 100"));
	}

	[Fact]
	public void StaminaBetweenTenAndACostIsToppedUpUnlessTired()
	{
		Play(0);
		Animator hero = Find<Animator>("GLOBAL_Control");
		Run(Straight, Straight, Straight);
		// Three throws leave 25 plus what has come back, which is less than one throw's cost.
		Assert.InRange(Stamina, 10, 28);
		// The fourth throw still goes, since stamina is at least 10, and it empties stamina.
		Run(Straight);
		Assert.Equal(4, Clones("spear").Length);
		Assert.Equal(0, Stamina);
		// Empty stamina makes the hero tired, regaining at half rate: 3 s × 10 × 0.5 = 15.
		Run("wait 3");
		Assert.True(hero.GetBool("isTired"));
		Assert.Equal(3 * 10 * 0.5f, Stamina, 0.01);
		// No throw while tired, even with 15 stamina.
		Run(Straight);
		Assert.Empty(Clones("spear"));
		Run("wait 3");
		Assert.False(hero.GetBool("isTired"));
	}

	[Fact]
	public void CriticalDoublesHeadshotMultipliesAndArmorHalves()
	{
		Play(2);
		// The bow's base is 40. A headshot doubles it to 80 and heavy armor halves it to 20. A
		// critical doubles body hits but not headshots.
		Assert.Equal(new[] { 80, 40, 20 }, new[] { Hit("LightZombie", 0.45f), Hit("LightZombie", 0), Hit("HeavyZombie", 0) });
		Critical(100);
		Assert.Equal(new[] { 80, 80, 40 }, new[] { Hit("LightZombie", 0.45f), Hit("LightZombie", 0), Hit("HeavyZombie", 0) });
	}

	[Fact]
	public void BowArrowHurtsAndPoisons()
	{
		// Power1 level 1 makes the bow shoot a poison arrow: 40 on hit, then three ticks of 5.
		Play(2, 1);
		GameObject zombie = Place("LightZombie", -3.5f);
		Run(Straight, "wait 0.02");
		Assert.NotNull(Clones("bow").Single().GetComponentInChildren<PoisonArrow>());
		Run("wait 0.3");
		Assert.Equal(100 - 40, Hp(zombie));
		Run("wait 3.5");
		Assert.Equal(100 - 40 - 3 * 5, Hp(zombie));
	}

	[Fact]
	public void BowPoisonCloudSlowsAndMultishotThrowsBonusArrows()
	{
		Play(2, 2, 1);
		GameObject zombie = Place("LightZombie", -3.5f);
		Run(Straight);
		// Multishot replaces the bow with two arrowMultishoot clones, the second at half damage,
		// and costs 1.2 × 25 stamina.
		Assert.Empty(Clones("bow"));
		GameObject[] arrows = Clones("arrowMultishoot");
		Assert.Equal(new[] { 1f, 0.5f }, arrows.Select(a => (float)Field(a.GetComponent<BowController>(), "damePerArrow")));
		Assert.Equal(100 - 25 * 1.2f, Stamina, 0.001);
		Run("wait 0.3");
		Assert.NotEmpty(Clones("Poison"));
		// That is 40 + 20 from the two arrows. The cloud slows speed 0.6 by 20% and poisons for 3
		// × 8.
		Assert.Equal(100 - 40 - 20, Hp(zombie));
		Assert.Equal(0.6f * (1 - 0.2f), Velocity(zombie), 0.001);
		Run("wait 3.5");
		Assert.Equal(100 - 40 - 20 - 3 * 8, Hp(zombie));
		// a tap throws them too, the bonus arrow at its bonus damage
		Run("swipe 300 200 300 200");
		Assert.Equal(new[] { 1f, 0.5f }, Clones("arrowMultishoot").TakeLast(2).Select(a => (float)Field(a.GetComponent<BowController>(), "damePerArrow")));
	}

	[Fact]
	public void RockBashesThroughEnemiesAndSlowsThem()
	{
		Play(1, 0, 1);
		GameObject[] row = { Place("LightZombie", -3.5f), Place("LightZombie", -2.5f), Place("LightZombie", -1.5f) };
		Run(Straight, "wait 0.5");
		// bashing level 1: 1 + 1 hits, the second × 0.8, each slowing by 0.2
		Assert.Equal(new[] { 100 - 45, 100 - 36, 100 }, row.Select(Hp));
		// Each bashed zombie walks at 0.6 × 0.8, and the third, out of reach of the hits, keeps
		// 0.6.
		Assert.Equal(new[] { 0.48, 0.48, 0.6 }, row.Select(z => System.Math.Round(Velocity(z), 3)));
		Assert.Empty(Clones("rock"));
		// a critical hit doubles that hit only: 45 × 2, then 45 × 0.8 × 2
		foreach (GameObject z in row) Object.Destroy(z);
		Critical(100);
		// This waits for stamina before the next throw.
		Run("wait 2.6");
		row = new[] { Place("LightZombie", -3.5f), Place("LightZombie", -2.5f), Place("LightZombie", -1.5f) };
		Run(Straight, "wait 0.5");
		Assert.Equal(new[] { 100 - 90, 100 - 72, 100 }, row.Select(Hp));
	}

	[Fact]
	public void RockBouncesUntilItsHitsAreSpent()
	{
		Play(1, 2);
		GameObject zombie = Place("LightZombie", -3.5f);
		Run(Straight, "wait 0.3");
		Assert.Equal(100 - 45, Hp(zombie));
		GameObject rock = Clones("rock").Single();
		Run("wait 0.7");
		// bounce level 2: 2 + 1 hits, the zombie, the ground, the ground
		Assert.Contains("count: 2 hit: 3", Lines);
		// After a ground hit the rock is still alive and rising.
		Assert.True(rock && rock.GetComponent<Rigidbody2D>().velocity.y > 0);
		Run("wait 1.5");
		Assert.Contains("count: 3 hit: 3", Lines);
		Assert.False(rock);
	}

	[Fact]
	public void SpearHurtsBurnsAndSetsTheGroundOnFire()
	{
		Play(0, 1);
		// The spear's base is 50: a headshot makes it 100 and heavy armor makes it 25.
		Assert.Equal(new[] { 50 * 2, 50 / 2 }, new[] { Hit("LightZombie", 0.45f), Hit("HeavyZombie", 0) });
		GameObject zombie = Place("LightZombie", -3.5f);
		Run(Straight, "wait 0.02");
		Assert.NotNull(Clones("spear").Single().GetComponentInChildren<FireEffect>());
		Run("wait 0.3");
		Assert.Equal(100 - 50, Hp(zombie));
		Run("wait 3.5");
		Assert.Equal(100 - 50 - 3 * 5, Hp(zombie));
		Object.Destroy(zombie);
		// A short swipe lands the spear on the ground ahead, leaving Fire.
		Run("swipe 100 200 120 200", "wait 1");
		GameObject fire = Clones("Fire").Single();
		GameObject walker = (GameObject)Object.Instantiate(Resources.Load("Prefabs/Enemy/LightZombie"), fire.transform.position + new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
		Run("wait 0.1");
		// A creep placed in the fire takes 10 within 0.1 s.
		Assert.Equal(100 - 10, Hp(walker));
	}

	[Fact]
	public void SpearLightningHurtsEnemiesInReachAndStrikesFromLevelThree()
	{
		Play(0, 0, 2);
		// the damage taken by the zombie hit, one behind it, one below it, one far away
		int[] Strike()
		{
			// LightZombie2 starts with 150 hp.
			GameObject[] zombies = { Place("LightZombie2", -3.5f), Place("LightZombie2", -2.85f), Place("LightZombie2", -3.5f, 1.3f), Place("LightZombie2", -1.5f) };
			Run(Straight, "wait 0.3");
			foreach (GameObject z in zombies) Object.Destroy(z);
			Run("wait 1");
			return zombies.Select(z => 150 - Hp(z)).ToArray();
		}
		// lightning level 2: 25 on each head and body in its 1.5 × 1 box
		Assert.Equal(new[] { 50 + 2 * 25, 2 * 25, 0, 0 }, Strike());
		// The level is read when the weapon is thrown, so changing the key mid-stage takes effect.
		PlayerPrefs.SetInt("CurrentPower2Level", 3);
		// level 3: lightning 30, and the strike's 60 in its 1 × 3 box
		Assert.Equal(new[] { 50 + 2 * 30 + 2 * 60, 2 * 30 + 2 * 60, 2 * 60, 0 }, Strike());
	}
}
