// The host's prefabs: templates registered under their Resources paths and handed to the scenes' fields.
// Art is blank; only the components, colliders and clip events the scripts rely on are made.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Prefabs
{
	/// <summary>
	/// Each name needs a matching &lt;name&gt;Controller type, found by reflection in Creep, and a
	/// creep row in the database for AttackRange.
	/// </summary>
	public static readonly string[] Creeps = { "LightZombie", "LightZombie2", "FastZombie", "FastZombie2", "Cupidon", "Cupidon2", "Cupidon3", "Cupidon4",
		"MedusaZ", "MedusaZ2", "HeavyZombie", "TankerZombie", "EvilZ", "EvilZ2", "DZombie" };
	// What the creeps and the boss send at the temple.
	public static readonly string[] Missiles = { "gorgon_arrow", "bomb", "tire", "fire" };

	/// <summary>
	/// Null until Build runs, which fills them before any scene is built.
	/// </summary>
	public static GameObject Spear, Rock, Bow, ArrowMultishoot, DisplayDame;
	public static GameObject[] KillBonus;
	/// <summary>
	/// Caches each creep's range so that the animator test, run every frame, queries the database
	/// once per creep.
	/// </summary>
	static readonly Dictionary<string, float> attackRanges = new Dictionary<string, float>();

	public static GameObject Make(string name, float x, float y, Transform parent = null, string tag = null)
	{
		GameObject o = new GameObject(name);
		if (tag != null) o.tag = tag;
		if (parent != null) o.transform.parent = parent;
		o.transform.position = new Vector3(x, y, 0);
		return o;
	}

	public static void Sounds(GameObject o, int count)
	{
		for (int i = 0; i < count; i++) o.AddComponent<AudioSource>();
	}

	static Rigidbody2D Body(GameObject o, float gravity)
	{
		Rigidbody2D body = o.AddComponent<Rigidbody2D>();
		body.gravityScale = gravity;
		return body;
	}

	/// <summary>
	/// Adds the sized box collider first and then the T component, returning T so callers can set
	/// its fields.
	/// </summary>
	static T Box<T>(GameObject o, float width, float height, bool trigger) where T : Component
	{
		BoxCollider2D box = o.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = trigger;
		return o.AddComponent<T>();
	}

	// A plain picture that the scripts place and destroy.
	static GameObject Art(string path)
	{
		// The object is named after the last path segment, so "Prefabs/Effect/smoke" is named
		// smoke.
		GameObject o = Make(path.Substring(path.LastIndexOf('/') + 1), 0, 0);
		o.AddComponent<SpriteRenderer>();
		Host.AddResource(path, o);
		return o;
	}

	/// <summary>
	/// Damage numbers get a GUIText and kill bonuses a SpriteRenderer; both get a zero-gravity
	/// body.
	/// </summary>
	static GameObject Floating(string name, bool text)
	{
		GameObject o = Make(name, 0, 0);
		if (text) o.AddComponent<GUIText>();
		else o.AddComponent<SpriteRenderer>();
		Body(o, 0);
		return o;
	}

	// The creep's attack range as the animator's transition reads it: the database's value.
	static float AttackRange(string creep)
	{
		float range;
		// The first lookup needs a DataManager object in the loaded scene, and the creep table
		// must hold a row with this name, since element [0] of an empty result throws.
		if (!attackRanges.TryGetValue(creep, out range))
		{
			SimpleSQL.SimpleSQLManager db = GameObject.Find("DataManager").GetComponent<SimpleSQL.SimpleSQLManager>();
			attackRanges[creep] = range = db.Query<Enemy>("SELECT * FROM creep WHERE name = ?", creep)[0].attackRange;
		}
		return range;
	}

	static void Creep(string name)
	{
		GameObject o = Make(name, 0, 0, null, "enemy");
		// The controller type is known only by name at runtime, so the generic AddComponent is
		// bound by reflection; a controller without a displayDame or gameObjectDie field makes
		// GetField return null and SetValue throw.
		Type controller = typeof(GameControl).Assembly.GetType(name + "Controller");
		MonoBehaviour script = (MonoBehaviour)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(controller).Invoke(o, null);
		controller.GetField("displayDame").SetValue(script, DisplayDame);
		controller.GetField("gameObjectDie").SetValue(script, Art("Prefabs/Enemy/" + name + "_die"));
		// Sends Damage once for each full second the animator's range float stays below the
		// database's attack range; the timer keeps the remainder and resets when the test fails.
		o.AddComponent<Animator>().AddEvent("Damage", a => a.GetFloat("range") < AttackRange(name), 1f);
		// Hit boxes tagged head, body and armor are children, so a weapon hitting one reaches the
		// creep through the collider's parent; the armor box sits at x -0.35 on the two heavy
		// creeps.
		Make("head", 0, 0.45f, o.transform, "head").AddComponent<BoxCollider2D>().size = new Vector2(0.3f, 0.3f);
		Make("body", 0, 0, o.transform, "body").AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.6f);
		if (name == "HeavyZombie" || name == "TankerZombie")
			Make("armor", -0.35f, 0, o.transform, "armor").AddComponent<BoxCollider2D>().size = new Vector2(0.2f, 0.6f);
		Host.AddResource("Prefabs/Enemy/" + name, o);
	}

	// A thrown weapon: tagged weapon, a body, a collider and a child just ahead of its tip (local +y is forward).
	static GameObject Weapon(string name)
	{
		GameObject o = Make(name, 0, 0, null, "weapon");
		Body(o, 1);
		Make("tip", 0, 0.3f, o.transform);
		return o;
	}

	/// <summary>
	/// A zero-gravity body with a trigger box of the given size, used for the area effects.
	/// </summary>
	static GameObject Waiting<T>(string name, float width, float height) where T : Component
	{
		GameObject o = Make(name, 0, 0);
		Body(o, 0);
		Box<T>(o, width, height, true);
		return o;
	}

	public static void Build()
	{
		attackRanges.Clear();
		Host.Prefabs(() =>
		{
			DisplayDame = Floating("displayDame", true);
			DisplayDame.AddComponent<global::DisplayDame>();
			KillBonus = new GameObject[4];
			string[] bonus = { "doublekill", "multikill", "megakill", "ultrakill" };
			for (int i = 0; i < 4; i++)
			{
				KillBonus[i] = Floating(bonus[i], false);
				KillBonus[i].AddComponent<DisplayBonus>();
			}
			foreach (string path in new[] { "headshot", "critical", "blooding", "smoke", "Burn", "EnemyHit", "Poison2" }) Art("Prefabs/Effect/" + path);
			foreach (string path in new[] { "bomb_explosion", "bomb_collision", "tire_collision", "fire2" }) Art("Prefabs/Enemy/" + path);

			// Poison and Fire are registered as Resources, unlike the lightning prefabs, which
			// reach the spear only through its fields.
			GameObject poison = Waiting<PoisonEffect>("Poison", 1, 1);
			poison.GetComponent<PoisonEffect>().displayDame = DisplayDame;
			Host.AddResource("Prefabs/Effect/Poison", poison);
			GameObject ground = Waiting<FireGroundEffect>("Fire", 1.5f, 0.6f);
			ground.GetComponent<FireGroundEffect>().displayDame = DisplayDame;
			Host.AddResource("Prefabs/Effect/Fire", ground);

			foreach (string creep in Creeps) Creep(creep);
			GameObject arrow = Make("gorgon_arrow", 0, 0);
			Body(arrow, 0);
			arrow.AddComponent<GorgonArrow>();
			Host.AddResource("Prefabs/Enemy/gorgon_arrow", arrow);
			GameObject bomb = Make("bomb", 0, 0, null, "bomb");
			Body(bomb, 0);
			bomb.AddComponent<CircleCollider2D>().radius = 0.15f;
			bomb.AddComponent<EvilZBomb>();
			Host.AddResource("Prefabs/Enemy/bomb", bomb);
			GameObject tire = Make("tire", 0, 0);
			Body(tire, 1).bounciness = 0.6f;
			tire.AddComponent<CircleCollider2D>().radius = 0.3f;
			tire.AddComponent<TireController>();
			Host.AddResource("Prefabs/Enemy/tire", tire);
			GameObject fire = Make("fire", 0, 0);
			fire.AddComponent<FireController>();
			Host.AddResource("Prefabs/Enemy/fire", fire);

			// One dot and one inGround object are shared by the bow, the multishot and the spear;
			// the dot's tag lets a new spear's Start find and clear old trail dots.
			GameObject dot = Make("dot", 0, 0, null, "dot");
			GameObject inGround = Make("inGround", 0, 0);

			Bow = Weapon("bow");
			// The weapons' boxes are not triggers, so they raise collision events on ground and
			// hit boxes; the poison arrow and fire boxes are triggers.
			BowController bow = Box<BowController>(Bow, 0.15f, 0.15f, false);
			bow.inGround = inGround; bow.displayDame = DisplayDame; bow.projectTileLine = dot;
			GameObject poisonArrow = Make("poison_arrow", 0, 0);
			Box<PoisonArrow>(poisonArrow, 0.2f, 0.2f, true);
			bow.poisonEffect = poisonArrow;

			ArrowMultishoot = Weapon("arrowMultishoot");
			BowController multi = Box<BowController>(ArrowMultishoot, 0.15f, 0.15f, false);
			multi.inGround = inGround; multi.displayDame = DisplayDame; multi.projectTileLine = dot; multi.poisonEffect = poisonArrow;
			ArrowMultishoot.AddComponent<ArrowMultiShot>();

			Rock = Weapon("rock");
			Rock.GetComponent<Rigidbody2D>().bounciness = 0.6f;
			// Unlike the other weapons, the rock's collider is a trigger, with a bounce of 0.6 on
			// its body and two audio sources.
			Rock.AddComponent<CircleCollider2D>().isTrigger = true;
			Rock.GetComponent<CircleCollider2D>().radius = 0.15f;
			RockController rock = Rock.AddComponent<RockController>();
			rock.displayDame = DisplayDame; rock.projectTileLine = dot;
			Sounds(Rock, 2);

			Spear = Weapon("spear");
			SpearController spear = Box<SpearController>(Spear, 0.15f, 0.15f, false);
			spear.inGround = inGround; spear.displayDame = DisplayDame; spear.projectTileLine = dot;
			GameObject burning = Make("FireEffect", 0, 0);
			Box<FireEffect>(burning, 0.2f, 0.2f, true).displayDame = DisplayDame;
			// SpearController attaches the fire child only at Power1 level 1 or more, and spawns
			// lightning and strike at its tip on a hit.
			spear.fire = burning;
			GameObject lightning = Waiting<LightningEffect>("LightningEffect", 1, 1);
			lightning.GetComponent<LightningEffect>().displayDame = DisplayDame;
			spear.lightning = lightning;
			GameObject strike = Waiting<LightningStrikeEffect>("LightningStrikeEffect", 1, 3);
			strike.GetComponent<LightningStrikeEffect>().displayDame = DisplayDame;
			spear.lightningStrike = strike;
		});
	}
}
