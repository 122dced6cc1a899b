/*
 * Runs an upgrade screen where the player spends upgrade points on four character stats, the
 * chosen weapon and one of two weapon powers, then stores the result. Start copies the saved
 * "Prev" levels and points from PlayerPrefs into fields, and OnGUI works only on those copies.
 * Selecting a button records upgradeChoose and the price of that upgrade's next level; the buy
 * button deducts that price and calls BuyUpgrade, which raises the level and prices the following
 * one. Undo reloads the Prev values, while Apply writes the copies to the "Current" keys and loads
 * the Loading scene. Prices come from DataManager tables, and the ChosenWeapon value decides which
 * buttons, captions and weapon images appear.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the working levels and the selection state between OnGUI calls; stat and weapon levels run
/// from 0 to 4 and the two power levels from 0 to 5.
/// </summary>
public class UpgradeGUI : MonoBehaviour
{
    /// <summary>
    /// Assigned in the Inspector; its customStyles array is indexed up to 19 here, and several
    /// buttons look up its styles by name, so it must be set as GUI.skin before those buttons are
    /// drawn.
    /// </summary>
    public GUISkin skin;

    private bool enableGUI = true;

    /// <summary>
    /// Style names for the second-row buttons, picked each frame from the ChosenWeapon value.
    /// </summary>
    private string weaponButton;
    private string power1Button;
    private string power2Button;

    /// <summary>
    /// OnGUI overwrites these tip and title texts every frame from its weapon switches; the first
    /// power button reads power2Tip with powerTitle, and the second reads powerTip with
    /// power2Title.
    /// </summary>
    private string weaponTip;
    private string powerTip;
    private string power2Tip;

    private string weaponTitle;
    private string powerTitle;
    private string power2Title;
    /// <summary>
    /// Text shown in the information box; it keeps the last selected or bought caption until
    /// another button or Undo replaces it.
    /// </summary>
    private string tipTitle;
    private string tip;

    /// <summary>
    /// Working copies of the levels, loaded from the Prev keys and written to the Current keys only
    /// by ApplyUserUpgrade.
    /// </summary>
    private int currentStrengthLevel;
    private int currentStaminaLevel;
    private int currentTempleLevel;
    private int currentCriticalLevel;
    private int currentWeaponLevel;
    private int currentPower1Level;
    private int currentPower2Level;
    /// <summary>
    /// Which upgrade the buy button acts on: 1 strength, 2 stamina, 3 critical, 4 temple, 5 weapon,
    /// 6 first power, 7 second power; after Undo it is 0, which matches no case in BuyUpgrade.
    /// </summary>
    private int upgradeChoose;

    private DataManager data;
    /// <summary>
    /// Price of the next level of the selected upgrade, or 0 when the upgrade is at its top level
    /// or after Undo; the buy test compares point against it.
    /// </summary>
    private int cost;
    /// <summary>
    /// Taken by position from this object's AudioSource components in Start, so the object needs at
    /// least three of them, in the order click, purchase, error.
    /// </summary>
    private AudioSource[] audios;
    private AudioSource buttonPress;
    private AudioSource buyUpgrade;
    private AudioSource buyError;
    /// <summary>
    /// Upgrade points left to spend, started from PrevUpgradePoint and reduced by each purchase.
    /// </summary>
    private int point;

    /// <summary>
    /// Level badge textures loaded in Start; the Display methods map a level number to one of them.
    /// </summary>
    private Texture lv1;
    private Texture lv2;
    private Texture lv3;
    private Texture lv4;
    private Texture lv5;
    private Texture max;

    /// <summary>
    /// Power captions for each weapon, indexed by power level; BuyUpgrade reads the entry for the
    /// new level, index 0 matches the tip shown before any purchase, and index 5 is the blank
    /// caption for the top level.
    /// </summary>
    private List<string> fireCaption;
    private List<string> lightningCaption;
    private List<string> bouncingCaption;
    private List<string> bashingCaption;
    private List<string> poisonCaption;
    private List<string> multishootCaption;

    /// <summary>
    /// Builds the caption lists in Awake so they exist before Start and the first OnGUI; each list
    /// holds six entries because BuyUpgrade uses power levels up to 5 as indexes.
    /// </summary>
    private void Awake()
    {
        this.fireCaption = new List<string>();
        this.lightningCaption = new List<string>();
        this.bouncingCaption = new List<string>();
        this.bashingCaption = new List<string>();
        this.poisonCaption = new List<string>();
        this.multishootCaption = new List<string>();

        this.fireCaption.Add("SPEAR WITH FIRE POWER - CAN BURN ENEMIES");
        this.fireCaption.Add("IMPROVE FIRE POWER - DEAL DAMAGE OVERTIME");
        this.fireCaption.Add("IMPROVE FIRE POWER - CAN DEAL GROUND FIRE DAME");
        this.fireCaption.Add("IMPROVE FIRE POWER - CAN DEAL MORE DAME");
        this.fireCaption.Add("IMPROVE FIRE POWER - CAN DEAL MORE DAME");
        this.fireCaption.Add("");

        this.lightningCaption.Add("LIGHTNING POWER WITH A LITTLE AOE");
        this.lightningCaption.Add("IMPROVE LIGHTNING POWER - LARGER AOE");
        this.lightningCaption.Add("IMPROVE LIGHTNING POWER - SPEAR WITH LIGHTNING STRIKE");
        this.lightningCaption.Add("IMPROVE LIGHTNING POWER - BONUS MORE DAMAGE");
        this.lightningCaption.Add("IMPROVE LIGHTNING POWER - BONUS MORE DAMAGE, HUGE AOE");
        this.lightningCaption.Add("");

        this.bouncingCaption.Add("ROCK BOUNCING ANYWAY");
        this.bouncingCaption.Add("BOUNCING 2 TIMES");
        this.bouncingCaption.Add("BOUNCING 3 TIMES");
        this.bouncingCaption.Add("BOUNCING 4 TIMES");
        this.bouncingCaption.Add("BOUNCING 5 TIMES");
        this.bouncingCaption.Add("");

        this.bashingCaption.Add("ROCK THROUGH THE ENEMIES");
        this.bashingCaption.Add("THROUGH 2 ENEMIES");
        this.bashingCaption.Add("THROUGH 3 ENEMIES");
        this.bashingCaption.Add("THROUGH 4 ENEMIES");
        this.bashingCaption.Add("THROUGH 5 ENEMIES");
        this.bashingCaption.Add("");

        this.poisonCaption.Add("ARROW WITH POISON POWER - KILL ENEMIES SLOWLY");
        this.poisonCaption.Add("IMPROVE POISON POWER - DEAL DAMAGE OVERTIME");
        this.poisonCaption.Add("IMPROVE POISON POWER - BONUS MORE DAME");
        this.poisonCaption.Add("IMPROVE POISON POWER - BONUS MORE DAME");
        this.poisonCaption.Add("IMPROVE POISON POWER - BONUS MORE DAME, HUGE DAME");
        this.poisonCaption.Add("");

        this.multishootCaption.Add("RAIN ARROW COMING");
        this.multishootCaption.Add("SHOOT 2 ARROWS - INCREASE DAME PER ARROW");
        this.multishootCaption.Add("SHOOT 3 ARROWS");
        this.multishootCaption.Add("SHOOT 3 ARROWS - INCREASE DAME PER ARROW");
        this.multishootCaption.Add("SHOOT 4 ARROWS");
        this.multishootCaption.Add("");
    }

    // Use this for initialization
    void Start()
    {
        // Looks up the scene object named DataManager; every cost lookup in OnGUI and BuyUpgrade
        // goes through this reference.
        this.data = GameObject.Find("DataManager").GetComponent<DataManager>();
        // PlayerPrefs.GetInt returns 0 for a missing key, so on a first visit every upgrade starts
        // at level 0.
        this.currentStrengthLevel = PlayerPrefs.GetInt("PrevStrengthLevel");
        this.currentStaminaLevel = PlayerPrefs.GetInt("PrevStaminaRegenLevel");
        this.currentCriticalLevel = PlayerPrefs.GetInt("PrevCriticalLevel");
        this.currentTempleLevel = PlayerPrefs.GetInt("PrevTempleLevel");
        this.currentWeaponLevel = PlayerPrefs.GetInt("PrevWeaponLevel");
        this.currentPower1Level = PlayerPrefs.GetInt("PrevPower1Level");
        this.currentPower2Level = PlayerPrefs.GetInt("PrevPower2Level");
        Debug.Log("power: " + this.currentPower2Level);

        // Sets the weapon button image to the loaded weapon level before the first frame is drawn.
        this.SetWeaponButtonBackground(this.currentWeaponLevel);

        this.audios = gameObject.GetComponents<AudioSource>();
        this.buttonPress = this.audios[0];
        this.buyUpgrade = this.audios[1];
        this.buyError = this.audios[2];

        // Uses the same key that Undo reads, so Undo restores the balance the player had on
        // entering the screen.
        this.point = PlayerPrefs.GetInt("PrevUpgradePoint");

        // Levels 0 to 3 use the lv1 to lv4 badges, and the top level uses max.
        this.lv1 = Resources.Load("GUI/Button/UpgradeScreen/1") as Texture;
        this.lv2 = Resources.Load("GUI/Button/UpgradeScreen/2") as Texture;
        this.lv3 = Resources.Load("GUI/Button/UpgradeScreen/3") as Texture;
        this.lv4 = Resources.Load("GUI/Button/UpgradeScreen/4") as Texture;
        this.lv5 = Resources.Load("GUI/Button/UpgradeScreen/5") as Texture;
        this.max = Resources.Load("GUI/Button/UpgradeScreen/max") as Texture;
    }
    void Update()
    {
        // Escape returns to the Start scene without calling ApplyUserUpgrade, so purchases made on
        // this screen are not written.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("Start");
        }
    }
    void OnGUI()
    {
        //scale the GUI from a 710x400 reference layout
        float nativeWidth = 710f;
        float nativeHeight = 400f;

        Vector3 scale;

        // Screen.width is divided by a float, so the scale keeps its fraction. For example, a
        // 1420x800 screen gives a scale of 2 on both axes, and every Rect below is in reference
        // units.
        scale.x = Screen.width / nativeWidth;
        scale.y = Screen.height / nativeHeight;
        scale.z = 1f;

        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);

        // A lower depth draws this GUI above OnGUI scripts that have a higher depth.
        GUI.depth = -1;

        if (enableGUI)
        {
            // Buttons drawn with a style name resolve it against GUI.skin, so this assignment has
            // to come before them.
            GUI.skin = skin;

            Texture UpgradeTable = Resources.Load("GUI/Button/UpgradeScreen/UpgradeTable") as Texture;
            GUI.DrawTexture(new Rect(10, 30, 680, 434), UpgradeTable);

            Texture UpgradeText = Resources.Load("GUI/Button/UpgradeScreen/UpgradeText") as Texture;
            GUI.DrawTexture(new Rect(270, 42, 170, 25), UpgradeText);

            Texture XPText = Resources.Load("GUI/Button/UpgradeScreen/XPText") as Texture;
            GUI.DrawTexture(new Rect(60, 75, 40, 18), XPText, ScaleMode.ScaleToFit);

            // Shows the remaining points; the value changes at once after a purchase or Undo.
            GUI.Label(new Rect(110, 68, 40, 18), "" + this.point, skin.customStyles[19]);

            //display 1st first row
            if (GUI.Button(new Rect(50, 120, 60, 60), "", skin.customStyles[0].name))
            {
                // Selecting only records the choice and its price; nothing is bought until the buy
                // button is pressed.
                this.tip = "YOU WILL SHOOT FURTHER";
                this.tipTitle = "STRENGTH";
                this.upgradeChoose = 1;

                // Prices the next level from the character table at index level + 1; for example,
                // level 2 reads entry 3. At level 4 the cost is 0, so nothing is charged.
                if (this.currentStrengthLevel < 4)
                    this.cost = this.data.getCharacterStat()[this.currentStrengthLevel + 1].cost;
                else
                    this.cost = 0;

                // The click sound plays on every selection, including when the upgrade is already
                // at its top level.
                this.buttonPress.Play();
            }

            GUI.Label(new Rect(50, 185, 60, 50), "STRENGTH", skin.customStyles[17]);

            // Badge for the current level, from lv1 at level 0 up to max at level 4.
            GUI.DrawTexture(new Rect(80, 165, 50, 20), DisplayLevel(this.currentStrengthLevel), ScaleMode.ScaleToFit);

            if (GUI.Button(new Rect(130, 120, 60, 60), "", skin.customStyles[1].name))
            {
                this.tip = "YOU CAN SHOOT MORE AND MORE";
                this.tipTitle = "STAMINA";
                this.upgradeChoose = 2;

                // Stamina uses the same character table and level + 1 index as strength.
                if (this.currentStaminaLevel < 4)
                    this.cost = this.data.getCharacterStat()[this.currentStaminaLevel + 1].cost;
                else
                    this.cost = 0;

                this.buttonPress.Play();
            }
            GUI.Label(new Rect(135, 185, 60, 50), "STAMINA", skin.customStyles[17]);

            GUI.DrawTexture(new Rect(160, 165, 50, 20), DisplayLevel(this.currentStaminaLevel), ScaleMode.ScaleToFit);

            if (GUI.Button(new Rect(210, 120, 60, 60), "", skin.customStyles[2].name))
            {
                this.tip = "IMPROVE YOUR CRITICAL CHANCE";
                this.tipTitle = "CRITICAL";
                this.upgradeChoose = 3;

                // Critical is priced from the same character table with the same index.
                if (this.currentCriticalLevel < 4)
                    this.cost = this.data.getCharacterStat()[this.currentCriticalLevel + 1].cost;
                else
                    this.cost = 0;

                this.buttonPress.Play();
            }
            GUI.Label(new Rect(215, 185, 60, 50), "CRITICAL", skin.customStyles[17]);

            GUI.DrawTexture(new Rect(240, 165, 50, 20), DisplayLevel(this.currentCriticalLevel), ScaleMode.ScaleToFit);

            if (GUI.Button(new Rect(290, 120, 60, 60), "", skin.customStyles[3].name))
            {
                this.tip = "IMPROVE YOUR BASE'S HP";
                this.tipTitle = "TEMPLE";
                this.upgradeChoose = 4;

                // Temple is priced from the same character table with the same index.
                if (this.currentTempleLevel < 4)
                    this.cost = this.data.getCharacterStat()[this.currentTempleLevel + 1].cost;
                else
                    this.cost = 0;

                this.buttonPress.Play();
            }
            GUI.Label(new Rect(300, 185, 60, 50), "TEMPLE", skin.customStyles[17]);

            // DisplayTempleLevel maps levels the same way DisplayLevel does.
            GUI.DrawTexture(new Rect(320, 165, 50, 20), DisplayTempleLevel(this.currentTempleLevel), ScaleMode.ScaleToFit);

            //display 2nd row
            int wpn = PlayerPrefs.GetInt("ChosenWeapon");
            // ChosenWeapon 0 is spear, 1 rock and 2 bow; any other value leaves the style name and
            // texts from the previous frame, or null before any match.
            switch (wpn)
            {
                case 0:
                    weaponButton = skin.customStyles[4].name;
                    this.weaponTip = "INCREASE SPEAR'S DAMAGE";
                    this.weaponTitle = "SPEAR";
                    break;

                case 1:
                    weaponButton = skin.customStyles[5].name;
                    this.weaponTip = "INCREASE ROCK'S DAMAGE";
                    this.weaponTitle = "ROCK";
                    break;

                case 2:
                    weaponButton = skin.customStyles[6].name;
                    this.weaponTip = "INCREASE ARROW'S DAMAGE";
                    this.weaponTitle = "BOW";
                    break;
            }

            // Draws the button with the style name chosen above, so it shows the selected weapon's
            // image as set by SetWeaponButtonBackground.
            if (GUI.Button(new Rect(80, 230, 60, 60), "", weaponButton))
            {
                this.tip = this.weaponTip;
                this.tipTitle = this.weaponTitle;
                this.upgradeChoose = 5;

                // The weapon is priced from the rock table at the current level itself, with no +
                // 1, for every weapon choice; at level 4 the cost is 0.
                if (this.currentWeaponLevel < 4)
                    this.cost = this.data.getRockStat()[this.currentWeaponLevel].cost;
                else
                    this.cost = 0;

                this.buttonPress.Play();
            }
            GUI.Label(new Rect(85, 295, 60, 50), "WEAPON", skin.customStyles[17]);

            GUI.DrawTexture(new Rect(110, 275, 50, 20), DisplayWeaponLevel(this.currentWeaponLevel), ScaleMode.ScaleToFit);

            // Picks the first power for the weapon (fire, bouncing or poison) and its style from
            // customStyles 7, 9 or 11.
            switch (wpn)
            {
                case 0:
                    power1Button = skin.customStyles[7].name;
                    this.power2Tip = "SPEAR WITH FIRE POWER - CAN BURN ENEMIES";
                    this.powerTitle = "FIRE";
                    break;

                case 1:
                    power1Button = skin.customStyles[9].name;
                    this.power2Tip = "ROCK BOUNCING ANYWAY";
                    this.powerTitle = "BOUNCING";
                    break;

                case 2:
                    power1Button = skin.customStyles[11].name;
                    this.power2Tip = "ARROW WITH POISON POWER - KILL ENEMIES SLOWLY";
                    this.powerTitle = "POISON";
                    break;
            }

            // The first power button appears only while the second power is still at level 0, so
            // raising one power hides the other; while both are at 0, both buttons are drawn.
            if (this.currentPower2Level < 1)
            {
                if (GUI.Button(new Rect(170, 230, 60, 60), "", power1Button))
                {
                    this.tip = this.power2Tip;
                    this.tipTitle = this.powerTitle;
                    this.upgradeChoose = 6;

                    // Both powers are priced from the bounce table at the current level for every
                    // weapon; for example, level 0 reads entry 0. Level 5 is the top and costs 0.
                    if (this.currentPower1Level < 5)
                        this.cost = this.data.getBounceStat()[this.currentPower1Level].cost;
                    else
                        this.cost = 0;

                    this.buttonPress.Play();
                }

                GUI.Label(new Rect(180, 295, 60, 50), powerTitle, skin.customStyles[17]);

                // DisplayPowerLevel returns null at level 0, so no badge texture is passed until
                // the first power level is bought.
                GUI.DrawTexture(new Rect(200, 275, 50, 20), DisplayPowerLevel(this.currentPower1Level), ScaleMode.ScaleToFit);
            }

            // Picks the second power for the weapon (lightning, bashing or multishoot) and its
            // style from customStyles 8, 10 or 12.
            switch (wpn)
            {
                case 0:
                    power2Button = skin.customStyles[8].name;
                    this.powerTip = "SPEAR WITH LIGHNING POWER - CLEAR BATTLE FIELD";
                    this.power2Title = "LIGHTNING";
                    break;

                case 1:
                    power2Button = skin.customStyles[10].name;
                    this.powerTip = "THROUGH THE ENEMIES";
                    this.power2Title = "BASHING";
                    break;

                case 2:
                    power2Button = skin.customStyles[12].name;
                    this.powerTip = "RAIN ARROW COMING";
                    this.power2Title = "MULTISHOOT";
                    break;
            }

            // Mirrors the check above: the second power shows only while the first is at level 0.
            if (this.currentPower1Level < 1)
            {
                if (GUI.Button(new Rect(260, 230, 60, 60), "", power2Button))
                {
                    this.tip = this.powerTip;
                    this.tipTitle = this.power2Title;
                    this.upgradeChoose = 7;

                    if (this.currentPower2Level < 5)
                        this.cost = this.data.getBounceStat()[this.currentPower2Level].cost;
                    else
                        this.cost = 0;

                    this.buttonPress.Play();
                }

                GUI.Label(new Rect(265, 295, 60, 50), power2Title, skin.customStyles[17]);

                GUI.DrawTexture(new Rect(290, 275, 50, 20), DisplayPowerLevel(this.currentPower2Level), ScaleMode.ScaleToFit);
            }

            //display 2nd column
            Texture InformationBox = Resources.Load("GUI/Button/UpgradeScreen/InformationBox") as Texture;
            GUI.DrawTexture(new Rect(400, 90, 250, 230), InformationBox);

            // Tip and title are redrawn every frame from the fields, so they show whatever the
            // last selection, purchase or Undo put there.
            GUI.Label(new Rect(420, 140, 200, 200), this.tip, skin.customStyles[16]);
            GUI.Label(new Rect(420, 110, 200, 20), this.tipTitle, skin.customStyles[16]);

            // The buy button acts on whatever upgradeChoose and cost the last selection or
            // purchase left.
            if (GUI.Button(new Rect(540, 260, 120, 67), "", skin.customStyles[13]))
            {
                // Buys only when the balance covers the stored cost; for example, 10 points and a
                // cost of 4 leave 6. With a cost of 0 (nothing selected, or top level) the test
                // passes, the purchase sound plays, and BuyUpgrade changes no level.
                if (this.point >= this.cost)
                {
                    this.point -= this.cost;
                    // Points are deducted before BuyUpgrade replaces cost with the next level's
                    // price, so the old price is the one charged.
                    this.BuyUpgrade();

                    this.buyUpgrade.Play();
                }
                else
                {
                    this.buyError.Play();
                }
            }

            // Shows the price that the next buy press would charge.
            GUI.Label(new Rect(415, 280, 200, 200), "COST: " + this.cost, skin.customStyles[19]);

            //display 3rd row
            if (GUI.Button(new Rect(125, 345, 51, 15), "", skin.customStyles[14]))
            {
                // Undo restores the values read on entering the screen, because it reads only the
                // Prev keys and Apply writes different keys.
                this.UndoUserUpgrade();
                this.buttonPress.Play();
                Debug.Log(this.currentStrengthLevel);
                Debug.Log(this.currentStaminaLevel);
                Debug.Log(this.currentCriticalLevel);
                Debug.Log(this.currentTempleLevel);
                Debug.Log(this.currentWeaponLevel);
                Debug.Log(this.currentPower1Level);
                Debug.Log(this.currentPower2Level);
            }

            if (GUI.Button(new Rect(308, 345, 97, 15), "", skin.customStyles[15]))
            {
                // Writes the working values to the Current keys before switching to the Loading
                // scene.
                this.ApplyUserUpgrade();
                Application.LoadLevel("Loading");
                this.buttonPress.Play();
            }
        }
    }

    /// <summary>
    /// Stores each working level and the remaining points under the Current keys; the Prev keys are
    /// left as they were.
    /// </summary>
    private void ApplyUserUpgrade()
    {
        PlayerPrefs.SetInt("CurrentStrengthLevel", this.currentStrengthLevel);
        PlayerPrefs.SetInt("CurrentStaminaRegenLevel", this.currentStaminaLevel);
        PlayerPrefs.SetInt("CurrentCriticalLevel", this.currentCriticalLevel);
        PlayerPrefs.SetInt("CurrentTempleLevel", this.currentTempleLevel);
        PlayerPrefs.SetInt("CurrentWeaponLevel", this.currentWeaponLevel);
        PlayerPrefs.SetInt("CurrentPower1Level", this.currentPower1Level);
        PlayerPrefs.SetInt("CurrentPower2Level", this.currentPower2Level);
        PlayerPrefs.SetInt("UpgradePoint", this.point);
    }

    /// <summary>
    /// Resets levels and points from the Prev keys and clears the selection, tip and cost, so the
    /// buy button charges nothing and changes nothing until a button is chosen again.
    /// </summary>
    private void UndoUserUpgrade()
    {
        this.currentStrengthLevel = PlayerPrefs.GetInt("PrevStrengthLevel");
        this.currentStaminaLevel = PlayerPrefs.GetInt("PrevStaminaRegenLevel");
        this.currentCriticalLevel = PlayerPrefs.GetInt("PrevCriticalLevel");
        this.currentTempleLevel = PlayerPrefs.GetInt("PrevTempleLevel");
        this.currentWeaponLevel = PlayerPrefs.GetInt("PrevWeaponLevel");
        this.currentPower1Level = PlayerPrefs.GetInt("PrevPower1Level");
        this.currentPower2Level = PlayerPrefs.GetInt("PrevPower2Level");

        this.tip = "";
        this.tipTitle = "";
        this.point = PlayerPrefs.GetInt("PrevUpgradePoint");
        this.cost = 0;
        this.upgradeChoose = 0;

        // Restores the weapon image, because buying weapon levels changed it in the skin.
        this.SetWeaponButtonBackground(this.currentWeaponLevel);
    }

    /// <summary>
    /// Raises the level named by upgradeChoose by one when it is below its cap, then prices the
    /// next level the same way OnGUI does, so in each case cost refers to the level after the new
    /// one.
    /// </summary>
    private void BuyUpgrade()
    {
        //upgrade choose
        switch (this.upgradeChoose)
        {
            //upgrade strength
            case 1:
                // Stats cap at 4; for example, level 3 becomes 4 and the else branch below sets
                // the cost to 0, while a press at 4 leaves the level unchanged.
                if (this.currentStrengthLevel < 4)
                    this.currentStrengthLevel++;

                Debug.Log("Current Strength Level: " + this.currentStrengthLevel);

                if (this.currentStrengthLevel < 4)
                    this.cost = this.data.getCharacterStat()[this.currentStrengthLevel + 1].cost;
                else
                    this.cost = 0;
                break;

            //upgrade stamina
            case 2:
                if (this.currentStaminaLevel < 4)
                    this.currentStaminaLevel++;

                Debug.Log("Current Stamina Level: " + this.currentStaminaLevel);

                if (this.currentStaminaLevel < 4)
                    this.cost = this.data.getCharacterStat()[this.currentStaminaLevel + 1].cost;
                else
                    this.cost = 0;
                break;

            //upgrade critical
            case 3:
                if (this.currentCriticalLevel < 4)
                    this.currentCriticalLevel++;

                Debug.Log("Current Critical Level: " + this.currentCriticalLevel);

                if (this.currentCriticalLevel < 4)
                    this.cost = this.data.getCharacterStat()[this.currentCriticalLevel + 1].cost;
                else
                    this.cost = 0;
                break;

            //upgrade temple
            case 4:
                if (this.currentTempleLevel < 4)
                    this.currentTempleLevel++;

                Debug.Log("Current Temple Level: " + this.currentTempleLevel);

                if (this.currentTempleLevel < 4)
                    this.cost = this.data.getCharacterStat()[this.currentTempleLevel + 1].cost;
                else
                    this.cost = 0;
                break;

            //upgrade weapon
            case 5:
                // The weapon level also caps at 4, and the skin image for the new level is set
                // right away.
                if (this.currentWeaponLevel < 4)
                    this.currentWeaponLevel++;

                Debug.Log("Current Weapon Level: " + this.currentWeaponLevel);

                if (this.currentWeaponLevel < 4)
                    this.cost = this.data.getRockStat()[this.currentWeaponLevel].cost;
                else
                    this.cost = 0;

                this.SetWeaponButtonBackground(this.currentWeaponLevel);
                break;

            //upgrade power 1
            case 6:
                // Powers cap at 5; the caption for the new level replaces the tip. For example,
                // bouncing at 1 becomes 2 and shows bouncingCaption[2], "BOUNCING 3 TIMES".
                if (this.currentPower1Level < 5)
                {
                    this.currentPower1Level++;

                    // ChosenWeapon picks the caption list: 2 poison, 1 bouncing, 0 fire.
                    int wpn = PlayerPrefs.GetInt("ChosenWeapon");
                    if (wpn == 2)
                    {
                        // OnGUI reassigns the power tip fields every frame, so this caption lasts
                        // only through this.tip.
                        this.power2Tip = this.poisonCaption[this.currentPower1Level];
                        this.tip = this.power2Tip;
                    }
                    else if (wpn == 1)
                    {
                        this.powerTip = this.bouncingCaption[this.currentPower1Level];
                        this.tip = this.powerTip;
                    }
                    else if (wpn == 0)
                    {
                        this.powerTip = this.fireCaption[this.currentPower1Level];
                        this.tip = this.powerTip;
                    }
                }

                Debug.Log("Current Power1 Level: " + this.currentPower1Level);

                if (this.currentPower1Level < 5)
                    this.cost = this.data.getBounceStat()[this.currentPower1Level].cost;
                else
                    this.cost = 0;
                break;

            //upgrade power 2
            case 7:
                // The second power uses the same cap and caption steps, with 2 multishoot, 1
                // bashing and 0 lightning.
                if (this.currentPower2Level < 5)
                {
                    this.currentPower2Level++;

                    int wpn = PlayerPrefs.GetInt("ChosenWeapon");
                    if (wpn == 2)
                    {
                        this.powerTip = this.multishootCaption[this.currentPower2Level];
                        this.tip = this.powerTip;
                    }
                    else if (wpn == 1)
                    {
                        this.power2Tip = this.bashingCaption[this.currentPower2Level];
                        this.tip = this.power2Tip;
                    }
                    else if (wpn == 0)
                    {
                        this.power2Tip = this.lightningCaption[this.currentPower2Level];
                        this.tip = this.power2Tip;
                    }
                }

                Debug.Log("Current Power2 Level: " + this.currentPower2Level);

                if (this.currentPower2Level < 5)
                    this.cost = this.data.getBounceStat()[this.currentPower2Level].cost;
                else
                    this.cost = 0;
                break;
        }
    }

    /// <summary>
    /// Maps a stat level to its badge: 0 to 3 give lv1 to lv4, 4 gives max, and any other value
    /// falls back to lv1.
    /// </summary>
    private Texture DisplayLevel(int level)
    {
        Texture text = lv1;

        switch (level)
        {
            case 0:
                text = lv1;
                break;
            case 1:
                text = lv2;
                break;
            case 2:
                text = lv3;
                break;
            case 3:
                text = lv4;
                break;
			case 4:
                text = max;
				break;
        }

        return text;
    }

    /// <summary>
    /// Uses the same mapping as DisplayLevel, for the weapon level.
    /// </summary>
    private Texture DisplayWeaponLevel(int level)
    {
        Texture text = lv1;

        switch (level)
        {
            case 0:
                text = lv1;
                break;
            case 1:
                text = lv2;
                break;
            case 2:
                text = lv3;
                break;
            case 3:
                text = lv4;
                break;
            case 4:
                text = max;
                break;
        }

        return text;
    }

    /// <summary>
    /// Uses the same mapping again, for the temple level.
    /// </summary>
    private Texture DisplayTempleLevel(int level)
    {
        Texture text = lv1;

        switch (level)
        {
            case 0:
                text = lv1;
                break;
            case 1:
                text = lv2;
                break;
            case 2:
                text = lv3;
                break;
            case 3:
                text = lv4;
                break;
            case 4:
                text = max;
                break;
        }

        return text;
    }

    /// <summary>
    /// Power badges are shifted by one: 0 gives null, 1 to 4 give lv1 to lv4, 5 gives max, and any
    /// other value also gives null.
    /// </summary>
    private Texture DisplayPowerLevel(int level)
    {
        Texture text = null;

        switch (level)
        {
            case 0:
                text = null;
                break;
            case 1:
                text = lv1;
                break;
            case 2:
                text = lv2;
                break;
            case 3:
                text = lv3;
                break;
            case 4:
                text = lv4;
                break;
			case 5:
                text = max;
				break;
        }

        return text;
    }
    /// <summary>
    /// Sets the normal and pressed backgrounds of the chosen weapon's style (4 spear, 5 rock, 6
    /// bow) to the image for levels 0 to 4; for example, rock at level 2 loads rock3 and
    /// rock3_active. Other levels or weapons leave the style unchanged.
    /// </summary>
    private void SetWeaponButtonBackground(int level)
    {
        int wpn = PlayerPrefs.GetInt("ChosenWeapon");
        if (wpn == 0)
        {
            switch (level)
            {
                case 0:
                    // Writes into the skin's style object itself, so the new image shows wherever
                    // that style is drawn.
                    skin.customStyles[4].normal.background = Resources.Load("GUI/Button/UpgradeScreen/Weapon/spear1") as Texture2D;
                    skin.customStyles[4].active.background = Resources.Load("GUI/Button/UpgradeScreen/Weapon/spear1_active") as Texture2D;
                    break;
                case 1:
                    skin.customStyles[4].normal.background = Resources.Load("GUI/Button/UpgradeScreen/Weapon/spear2") as Texture2D;
                    skin.customStyles[4].active.background = Resources.Load("GUI/Button/UpgradeScreen/Weapon/spear2_active") as Texture2D;
                    break;
                case 2:
                    skin.customStyles[4].normal.background = Resources.Load("GUI/Button/UpgradeScreen/Weapon/spear3") as Texture2D;
                    skin.customStyles[4].active.background = Resources.Load("GUI/Button/UpgradeScreen/Weapon/spear3_active") as Texture2D;
                    break;
                case 3:
                    skin.customStyles[4].normal.background = Resources.Load("GUI/Button/UpgradeScreen/Weapon/spear4") as Texture2D;
                    skin.customStyles[4].active.background = Resources.Load("GUI/Button/UpgradeScreen/Weapon/spear4_active") as Texture2D;
                    break;
                case 4:
                    skin.customStyles[4].normal.background = Resources.Load("GUI/Button/UpgradeScreen/Weapon/spear5") as Texture2D;
                    skin.customStyles[4].active.background = Resources.Load("GUI/Button/UpgradeScreen/Weapon/spear5_active") as Texture2D;
                    break;
            }
        }
        else if(wpn == 1)
        {
            switch (level)
            {
                case 0:
                    skin.customStyles[5].normal.background = Resources.Load("GUI/Button/UpgradeScreen/Weapon/rock1") as Texture2D;
                    skin.customStyles[5].active.background = Resources.Load("GUI/Button/UpgradeScreen/Weapon/rock1_active") as Texture2D;
                    break;
                case 1:
                    skin.customStyles[5].normal.background = Resources.Load("GUI/Button/UpgradeScreen/Weapon/rock2") as Texture2D;
                    skin.customStyles[5].active.background = Resources.Load("GUI/Button/UpgradeScreen/Weapon/rock2_active") as Texture2D;
                    break;
                case 2:
                    skin.customStyles[5].normal.background = Resources.Load("GUI/Button/UpgradeScreen/Weapon/rock3") as Texture2D;
                    skin.customStyles[5].active.background = Resources.Load("GUI/Button/UpgradeScreen/Weapon/rock3_active") as Texture2D;
                    break;
                case 3:
                    skin.customStyles[5].normal.background = Resources.Load("GUI/Button/UpgradeScreen/Weapon/rock4") as Texture2D;
                    skin.customStyles[5].active.background = Resources.Load("GUI/Button/UpgradeScreen/Weapon/rock4_active") as Texture2D;
                    break;
                case 4:
                    skin.customStyles[5].normal.background = Resources.Load("GUI/Button/UpgradeScreen/Weapon/rock5") as Texture2D;
                    skin.customStyles[5].active.background = Resources.Load("GUI/Button/UpgradeScreen/Weapon/rock5_active") as Texture2D;
                    break;
            }
        }
        else if (wpn == 2)
        {
            switch (level)
            {
                case 0:
                    skin.customStyles[6].normal.background = Resources.Load("GUI/Button/UpgradeScreen/Weapon/bow1") as Texture2D;
                    skin.customStyles[6].active.background = Resources.Load("GUI/Button/UpgradeScreen/Weapon/bow1_active") as Texture2D;
                    break;
                case 1:
                    skin.customStyles[6].normal.background = Resources.Load("GUI/Button/UpgradeScreen/Weapon/bow2") as Texture2D;
                    skin.customStyles[6].active.background = Resources.Load("GUI/Button/UpgradeScreen/Weapon/bow2_active") as Texture2D;
                    break;
                case 2:
                    skin.customStyles[6].normal.background = Resources.Load("GUI/Button/UpgradeScreen/Weapon/bow3") as Texture2D;
                    skin.customStyles[6].active.background = Resources.Load("GUI/Button/UpgradeScreen/Weapon/bow3_active") as Texture2D;
                    break;
                case 3:
                    skin.customStyles[6].normal.background = Resources.Load("GUI/Button/UpgradeScreen/Weapon/bow4") as Texture2D;
                    skin.customStyles[6].active.background = Resources.Load("GUI/Button/UpgradeScreen/Weapon/bow4_active") as Texture2D;
                    break;
                case 4:
                    skin.customStyles[6].normal.background = Resources.Load("GUI/Button/UpgradeScreen/Weapon/bow5") as Texture2D;
                    skin.customStyles[6].active.background = Resources.Load("GUI/Button/UpgradeScreen/Weapon/bow5_active") as Texture2D;
                    break;
            }
        }
    }
}
/// <summary>
/// Plain data pair of a level and a point count, with auto properties and no behaviour.
/// </summary>
public class UpgradePoint
{
    public int level { get; set; }
    public int point { get; set; }
}
