// The host's scenes, in build order: each makes the objects the scripts find, with the components
// they get and the public fields they read, and wires the NGUI buttons to the scripts' methods.
using System;
using System.Linq;
using SimpleSQL;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Set by the player before Build runs; the Start scene passes it on to DefaultLanguage, where
	/// 0 is English and 1 Vietnamese.
	/// </summary>
	public static int Language;

	public static void Build()
	{
		// Build order fixes each scene's index for Application.LoadLevel(int): Start is 0,
		// ChooseWeapon 1, Stage1 to Stage19 are 2 to 20, Boss 21, the three loading scenes 22 to
		// 24, Upgrade 25 and HighScore 26, so inserting a scene shifts every later index.
		Host.AddScene("Start", Start);
		Host.AddScene("ChooseWeapon", ChooseWeapon);
		// All nineteen stage scenes get the same build; the loop's level reaches only the scene
		// name.
		for (int level = 1; level <= 19; level++) Host.AddScene("Stage" + level, () => Stage(false));
		Host.AddScene("Boss", () => Stage(true));
		// The loading scenes hold nothing but a camera carrying their script.
		Host.AddScene("Loading", () => Camera().AddComponent<Loadingprogress>());
		Host.AddScene("LoadingNext", () => Camera().AddComponent<LoadingNext>());
		Host.AddScene("LoadingCurrent", () => Camera().AddComponent<LoadingCurrent>());
		Host.AddScene("Upgrade", Upgrade);
		Host.AddScene("HighScore", HighScore);
	}

	static GameObject Camera()
	{
		// Camera.main looks for an object tagged MainCamera, so every scene's camera must carry
		// that tag.
		GameObject o = Prefabs.Make("Main Camera", 0, 0, null, "MainCamera");
		// With a half-height of 4, the view is 8 world units tall and 8 × 710 / 400 ≈ 14.2 wide,
		// centred on the origin. A point at x −5.5 lands (−5.5 / 14.2 + 0.5) × 710 ≈ 80 pixels
		// from the left.
		o.AddComponent<Camera>().orthographicSize = 4;
		return o;
	}

	// Styles by index: the names the scripts' skins use at those places.
	static GUISkin Skin(int count, params object[] places)
	{
		// Unnamed styles keep placeholder names style0, style1 and so on, so a printed GUI record
		// still shows which index a script drew with.
		GUISkin skin = new GUISkin();
		skin.customStyles = Enumerable.Range(0, count).Select(i => new GUIStyle("style" + i)).ToArray();
		// Places come in index and name pairs. Skin(21, 14, "Continue", 17, "NewGame", 20,
		// "HighScore") names styles 14, 17 and 20 and leaves the rest as placeholders. An index at
		// or past count, or an odd number of places, throws.
		for (int i = 0; i < places.Length; i += 2) skin.customStyles[(int)places[i]].name = (string)places[i + 1];
		return skin;
	}

	static UIButton Button(string name, Transform parent, params Action[] handlers)
	{
		UIButton button = Prefabs.Make(name, 0, 0, parent).AddComponent<UIButton>();
		// UIButton.Click runs these handlers in order, each through Host.Run, so a handler that
		// throws is logged and the next one still runs.
		button.onClick.AddRange(handlers);
		return button;
	}

	static UILabel Label(string name, Transform parent)
	{
		// A label's text starts empty, and Show prints a label only once its text is set.
		return Prefabs.Make(name, 0, 0, parent).AddComponent<UILabel>();
	}

	// A cloud drifting at the speed its script gives its body.
	static T Cloud<T>(string name, float x, float y) where T : Component
	{
		GameObject o = Prefabs.Make(name, x, y);
		// With gravity off, the body keeps its height instead of falling.
		o.AddComponent<Rigidbody2D>().gravityScale = 0;
		// The script is returned so the caller can set its fields, as Stage does with speed.
		return o.AddComponent<T>();
	}

	static DataManager Data()
	{
		GameObject o = Prefabs.Make("DataManager", 0, 0);
		SimpleSQLManager db = o.AddComponent<SimpleSQLManager>();
		DataManager data = o.AddComponent<DataManager>();
		// The database component is wired into DataManager here; Stage hands the same component to
		// the stat scripts.
		data.dbManager = db;
		return data;
	}

	static void Start()
	{
		Camera();
		GameObject o = Prefabs.Make("StartScreen", 0, 0);
		StartScreenGUI gui = o.AddComponent<StartScreenGUI>();
		gui.skin = Skin(21, 14, "Continue", 17, "NewGame", 20, "HighScore");
		Prefabs.Sounds(o, 2);
		Prefabs.Make("Language", 0, 0).AddComponent<DefaultLanguage>().languageIndex = Language;
		Cloud<StartScreenCloud>("cloud", 0, 2.5f);
		// The share button has no script of its own; its click calls the start screen's method.
		Button("share", null, gui.ShareFacebook);
	}

	static void ChooseWeapon()
	{
		Camera();
		GameObject o = Prefabs.Make("ChooseWeapon", 0, 0);
		o.AddComponent<ChooseWeaponGUI>().skin = Skin(8, 0, "Caption", 1, "Spear", 2, "Rock", 3, "Bow", 4, "EnglishTitle", 5, "Continue", 6, "Description", 7, "VietnameseTitle");
		Prefabs.Sounds(o, 2);
	}

	static void Upgrade()
	{
		Camera();
		// Objects are awakened and updated in creation order, so DataManager's scripts run before
		// ButtonControl's in each pass.
		Data();
		GameObject o = Prefabs.Make("UpgradeControl", 0, 0);
		ButtonControl control = o.AddComponent<ButtonControl>();
		AudioController audio = o.AddComponent<AudioController>();
		Prefabs.Sounds(o, 3);
		// These four labels go into ButtonControl's fields. The seven level labels below are made,
		// but no field here holds them.
		control.tipLabelUI = Label("tip_title", null);
		control.tipUI = Label("tip", null);
		control.costUI = Label("cost", null);
		control.pointUI = Label("point", null);
		foreach (string level in new[] { "strength_level", "stamina_level", "critical_level", "temple_level", "weapon_level", "effect1_level", "effect2_level" }) Label(level, null);
		Button("strength", null, control.buttonStrength, audio.PlayButtonPress);
		Button("stamina", null, control.buttonStamina, audio.PlayButtonPress);
		Button("critical", null, control.buttonCritical, audio.PlayButtonPress);
		Button("temple", null, control.buttonTemple, audio.PlayButtonPress);
		// The weapon button and the two effect buttons also carry a UITexture, which the four stat
		// buttons lack.
		Button("weapon", null, control.buttonWeapon, audio.PlayButtonPress).gameObject.AddComponent<UITexture>();
		Button("effect_1", null, control.buttonEffect1, audio.PlayButtonPress).gameObject.AddComponent<UITexture>();
		Button("effect_2", null, control.buttonEffect2, audio.PlayButtonPress).gameObject.AddComponent<UITexture>();
		// Buy plays the upgrade sound instead of the button press; undo, reset and continue play
		// no sound.
		Button("buy", null, control.buyUpgrade, audio.PlayButtonUpgrade);
		Button("undo", null, control.Undo);
		Button("reset", null, control.EraseAllUpgrade);
		Button("continue", null, control.Continue);
	}

	static void HighScore()
	{
		Camera();
		Data();
		LoadingHighScore scores = Prefabs.Make("HighScoreControl", 0, 0).AddComponent<LoadingHighScore>();
		foreach (string rank in new[] { "No1", "No2", "No3" }) Label(rank, null);
		Button("back", null, scores.Back);
		Button("share", null, scores.ShareFacebook);
	}

	// Stage1..Stage19 and Boss: the field, the hero, the temple, the spawner, the HUD and the NGUI popups.
	static void Stage(bool boss)
	{
		Camera();
		// NGUI popups first, so that their tweens update before the scripts that show them.
		GameObject stageClear = Prefabs.Make("stage_clear", 0, 0);
		// The popup's tween starts disabled. Once enabled, it makes Show print the popup until its
		// one-second duration ends and it disables itself.
		stageClear.AddComponent<TweenPosition>().enabled = false;
		// The labels are children of the popup, so they count as active in the hierarchy only
		// while the popup is.
		foreach (string label in new[] { "doublekill_label", "multikill_label", "megakill_label", "ultrakill_label", "score_label", "xp_label" }) Label(label, stageClear.transform);
		GameObject gameOver = Prefabs.Make("gameover", 0, 0);
		gameOver.AddComponent<TweenPosition>().enabled = false;
		foreach (string label in new[] { "go_doublekill_label", "go_multikill_label", "go_megakill_label", "go_ultrakill_label", "go_score_label" }) Label(label, gameOver.transform);

		DataManager data = Data();
		SimpleSQLManager db = data.dbManager;
		// The three stat scripts share the DataManager's object and its single database component.
		data.gameObject.AddComponent<BowStat>().dbManager = db;
		data.gameObject.AddComponent<RockStat>().dbManager = db;
		data.gameObject.AddComponent<TempleStat>().dbManager = db;

		GameObject controlObject = Prefabs.Make("GameControl", 0, 0);
		GameControl control = controlObject.AddComponent<GameControl>();
		control.dbManager = db;
		control.effect = Prefabs.KillBonus;
		GUIControl hud = controlObject.AddComponent<GUIControl>();
		hud.style = new GUIStyle("hud");
		// GUI.DrawTexture records a texture by its name, so these names are what Show prints for
		// the HUD.
		hud.templeImage = new Texture2D { name = "temple" };
		Prefabs.Sounds(controlObject, 3);

		GameObject score = Prefabs.Make("Score", 0, 0);
		score.AddComponent<GameOver>();
		Prefabs.Sounds(score, 2);

		// With the camera at the origin, the temple appears at (80, 300) from the top-left. Its y
		// is (−2 / 8 + 0.5) × 400 = 100 from the bottom, and 400 − 100 = 300.
		GameObject target = Prefabs.Make("target", -5.5f, -2f);
		target.AddComponent<TempleController>();
		target.AddComponent<Animator>();
		Prefabs.Sounds(target, 2);

		GameObject hero = Prefabs.Make("GLOBAL_Control", -5f, -0.3f);
		CharacterController character = hero.AddComponent<CharacterController>();
		// The weapon prefabs and the hero sprites below follow the same order: spear, rock, bow.
		character.weapon = new[] { Prefabs.Spear, Prefabs.Rock, Prefabs.Bow };
		character.arrowMultishoot = Prefabs.ArrowMultishoot;
		character.weaponRender = new[] { new Sprite { name = "hero_spear" }, new Sprite { name = "hero_rock" }, new Sprite { name = "hero_bow" } };
		character.displayDame = Prefabs.DisplayDame;
		character.staminaBarTexture = new Texture2D { name = "stamina" };
		character.staminaBarBackground = new Texture2D { name = "stamina_background" };
		// ResetAnimation is sent once each time isShoot turns true, not on every frame it stays
		// true. If no script on the hero has that method, the host logs a no-receiver error.
		hero.AddComponent<Animator>().AddEvent("ResetAnimation", a => a.GetBool("isShoot"));
		Prefabs.Sounds(hero, 3);
		Prefabs.Make("hercules-12_8", -5f, -0.3f).AddComponent<SpriteRenderer>();
		Prefabs.Make("ShootPoint", -4.7f, 0f);
		Prefabs.Make("ShootPoint2", -4.7f, 0.1f);
		Prefabs.Make("staminaBar", -5.6f, 0.9f);
		Prefabs.Make("airtarget", -5f, 0f);

		// At x 7.5, the spawner sits just past the right edge of the view, whose half-width is
		// about 7.1.
		GameObject spawn = Prefabs.Make("Spawn", 7.5f, -2.3f);
		if (boss) spawn.AddComponent<BossCallSupport>().dbManager = db;
		else spawn.AddComponent<SpawnEnemy>().dbManager = db;
		// The 40 × 1 collider centred at y −3.3 has its top at −2.8 and spans x −20 to 20, well
		// past both screen edges.
		Prefabs.Make("ground", 0, -3.3f, null, "ground").AddComponent<BoxCollider2D>().size = new Vector2(40, 1);

		GameObject stage = Prefabs.Make("DisplayStage", 1f, 0.6f);
		stage.AddComponent<GUIText>();
		stage.AddComponent<Rigidbody2D>().gravityScale = 0;
		stage.AddComponent<DisplayStage>();
		GameObject title = Prefabs.Make("title", 0, 0);
		tweeningText tweening = title.AddComponent<tweeningText>();
		// The first tween is left enabled, so it runs from load and calls EnableTween2 after its
		// one-second duration. The second tween starts disabled and calls DestroyGameObject when
		// it finishes.
		title.AddComponent<TweenPosition>().onFinished.Add(tweening.EnableTween2);
		TweenPosition second = title.AddComponent<TweenPosition>();
		second.enabled = false;
		second.onFinished.Add(tweening.DestroyGameObject);
		Cloud<cloud1>("cloud1", -6f, 3f);
		Cloud<cloud2>("cloud2", 6f, 3f);
		Cloud<CloudController>("cloud", 2f, 3.3f).speed = 0.3f;

		if (boss)
		{
			// The enemy tag makes Show list the boss and count it in the enemy total.
			GameObject bossObject = Prefabs.Make("Boss", 5.5f, -1.5f, null, "enemy");
			BossController controller = bossObject.AddComponent<BossController>();
			controller.talkcloud = new Texture2D { name = "talkcloud" };
			controller.displayDame = Prefabs.DisplayDame;
			controller.skin = Skin(3, 0, "Talk", 1, "TotalScore", 2, "Continue");
			controller.healthBarTexture = new Texture2D { name = "health" };
			controller.healthBarBackground = new Texture2D { name = "health_background" };
			Animator animator = bossObject.AddComponent<Animator>();
			// Fire and ThrowTire are each sent once whenever attack or attackTire turns true.
			animator.AddEvent("Fire", a => a.GetBool("attack"));
			animator.AddEvent("ThrowTire", a => a.GetBool("attackTire"));
			Prefabs.Make("head", 5.5f, -0.3f, bossObject.transform, "head").AddComponent<BoxCollider2D>().size = new Vector2(0.6f, 0.6f);
			Prefabs.Make("body", 5.5f, -1.5f, bossObject.transform, "body").AddComponent<BoxCollider2D>().size = new Vector2(1.2f, 1.8f);
			GameObject music = Prefabs.Make("background", 0, 0);
			music.AddComponent<StageBossMusic>();
			Prefabs.Sounds(music, 3);
			Prefabs.Make("healthbar", 5.5f, 0.5f);
		}

		GameObject pause = Prefabs.Make("pause_button", 0, 0);
		PauseButton pauseButton = pause.AddComponent<PauseButton>();
		pause.AddComponent<UIButton>().onClick.Add(pauseButton.PauseButtonClick);
		GameObject pauseMenu = Prefabs.Make("pause_menu", 0, 0);
		// Both springs start disabled. Show looks only at the first, so enabling the second alone
		// does not print the menu as a popup.
		pauseMenu.AddComponent<SpringPosition>().enabled = false;
		pauseMenu.AddComponent<SpringPosition>().enabled = false;
		Button("resume", pauseMenu.transform, pauseButton.ResumeButtonClick);
		Button("menu", pauseMenu.transform, pauseButton.MenuButtonClick);
		Button("restart", pauseMenu.transform, pauseButton.RestartButtonClick);
		// These buttons are children of their popups, so press finds them only while that popup is
		// active in the hierarchy.
		Button("next_level", stageClear.transform, control.NextLevel);
		Button("try_again", stageClear.transform, control.TryAgain);
		Button("stage_menu", stageClear.transform, control.Menu);
		Button("share", stageClear.transform, control.ShareFacebook);
		Button("go_try_again", gameOver.transform, control.TryAgain);
		Button("go_menu", gameOver.transform, control.Menu);

		GameObject tip = Prefabs.Make("tip", 0, 0);
		tip.AddComponent<UISprite>();
		tip.AddComponent<TipDisplay>();
		// The tip label's text is preset, so Show prints it from load for as long as the tip stays
		// active.
		Label("tip_label", tip.transform).text = "SWIPE TO THROW";
		GameObject tipButton = Prefabs.Make("tip_button", 0, 0);
		TipButton tipScript = tipButton.AddComponent<TipButton>();
		// The TweenScale is left enabled, so Show lists tip_button as a popup until the tween's
		// first second ends.
		tipButton.AddComponent<TweenScale>();
		tipButton.AddComponent<UIButton>().onClick.Add(tipScript.tipButtonClick);
		Prefabs.Make("notify", 0, 0).AddComponent<UISprite>();
	}
}
