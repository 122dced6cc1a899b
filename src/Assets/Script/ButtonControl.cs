/*
 * Runs an upgrade screen that spends saved points on four stats, the chosen weapon and two weapon
 * effects. Start loads the saved "Prev" levels and points from PlayerPrefs. Each button handler
 * then records which upgrade is selected in upgradeChoose, sets the tip text and the next-level
 * cost. buyUpgrade deducts that cost and calls BuyUpgrade, which raises the selected level and
 * prices the next one. Update pushes levels, tip, cost and points to the labels every frame. Undo
 * reloads the "Prev" keys, Continue writes the working levels to the "Current" keys, and
 * EraseAllUpgrade rebuilds the point total and zeroes both key sets.
 */
using UnityEngine;
using System.Collections.Generic;

public class ButtonControl : MonoBehaviour {
	private string weaponButton;
	private string power1Button;
	private string power2Button;
	private string weaponTip;
	private string powerTip;
	private string power2Tip;
	private string weaponTitle;
	private string powerTitle;
	private string power2Title;

	/// <summary>
	/// These four labels are not assigned anywhere in this class, yet Update writes to them every
	/// frame, so they must be linked before the first frame.
	/// </summary>
	public UILabel tipLabelUI;
	public UILabel tipUI;
	public UILabel costUI;
	public UILabel pointUI;
	/// <summary>
	/// These fields hold the selected upgrade's title and description between frames; Update copies
	/// them into tipLabelUI and tipUI.
	/// </summary>
	private string tip;
	private string tipLabel;

	/// <summary>
	/// These are working levels that only live in this component until Continue saves them. Stats
	/// run 0 to 4, where 4 shows as MAX. The weapon also runs 0 to 4.
	/// </summary>
	int currentStrengthLevel;
	int currentStaminaLevel;
	int currentTempleLevel;
	int currentCriticalLevel;
	int currentWeaponLevel;
	/// <summary>
	/// The two effect levels run 0 to 5: 0 means not bought and 5 shows as MAX. They also decide
	/// which effect button DisableEffect greys out.
	/// </summary>
	int currentPower1Level;
	int currentPower2Level;
	//<summary>
	// 0 nothing
	// 1 Strength
	// 2 Stamina
	// 3 Critical
	//4 Temple	
	// 5 Weapon
	// 6 Weapon Level 1 Effect
	// 7 Weapon Level 2 Effect
	//</summary>
	int upgradeChoose;
	/// <summary>
	/// This is looked up by object name in Start, and every button handler and BuyUpgrade read cost
	/// tables from it. Because of that, no button can be handled before Start has run.
	/// </summary>
	DataManager data;
	/// <summary>
	/// This is the price of the next level of the selected upgrade. It is 0 when nothing is
	/// selected or the selection is at its top level, so buyUpgrade then succeeds and spends
	/// nothing.
	/// </summary>
	int cost;
	/// <summary>
	/// These are the unspent upgrade points. They are deducted in buyUpgrade and only saved to
	/// PlayerPrefs by ApplyUserUpgrade or ResetAllUpgrade.
	/// </summary>
	int point;

	/// <summary>
	/// Each list holds six captions indexed by effect level, with index 0 at level 0 and index 5 at
	/// MAX. BuyUpgrade reads them with the level it has just reached.
	/// </summary>
	List<string> fireCaption;
	List<string> lightningCaption;
	List<string> bouncingCaption;
	List<string> bashingCaption;
	List<string> poisonCaption;
	List<string> multishootCaption;

	Texture lv1;
	Texture lv2;
	Texture lv3;
	Texture lv4;
	Texture lv5;
	Texture max;
		
	/// <summary>
	/// Fills the caption lists before Start runs. The lists are created unconditionally, so they
	/// are never null, but they are only filled for the two languages checked below and stay empty
	/// for any other language.
	/// </summary>
	void Awake()
	{
		// caption list
		upgradeChoose = 0;
		fireCaption = new List<string>();
		lightningCaption = new List<string>();
		bouncingCaption = new List<string>();
		bashingCaption = new List<string>();
		poisonCaption = new List<string>();
		multishootCaption = new List<string>();
		
		// The language is read once here, so a language change after Awake does not refresh these
		// captions. The button handlers, by contrast, read the language on each click.
		if(I2.Loc.LocalizationManager.CurrentLanguage == "English (United States)")
		{
			fireCaption.Clear();
			lightningCaption.Clear();
			bouncingCaption.Clear();
			bashingCaption.Clear();
			poisonCaption.Clear();
			multishootCaption.Clear();
			//fire
			fireCaption.Add("SPEAR WITH FIRE POWER - CAN BURN ENEMIES");
			fireCaption.Add("IMPROVE FIRE POWER - DEAL DAMAGE OVERTIME");
			fireCaption.Add("IMPROVE FIRE POWER - CAN DEAL GROUND FIRE DAME");
			fireCaption.Add("IMPROVE FIRE POWER - CAN DEAL MORE DAME");
			fireCaption.Add("IMPROVE FIRE POWER - CAN DEAL MORE DAME");
			// Index 5 is the caption shown on reaching MAX. Setting it to an empty string clears
			// the tip once the effect cannot be raised further.
			fireCaption.Add(string.Empty);
			//lightning
			lightningCaption.Add("LIGHTNING POWER WITH A LITTLE AOE");
			lightningCaption.Add("IMPROVE LIGHTNING POWER - LARGER AOE");
			lightningCaption.Add("IMPROVE LIGHTNING POWER - SPEAR WITH LIGHTNING STRIKE");
			lightningCaption.Add("IMPROVE LIGHTNING POWER - BONUS MORE DAMAGE");
			lightningCaption.Add("IMPROVE LIGHTNING POWER - BONUS MORE DAMAGE, HUGE AOE");
			lightningCaption.Add(string.Empty);
			//bouncing
			bouncingCaption.Add("ROCK BOUNCING ANYWAY");
			bouncingCaption.Add("BOUNCING 2 TIMES");
			bouncingCaption.Add("BOUNCING 3 TIMES");
			bouncingCaption.Add("BOUNCING 4 TIMES");
			bouncingCaption.Add("BOUNCING 5 TIMES");
			bouncingCaption.Add(string.Empty);
			//bashing
			bashingCaption.Add("ROCK THROUGH THE ENEMIES");
			bashingCaption.Add("THROUGH 2 ENEMIES");
			bashingCaption.Add("THROUGH 3 ENEMIES");
			bashingCaption.Add("THROUGH 4 ENEMIES");
			bashingCaption.Add("THROUGH 5 ENEMIES");
			bashingCaption.Add(string.Empty);
			//poison
			poisonCaption.Add("ARROW WITH POISON POWER - KILL ENEMIES SLOWLY");
			poisonCaption.Add("IMPROVE POISON POWER - DEAL DAMAGE OVERTIME");
			poisonCaption.Add("IMPROVE POISON POWER - BONUS MORE DAME");
			poisonCaption.Add("IMPROVE POISON POWER - BONUS MORE DAME");
			poisonCaption.Add("IMPROVE POISON POWER - BONUS MORE DAME, HUGE DAME");
			poisonCaption.Add(string.Empty);
			//multishoot
			multishootCaption.Add("RAIN ARROW COMING");
			multishootCaption.Add("SHOOT 2 ARROWS - INCREASE DAME PER ARROW");
			multishootCaption.Add("SHOOT 3 ARROWS");
			multishootCaption.Add("SHOOT 3 ARROWS - INCREASE DAME PER ARROW");
			multishootCaption.Add("SHOOT 4 ARROWS");
			multishootCaption.Add(string.Empty);
			
			
		}
		else if(I2.Loc.LocalizationManager.CurrentLanguage == "Vietnamese")
		{
			fireCaption.Clear();
			lightningCaption.Clear();
			bouncingCaption.Clear();
			bashingCaption.Clear();
			poisonCaption.Clear();
			multishootCaption.Clear();
			//fire
			fireCaption.Add("SỨC MẠNH CỦA LỬA - ĐỐT CHÁY KẺ ĐỊCH");
			fireCaption.Add("TĂNG SỨC MẠNH CỦA LỬA - ĐỐT CHÁY KẺ ĐỊCH");
			fireCaption.Add("TĂNG SỨC MẠNH CỦA LỬA - ĐỐT CHÁY MẶT ĐẤT");
			fireCaption.Add("TĂNG SỨC MẠNH CỦA LỬA - ĐỐT CHÁY KẺ ĐỊCH NHANH HƠN");
			fireCaption.Add("TĂNG SỨC MẠNH CỦA LỬA - ĐỐT CHÁY KẺ ĐỊCH NHANH HƠN");
			fireCaption.Add(string.Empty);
			//lightning
			lightningCaption.Add("SỨC MẠNH CỦA SẤM SÉT VỚI PHẠM VI LAN TỎA NHỎ");
			lightningCaption.Add("NÂNG CAO SỨC MẠNH SẤM SÉT - PHẠM VI LAN TỎA LỚN HƠN");
			lightningCaption.Add("NÂNG CAO SỨC MẠNH SẤM SÉT - CỘT SẤM SÉT ");
			lightningCaption.Add("NÂNG CAO SỨC MẠNH SẤM SÉT - TĂNG CƯỜNG SÁT THƯƠNG");
			lightningCaption.Add("NÂNG CAO SỨC MẠNH SẤM SÉT - TĂNG CƯỜNG SÁT THƯƠNG, TĂNG PHẠM VI LAN TỎA");
			lightningCaption.Add(string.Empty);
			//bouncing
			bouncingCaption.Add("ĐÁ NẢY KHI VA CHẠM");
			bouncingCaption.Add("ĐÁ NẢY 2 LẦN KHI VA CHẠM");
			bouncingCaption.Add("ĐÁ NẢY 3 LẦN KHI VA CHẠM");
			bouncingCaption.Add("ĐÁ NẢY 4 LẦN KHI VA CHẠM");
			bouncingCaption.Add("ĐÁ NẢY 5 LẦN KHI VA CHẠM");
			bouncingCaption.Add(string.Empty);
			//bashing
			bashingCaption.Add("ĐÁ BAY XUYÊN QUA KẺ ĐỊCH");
			bashingCaption.Add("XUYÊN 2 KẺ ĐỊCH");
			bashingCaption.Add("XUYÊN 3 KẺ ĐỊCH");
			bashingCaption.Add("XUYÊN 4 KẺ ĐỊCH");
			bashingCaption.Add("XUYÊN 5 KẺ ĐỊCH");
			bashingCaption.Add(string.Empty);
			//poison
			poisonCaption.Add("MŨI TÊN ĐỘC - GIẾT KẺ ĐỊCH TỪ TỪ");
			poisonCaption.Add("NÂNG SÁT THƯƠNG ĐỘC");
			poisonCaption.Add("NÂNG SÁT THƯƠNG ĐỘC, TĂNG PHẠM VI LAN TỎA");
			poisonCaption.Add("NÂNG SÁT THƯƠNG ĐỘC, TĂNG PHẠM VI LAN TỎA");
			poisonCaption.Add("NÂNG 1 LƯỢNG LỚN SÁT THƯƠNG ĐỘC, TĂNG PHẠM VI LAN TỎA");
			poisonCaption.Add(string.Empty);
			//multishoot
			multishootCaption.Add("CƠN MƯA TÊN ĐANG ĐẾN !!");
			multishootCaption.Add("BẮN 2 MŨI TÊN, TĂNG SÁT THƯƠNG CHO TÊN");
			multishootCaption.Add("BẮN 3 MŨI TÊN");
			multishootCaption.Add("BẮN 3 MŨI TÊN, TĂNG SÁT THƯƠNG CHO TÊN");
			multishootCaption.Add("BẮN 4 MŨI TÊN");
			multishootCaption.Add(string.Empty);
		}
	}
	void Start () 
	{
		// This finds the manager by its scene object name; if no object has that name, the
		// GetComponent call fails here.
		data = GameObject.Find("DataManager").GetComponent<DataManager>();
		// PlayerPrefs.GetInt returns 0 for a missing key, so on a first run every level and the
		// point total start at 0.
		currentStrengthLevel = PlayerPrefs.GetInt("PrevStrengthLevel");
		currentStaminaLevel = PlayerPrefs.GetInt("PrevStaminaRegenLevel");
		currentCriticalLevel = PlayerPrefs.GetInt("PrevCriticalLevel");
		currentTempleLevel = PlayerPrefs.GetInt("PrevTempleLevel");
		currentWeaponLevel = PlayerPrefs.GetInt("PrevWeaponLevel");
		currentPower1Level = PlayerPrefs.GetInt("PrevPower1Level");
		currentPower2Level = PlayerPrefs.GetInt("PrevPower2Level");

		point = PlayerPrefs.GetInt("PrevUpgradePoint");

		lv1 = Resources.Load("GUI/Button/UpgradeScreen/1") as Texture;
		lv2 = Resources.Load("GUI/Button/UpgradeScreen/2") as Texture;
		lv3 = Resources.Load("GUI/Button/UpgradeScreen/3") as Texture;
		lv4 = Resources.Load("GUI/Button/UpgradeScreen/4") as Texture;
		lv5 = Resources.Load("GUI/Button/UpgradeScreen/5") as Texture;
		max = Resources.Load("GUI/Button/UpgradeScreen/max") as Texture;

		// The weapon image, the textures of both effect buttons and ChosenWeapon are read once
		// here. Only the weapon image is refreshed later, by BuyUpgrade and Undo.
		setWeaponButton(currentWeaponLevel);
		setEffect1();
		setEffect2();
	}
	
	// Update is called once per frame
	void Update () 
	{	
		// Each display method calls GameObject.Find every frame. A level outside the cases of its
		// switch leaves that label's text as it was.
		DisplayStrengthLevel();
		DisplayStaminaLevel();
		DisplayCriticalLevel();
		DisplayTempleLevel();
		DisplayWeaponLevel();
		DisplayEffect1Level();
		DisplayEffect2Level();
		DisableEffect();
		
		// Leaving with Escape loads the start scene without calling ApplyUserUpgrade, so purchases
		// made on this screen are not written to the "Current" keys.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("Start");
		}

		tipLabelUI.text = tipLabel;
		tipUI.text = tip;
		// Concatenating with string.Empty turns the integers into text, so a cost of 0 shows as
		// "0".
		costUI.text = string.Empty + cost;
		pointUI.text = string.Empty + point;
	}

	//on clicked equipment button
	public void buttonStrength()
	{
		if(I2.Loc.LocalizationManager.CurrentLanguage == "English (United States)")
		{
			tipLabel = "STRENGTH";
			tip = "YOU WILL SHOOT FURTHER";
		}
		else if(I2.Loc.LocalizationManager.CurrentLanguage == "Vietnamese")
		{
			tipLabel = "SỨC MẠNH";
			tip = "NÂNG CAO CỰ LY BẮN";
		}

		// The upgradeChoose and cost set here are what buyUpgrade later acts on. Clicking a button
		// only selects the upgrade; nothing is spent until buyUpgrade is called.
		upgradeChoose = 1;
		if(currentStrengthLevel < 4)
		{
			// This prices the level above the current one. For example, at Strength level 2 the
			// cost is getCharacterStat()[3].cost. At level 4 the cost is 0, which lets buyUpgrade
			// pass without changing anything.
			cost = data.getCharacterStat()[currentStrengthLevel + 1].cost;
		}
		else
		{
			cost = 0;
		}
	}

	public void buttonStamina()
	{
		if(I2.Loc.LocalizationManager.CurrentLanguage == "English (United States)")
		{
			tipLabel = "STAMINA";
			tip = "YOU CAN SHOOT MORE AND MORE";
		}
		else if(I2.Loc.LocalizationManager.CurrentLanguage == "Vietnamese")
		{
			tipLabel = "DẺO DAI";
			tip = "BẠN CÓ THỂ BẮN NHIỀU HƠN NỮA !!";
		}

		upgradeChoose = 2;
		if(currentStaminaLevel < 4)
		{
			cost = data.getCharacterStat()[currentStaminaLevel + 1].cost;
		}
		else
		{
			cost = 0;
		}
	}

	public void buttonCritical()
	{
		if(I2.Loc.LocalizationManager.CurrentLanguage == "English (United States)")
		{
			tipLabel = "CRITICAL";
			tip = "IMPROVE YOUR CRITICAL CHANCE";
		}
		else if(I2.Loc.LocalizationManager.CurrentLanguage == "Vietnamese")
		{
			tipLabel = "CHÍ MẠNG";
			tip = "NÂNG CAO KHẢ NĂNG CHÍ MẠNG";
		}

		upgradeChoose = 3;
		if(currentCriticalLevel < 4)
		{
			cost = data.getCharacterStat()[currentCriticalLevel + 1].cost;
		}
		else
		{
			cost = 0;
		}
	}

	public void buttonTemple()
	{
		if(I2.Loc.LocalizationManager.CurrentLanguage == "English (United States)")
		{
			tipLabel = "TEMPLE";
			tip = "IMPROVE YOUR BASE'S HP";
		}
		else if(I2.Loc.LocalizationManager.CurrentLanguage == "Vietnamese")
		{
			tipLabel = "NGÔI ĐỀN";
			tip = "TĂNG CƯỜNG MỨC HP CỦA NGÔI ĐỀN";
		}

		upgradeChoose = 4;
		if(currentTempleLevel < 4)
		{
			cost = data.getCharacterStat()[currentTempleLevel + 1].cost;
		}
		else
		{
			cost = 0;
		}
	}

	public void buttonWeapon()
	{
		// ChosenWeapon selects the texts below: 0 gives the spear, 1 the rock and 2 the bow. Any
		// other value leaves tipLabel and tip unchanged.
		int weapon = PlayerPrefs.GetInt("ChosenWeapon");

		upgradeChoose = 5;
		if(currentWeaponLevel < 4)
		{
			// Unlike the stat buttons, the weapon is indexed by its current level rather than
			// level + 1. For example, at weapon level 1 the cost is getRockStat()[1].cost.
			cost = data.getRockStat()[currentWeaponLevel].cost;
		}
		else
		{
			cost = 0;
		}
		
		if(I2.Loc.LocalizationManager.CurrentLanguage == "English (United States)")
		{
			switch(weapon)
			{
			case 0:
				tipLabel = "SPEAR";
				tip = "INCREASE SPEAR'S DAMAGE";
				break;
			case 1:
				tipLabel = "ROCK";
				tip = "INCREASE ROCK'S DAMAGE";
				break;
			case 2:
				tipLabel = "BOW";
				tip = "INCREASE ARROW'S DAMAGE";
				break;
			}
		}
		else if(I2.Loc.LocalizationManager.CurrentLanguage == "Vietnamese")
		{
			switch(weapon)
			{
			case 0:
				tipLabel = "THƯƠNG";
				tip = "NÂNG SÁT THƯƠNG CỦA MŨI THƯƠNG";
				break;
			case 1:
				tipLabel = "ĐÁ";
				tip = "NÂNG SÁT THƯƠNG CỦA ĐÁ";
				break;
			case 2:
				tipLabel = "CUNG";
				tip = "NÂNG SÁT THƯƠNG CỦA MŨI TÊN";
				break;
			}
		}
	}

	public void buttonEffect1()
	{
		int weapon = PlayerPrefs.GetInt("ChosenWeapon");

		upgradeChoose = 6;
		// Effects have one more level than stats, so pricing continues up to level 4 and index 4
		// is the last one read. Both effect buttons read their prices from getBounceStat.
		if(currentPower1Level < 5)
		{
			cost = data.getBounceStat()[currentPower1Level].cost;
		}
		else
		{
			cost = 0;
		}

		if(I2.Loc.LocalizationManager.CurrentLanguage == "English (United States)")
		{
			switch(weapon)
			{
			case 0:
				tipLabel = "FIRE";
				tip = "SPEAR WITH FIRE POWER - CAN BURN ENEMIES";
				break;
			case 1:
				tipLabel = "BOUNCING";
				tip = "ROCK BOUNCING ANYWAY";
				break;
			case 2:
				tipLabel = "POISON";
				tip = "ARROW WITH POISON POWER - KILL ENEMIES SLOWLY";
				break;
			}
		}
		else if(I2.Loc.LocalizationManager.CurrentLanguage == "Vietnamese")
		{
			switch(weapon)
			{
			case 0:
				tipLabel = "LỬA";
				tip = "SỨC MẠNH CỦA LỬA - ĐỐT CHÁY KẺ ĐỊCH";
				break;
			case 1:
				tipLabel = "ĐÁ NẢY";
				tip = "ĐÁ NẢY LIÊN TỤC";
				break;
			case 2:
				tipLabel = "ĐỘC";
				tip = "MŨI TÊN ĐỘC - GIẾT KẺ ĐỊCH TỪ TỪ";
				break;
			}
		}
	}

	public void buttonEffect2()
	{
		int weapon = PlayerPrefs.GetInt("ChosenWeapon");

		upgradeChoose = 7;
		if(currentPower2Level < 5)
		{
			cost = data.getBounceStat()[currentPower2Level].cost;
		}
		else
		{
			cost = 0;
		}

		if(I2.Loc.LocalizationManager.CurrentLanguage == "English (United States)")
		{
			switch(weapon)
			{
			case 0:
				tipLabel = "LIGHTNING";
				tip = "SPEAR WITH LIGHNING POWER - CLEAR BATTLE FIELD";
				break;
			case 1:
				tipLabel = "BASHING";
				tip = "THROUGH THE ENEMIES";
				break;
			case 2:
				tipLabel = "MULTISHOOT";
				tip = "RAIN ARROW COMING";
				break;
			}
		}
		else if(I2.Loc.LocalizationManager.CurrentLanguage == "Vietnamese")
		{
			switch(weapon)
			{
			case 0:
				tipLabel = "SẤM SÉT";
				tip = "SỨC MẠNH SẤM SÉT - CÀN QUÉT KẺ ĐỊCH";
				break;
			case 1:
				tipLabel = "ĐÁ XUYÊN";
				tip = "XUYÊN QUA KẺ ĐỊCH";
				break;
			case 2:
				tipLabel = "CƠN MƯA TÊN";
				tip = "BẮN NHIỀU MŨI TÊN";
				break;
			}
		}
	}

	public void buyUpgrade()
	{
		// The comparison keeps point from going negative as long as costs are not negative. With
		// nothing selected, cost is 0 and upgradeChoose is 0, so the purchase deducts 0 and
		// BuyUpgrade does nothing.
		if(point >= cost)
		{
			point -= cost;
			BuyUpgrade();
		}
		else
		{
		}
	}

	public void Undo()
	{
		// Undo drops every purchase made since the "Prev" keys were last written, including the
		// points spent. DisableEffect picks up the restored effect levels on the next Update.
		currentStrengthLevel = PlayerPrefs.GetInt("PrevStrengthLevel");
		currentStaminaLevel = PlayerPrefs.GetInt("PrevStaminaRegenLevel");
		currentCriticalLevel = PlayerPrefs.GetInt("PrevCriticalLevel");
		currentTempleLevel = PlayerPrefs.GetInt("PrevTempleLevel");
		currentWeaponLevel = PlayerPrefs.GetInt("PrevWeaponLevel");
		currentPower1Level = PlayerPrefs.GetInt("PrevPower1Level");
		currentPower2Level = PlayerPrefs.GetInt("PrevPower2Level");
		point = PlayerPrefs.GetInt("PrevUpgradePoint");
		// The weapon image is the only picture tied to a level, so it is the only one that has to
		// be reset here.
		setWeaponButton (currentWeaponLevel);
		// Clearing the selection and cost means a buyUpgrade right after Undo spends nothing.
		cost = 0;
		tipLabel = string.Empty;
		tip = string.Empty;
		upgradeChoose = 0;
	}

	//on clicked Next Level
	public void Continue()
	{
		// The upgrades must be saved before the scene changes, because the working levels live
		// only in this component and are lost once the scene is unloaded.
		ApplyUserUpgrade();
		Application.LoadLevel("LoadingNext");
	}
	
	//store upgrade status to player prefs
	void ApplyUserUpgrade()
	{
		// Only the "Current" keys and UpgradePoint are written here. The "Prev" keys that Start
		// and Undo read are left unchanged.
		PlayerPrefs.SetInt("CurrentStrengthLevel", this.currentStrengthLevel);
		PlayerPrefs.SetInt("CurrentStaminaRegenLevel", this.currentStaminaLevel);
		PlayerPrefs.SetInt("CurrentCriticalLevel", this.currentCriticalLevel);
		PlayerPrefs.SetInt("CurrentTempleLevel", this.currentTempleLevel);
		PlayerPrefs.SetInt("CurrentWeaponLevel", this.currentWeaponLevel);
		PlayerPrefs.SetInt("CurrentPower1Level", this.currentPower1Level);
		PlayerPrefs.SetInt("CurrentPower2Level", this.currentPower2Level);
		PlayerPrefs.SetInt("UpgradePoint", this.point);
	}

	void setEffect1()
	{
		// ChosenWeapon picks the effect icon: 0 gives fire, 1 bounce and 2 poison. For any other
		// value the texture already on the button is kept.
		switch(PlayerPrefs.GetInt("ChosenWeapon"))
		{
		case 0:
			GameObject.Find("effect_1").GetComponent<UITexture>().mainTexture = Resources.Load("GUI/Button/UpgradeScreen/fire") as Texture;
			break;
		case 1:
			GameObject.Find("effect_1").GetComponent<UITexture>().mainTexture = Resources.Load("GUI/Button/UpgradeScreen/bounce") as Texture;
			break;
		case 2:
			GameObject.Find("effect_1").GetComponent<UITexture>().mainTexture = Resources.Load("GUI/Button/UpgradeScreen/poison") as Texture;
			break;
		}
	}

	void setEffect2()
	{
		switch(PlayerPrefs.GetInt("ChosenWeapon"))
		{
		case 0:
			GameObject.Find("effect_2").GetComponent<UITexture>().mainTexture = Resources.Load("GUI/Button/UpgradeScreen/lightning") as Texture;
			break;
		case 1:
			GameObject.Find("effect_2").GetComponent<UITexture>().mainTexture = Resources.Load("GUI/Button/UpgradeScreen/bashing") as Texture;
			break;
		case 2:
			GameObject.Find("effect_2").GetComponent<UITexture>().mainTexture = Resources.Load("GUI/Button/UpgradeScreen/multishoot") as Texture;
			break;
		}
	}

	void setWeaponButton(int level)
	{
		// Level 0 to 4 maps to image suffix 1 to 5 for the chosen weapon; for example, rock at
		// level 2 loads "rock3". A level or weapon outside these cases leaves the current texture
		// in place.
		int weapon = PlayerPrefs.GetInt("ChosenWeapon");

		if(weapon == 0)
		{
			switch(level)
			{
			case 0:
				GameObject.Find("weapon").GetComponent<UITexture>().mainTexture = Resources.Load("GUI/Button/UpgradeScreen/Weapon/spear1") as Texture2D;
				break;
			case 1:
				GameObject.Find("weapon").GetComponent<UITexture>().mainTexture = Resources.Load("GUI/Button/UpgradeScreen/Weapon/spear2") as Texture2D;
				break;
			case 2:
				GameObject.Find("weapon").GetComponent<UITexture>().mainTexture = Resources.Load("GUI/Button/UpgradeScreen/Weapon/spear3") as Texture2D;
				break;
			case 3:
				GameObject.Find("weapon").GetComponent<UITexture>().mainTexture = Resources.Load("GUI/Button/UpgradeScreen/Weapon/spear4") as Texture2D;
				break;
			case 4:
				GameObject.Find("weapon").GetComponent<UITexture>().mainTexture = Resources.Load("GUI/Button/UpgradeScreen/Weapon/spear5") as Texture2D;
				break;
			}
		}
		else if(weapon == 1)
		{
			switch(level)
			{
			case 0:
				GameObject.Find("weapon").GetComponent<UITexture>().mainTexture = Resources.Load("GUI/Button/UpgradeScreen/Weapon/rock1") as Texture2D;
				break;
			case 1:
				GameObject.Find("weapon").GetComponent<UITexture>().mainTexture = Resources.Load("GUI/Button/UpgradeScreen/Weapon/rock2") as Texture2D;
				break;
			case 2:
				GameObject.Find("weapon").GetComponent<UITexture>().mainTexture = Resources.Load("GUI/Button/UpgradeScreen/Weapon/rock3") as Texture2D;
				break;
			case 3:
				GameObject.Find("weapon").GetComponent<UITexture>().mainTexture = Resources.Load("GUI/Button/UpgradeScreen/Weapon/rock4") as Texture2D;
				break;
			case 4:
				GameObject.Find("weapon").GetComponent<UITexture>().mainTexture = Resources.Load("GUI/Button/UpgradeScreen/Weapon/rock5") as Texture2D;
				break;
			}
		}
		else if(weapon == 2)
		{
			switch(level)
			{
			case 0:
				GameObject.Find("weapon").GetComponent<UITexture>().mainTexture = Resources.Load("GUI/Button/UpgradeScreen/Weapon/bow1") as Texture2D;
				break;
			case 1:
				GameObject.Find("weapon").GetComponent<UITexture>().mainTexture = Resources.Load("GUI/Button/UpgradeScreen/Weapon/bow2") as Texture2D;
				break;
			case 2:
				GameObject.Find("weapon").GetComponent<UITexture>().mainTexture = Resources.Load("GUI/Button/UpgradeScreen/Weapon/bow3") as Texture2D;
				break;
			case 3:
				GameObject.Find("weapon").GetComponent<UITexture>().mainTexture = Resources.Load("GUI/Button/UpgradeScreen/Weapon/bow4") as Texture2D;
				break;
			case 4:
				GameObject.Find("weapon").GetComponent<UITexture>().mainTexture = Resources.Load("GUI/Button/UpgradeScreen/Weapon/bow5") as Texture2D;
				break;
			}
		}
	}
	
	//buy upgrade
	void BuyUpgrade()
	{
		// Runs only after buyUpgrade has deducted cost. Each case raises its level only below the
		// cap, then reprices with the same indexing rule as the matching button handler, so cost
		// stays in step with what the button would show.
		switch(upgradeChoose)
		{
		case 0:
			break;
			
		case 1:
			// At the cap the level stays the same while the points have already been deducted.
			// This costs nothing only because the cost was already set to 0 on reaching the cap.
			if(currentStrengthLevel < 4)
			{
				this.currentStrengthLevel++;
			}
			Debug.Log("Current Strength Level: " + currentStrengthLevel);
			if(currentStrengthLevel < 4)
			{
				cost = data.getCharacterStat()[currentStrengthLevel + 1].cost;
			}
			else
			{
				cost = 0;
			}
			break;
			
		case 2:
			if(currentStaminaLevel < 4)
			{
				this.currentStaminaLevel++;
			}
			Debug.Log("Current Stamina Level: " + currentStaminaLevel);
			if(currentStaminaLevel < 4)
			{
				cost = data.getCharacterStat()[currentStaminaLevel + 1].cost;
			}
			else
			{
				cost = 0;
			}
			break;
		case 3:
			if(currentCriticalLevel < 4)
			{
				this.currentCriticalLevel++;
			}
			Debug.Log("Current Critical Level: " + currentCriticalLevel);
			if(currentCriticalLevel < 4)
			{
				cost = data.getCharacterStat()[currentCriticalLevel + 1].cost;
			}
			else
			{
				cost = 0;
			}
			break;
		case 4:
			if(currentTempleLevel < 4)
			{
				this.currentTempleLevel++;
			}
			Debug.Log("Current Temple Level: " + currentTempleLevel);
			if(currentTempleLevel < 4)
			{
				cost = data.getCharacterStat()[currentTempleLevel + 1].cost;
			}
			else
			{
				cost = 0;
			}
			break;
		case 5:
			if(currentWeaponLevel < 4)
			{
				this.currentWeaponLevel++;
			}
			Debug.Log("Current Weapon Level: " + currentWeaponLevel);
			if(currentWeaponLevel < 4)
			{
				// Here the new weapon level is the index. For example, after a raise from 1 to 2,
				// the next cost is getRockStat()[2].cost.
				cost = data.getRockStat()[currentWeaponLevel].cost;
			}
			else
			{
				cost = 0;
			}
			setWeaponButton(currentWeaponLevel);
			break;
		case 6:
			// After the raise, the tip moves to the caption for the new level, and index 0 is
			// never read here. For example, fire going from 4 to 5 reads fireCaption[5], which
			// clears the tip.
			if(currentPower1Level < 5)
			{
				this.currentPower1Level++;

				// Update tip
				int weapon = PlayerPrefs.GetInt("ChosenWeapon");
				if(weapon == 2)
				{
					// The caption list is indexed directly with the new level, so each list must
					// hold an entry up to index 5. That holds only if Awake matched one of its two
					// languages.
					tip = poisonCaption[currentPower1Level];
				}
				else if(weapon == 1)
				{
					tip = bouncingCaption[currentPower1Level];
				}
				else if(weapon == 0)
				{
					tip = fireCaption[currentPower1Level];
				}
			}
			Debug.Log("Current Power1 Level: " + currentPower1Level);
			// After the cap of 5 the cost drops to 0. Otherwise the next price is getBounceStat()
			// indexed by the new level.
			if(currentPower1Level < 5)
			{
				cost = data.getBounceStat()[currentPower1Level].cost;
			}
			else
			{
				cost = 0;
			}
			break;
		case 7:
			if(currentPower2Level < 5)
			{
				this.currentPower2Level++;

				// Update tip
				int weapon = PlayerPrefs.GetInt("ChosenWeapon");
				if(weapon == 2)
				{
					tip = multishootCaption[currentPower2Level];
				}
				else if(weapon == 1)
				{
					tip = bashingCaption[currentPower2Level];
				}
				else if(weapon == 0)
				{
					tip = lightningCaption[currentPower2Level];
				}
			}
			Debug.Log("Current Power2 Level: " + currentPower2Level);
			if(currentPower2Level < 5)
			{
				cost = data.getBounceStat()[currentPower2Level].cost;
			}
			else
			{
				cost = 0;
			}
			break;
		}
	}

	//gui display
	void DisplayStrengthLevel()
	{
		// The displayed numeral is one more than the stored level, so level 0 shows "I" and level
		// 4 shows "MAX".
		switch(currentStrengthLevel){
		case 0:
			GameObject.Find("strength_level").GetComponent<UILabel>().text = "I";
			break;
		case 1:
			GameObject.Find("strength_level").GetComponent<UILabel>().text = "II";
			break;
		case 2:
			GameObject.Find("strength_level").GetComponent<UILabel>().text = "III";
			break;
		case 3:
			GameObject.Find("strength_level").GetComponent<UILabel>().text = "IV";
			break;
		case 4:
			GameObject.Find("strength_level").GetComponent<UILabel>().text = "MAX";
			break;
		}
	}

	void DisplayStaminaLevel()
	{
		switch(currentStaminaLevel){
		case 0:
			GameObject.Find("stamina_level").GetComponent<UILabel>().text = "I";
			break;
		case 1:
			GameObject.Find("stamina_level").GetComponent<UILabel>().text = "II";
			break;
		case 2:
			GameObject.Find("stamina_level").GetComponent<UILabel>().text = "III";
			break;
		case 3:
			GameObject.Find("stamina_level").GetComponent<UILabel>().text = "IV";
			break;
		case 4:
			GameObject.Find("stamina_level").GetComponent<UILabel>().text = "MAX";
			break;
		}
	}

	void DisplayCriticalLevel()
	{
		switch(currentCriticalLevel){
		case 0:
			GameObject.Find("critical_level").GetComponent<UILabel>().text = "I";
			break;
		case 1:
			GameObject.Find("critical_level").GetComponent<UILabel>().text = "II";
			break;
		case 2:
			GameObject.Find("critical_level").GetComponent<UILabel>().text = "III";
			break;
		case 3:
			GameObject.Find("critical_level").GetComponent<UILabel>().text = "IV";
			break;
		case 4:
			GameObject.Find("critical_level").GetComponent<UILabel>().text = "MAX";
			break;
		}
	}

	void DisplayTempleLevel()
	{
		switch(currentTempleLevel){
		case 0:
			GameObject.Find("temple_level").GetComponent<UILabel>().text = "I";
			break;
		case 1:
			GameObject.Find("temple_level").GetComponent<UILabel>().text = "II";
			break;
		case 2:
			GameObject.Find("temple_level").GetComponent<UILabel>().text = "III";
			break;
		case 3:
			GameObject.Find("temple_level").GetComponent<UILabel>().text = "IV";
			break;
		case 4:
			GameObject.Find("temple_level").GetComponent<UILabel>().text = "MAX";
			break;
		}
	}
	
	void DisplayWeaponLevel()
	{
		switch(currentWeaponLevel){
		case 0:
			GameObject.Find("weapon_level").GetComponent<UILabel>().text = "I";
			break;
		case 1:
			GameObject.Find("weapon_level").GetComponent<UILabel>().text = "II";
			break;
		case 2:
			GameObject.Find("weapon_level").GetComponent<UILabel>().text = "III";
			break;
		case 3:
			GameObject.Find("weapon_level").GetComponent<UILabel>().text = "IV";
			break;
		case 4:
			GameObject.Find("weapon_level").GetComponent<UILabel>().text = "MAX";
			break;
		}
	}

	void DisplayEffect1Level()
	{
		switch(currentPower1Level){
		case 0:
			// For effects the numbering is shifted by one compared with stats: level 0 means not
			// bought and shows nothing, 1 shows "I", and 5 shows "MAX".
			GameObject.Find("effect1_level").GetComponent<UILabel>().text = string.Empty;
			break;
		case 1:
			GameObject.Find("effect1_level").GetComponent<UILabel>().text = "I";
			break;
		case 2:
			GameObject.Find("effect1_level").GetComponent<UILabel>().text = "II";
			break;
		case 3:
			GameObject.Find("effect1_level").GetComponent<UILabel>().text = "III";
			break;
		case 4:
			GameObject.Find("effect1_level").GetComponent<UILabel>().text = "IV";
			break;
		case 5:
			GameObject.Find("effect1_level").GetComponent<UILabel>().text = "MAX";
			break;
		}
	}

	void DisplayEffect2Level()
	{
		switch(currentPower2Level){
		case 0:
			GameObject.Find("effect2_level").GetComponent<UILabel>().text = string.Empty;
			break;
		case 1:
			GameObject.Find("effect2_level").GetComponent<UILabel>().text = "I";
			break;
		case 2:
			GameObject.Find("effect2_level").GetComponent<UILabel>().text = "II";
			break;
		case 3:
			GameObject.Find("effect2_level").GetComponent<UILabel>().text = "III";
			break;
		case 4:
			GameObject.Find("effect2_level").GetComponent<UILabel>().text = "IV";
			break;
		case 5:
			GameObject.Find("effect2_level").GetComponent<UILabel>().text = "MAX";
			break;
		}
	}

	void DisableEffect()
	{
		// This makes the two effects mutually exclusive. Once effect 1 has a level, effect_2 is
		// disabled and greyed. Otherwise, a level on effect 2 greys out effect_1. Both buttons are
		// re-enabled only when both levels are 0, for example after Undo or EraseAllUpgrade.
		if(currentPower1Level > 0)
		{
			GameObject.Find("effect_2").GetComponent<UIButton>().enabled = false;
			GameObject.Find("effect_2").GetComponent<UIButton>().defaultColor = Color.grey;
		}
		else if(currentPower2Level > 0)
		{
			GameObject.Find("effect_1").GetComponent<UIButton>().enabled = false;
			GameObject.Find("effect_1").GetComponent<UIButton>().defaultColor = Color.grey;
		}
		else
		{
			GameObject.Find("effect_1").GetComponent<UIButton>().enabled = true;
			GameObject.Find("effect_2").GetComponent<UIButton>().enabled = true;
			GameObject.Find("effect_1").GetComponent<UIButton>().defaultColor = Color.white;
			GameObject.Find("effect_2").GetComponent<UIButton>().defaultColor = Color.white;
		}
	}
	
	public void EraseAllUpgrade()
	{
		// Rebuilds the point total from level rewards, not from what was spent. The loop runs for
		// ctr from 0 to NextLevel minus 3 and adds data.getPoint(ctr + 1)[0].point each time. For
		// example, NextLevel 5 sums getPoint(1), getPoint(2) and getPoint(3). A NextLevel of 2 or
		// less gives 0.
		int pointObtained = 0;
		int level = PlayerPrefs.GetInt("NextLevel");
		for(int ctr = 0; ctr < level - 2; ctr++)
		{
			pointObtained += data.getPoint(ctr + 1)[0].point;
		}
		point = pointObtained;

		// ResetAllUpgrade must run before Undo. Undo reads the "Prev" keys, which only become zero
		// once ResetAllUpgrade has written them.
		ResetAllUpgrade();
		// back to the saved levels, now reset: weapon button, chosen upgrade and cost too
		Undo();
	}

	//reset all upgrade
	void ResetAllUpgrade()
	{
		// Both key sets are zeroed, so the reset survives a reload of this screen and the next
		// scene's reads alike. TotalScore is also cleared.
		PlayerPrefs.SetInt("CurrentWeaponLevel", 0);
		PlayerPrefs.SetInt("CurrentStrengthLevel", 0);
		PlayerPrefs.SetInt("CurrentCriticalLevel", 0);
		PlayerPrefs.SetInt("CurrentTempleLevel", 0);
		PlayerPrefs.SetInt("CurrentStaminaRegenLevel", 0);
		PlayerPrefs.SetInt("CurrentPower1Level", 0);
		PlayerPrefs.SetInt("CurrentPower2Level", 0);

		// The total rebuilt in EraseAllUpgrade is written to both point keys. Undo then reads it
		// back from PrevUpgradePoint unchanged.
		PlayerPrefs.SetInt("UpgradePoint", point);
		PlayerPrefs.SetInt("TotalScore", 0);

		PlayerPrefs.SetInt("PrevWeaponLevel", 0);
		PlayerPrefs.SetInt("PrevStrengthLevel", 0);
		PlayerPrefs.SetInt("PrevCriticalLevel", 0);
		PlayerPrefs.SetInt("PrevStaminaRegenLevel", 0);
		PlayerPrefs.SetInt("PrevTempleLevel", 0);
		PlayerPrefs.SetInt("PrevPower1Level", 0);
		PlayerPrefs.SetInt("PrevPower2Level", 0);
		PlayerPrefs.SetInt("PrevUpgradePoint", point);

		// Reading the values back from the keys just written puts the working fields at zero and
		// point at the rebuilt total.
		currentStrengthLevel = PlayerPrefs.GetInt("PrevStrengthLevel");
		currentStaminaLevel = PlayerPrefs.GetInt("PrevStaminaRegenLevel");
		currentCriticalLevel = PlayerPrefs.GetInt("PrevCriticalLevel");
		currentTempleLevel = PlayerPrefs.GetInt("PrevTempleLevel");
		currentWeaponLevel = PlayerPrefs.GetInt("PrevWeaponLevel");
		currentPower1Level = PlayerPrefs.GetInt("PrevPower1Level");
		currentPower2Level = PlayerPrefs.GetInt("PrevPower2Level");
		point = PlayerPrefs.GetInt("PrevUpgradePoint");
	}
}
