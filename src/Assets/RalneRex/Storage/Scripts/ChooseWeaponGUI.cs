/*
 * Draws the weapon selection screen with immediate-mode GUI on a 710 by 400 canvas scaled to the
 * screen. The player picks one of three weapons, the choice is stored as an integer under the
 * ChosenWeapon preference, and Continue loads the Loading scene. Text is chosen by comparing the
 * localization manager's current language with the English name, and any other language gets the
 * Vietnamese strings. The description fields are filled only when a weapon button is clicked, so
 * the summary line shows no weapon text until then.
 */
using UnityEngine;
using I2.Loc;

public class ChooseWeaponGUI : MonoBehaviour {

	public GUISkin skin;
	private string weaponname;
	private string dame;
	private string speed;
	private AudioSource weaponSelect;
	private AudioSource buttonPress;
	AudioSource[] audios;
	// Use this for initialization
	void Awake () {
		// This relies on component order: the first AudioSource on this object is the selection
		// sound and the second is the button sound.
		audios = this.gameObject.GetComponents<AudioSource> ();
		weaponSelect = audios [0];
		buttonPress = audios [1];
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape returns to the Start scene.
			Application.LoadLevel ("Start");
		}
	}

	void  OnGUI(){
		float headerWidth = 710f;
		float headerHeight = 400f;
		Vector3 scale;
		// The scale maps canvas coordinates to the screen, e.g. a 1420 by 800 screen gives 2 on
		// each axis, so the Rects below stay in 710 by 400 units.
		scale.x = Screen.width / headerWidth;
		scale.y = Screen.height / headerHeight;
		scale.z = 1;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		GUI.skin = skin;
		GUI.depth = 0;
		if(LocalizationManager.CurrentLanguage == "English (United States)"){
			GUI.Label (new Rect(120, 30, 500, 57), string.Empty, skin.customStyles[4].name);
		}
		else {
			GUI.Label (new Rect(200, 30, 320, 60), string.Empty, skin.customStyles[7].name);
		}
		if(GUI.Button(new Rect(50, 120, 100, 100), string.Empty, skin.customStyles[1].name)){
			// Stored indices are 0 for spear, 1 for rock and 2 for bow.
			PlayerPrefs.SetInt("ChosenWeapon", 0);
			if(LocalizationManager.CurrentLanguage == "English (United States)"){
				weaponname = "WEAPON: SPEAR";
				dame = "DAMAGE: AVERAGE";
				speed = "SPEED: AVERAGE";
			}
			else {
				weaponname = "VŨ KHÍ: THƯƠNG";
				dame = "SÁT THƯƠNG: VỪA";
				speed = "TỐC ĐỘ: VỪA";
			}
			weaponSelect.Play ();
		}
		if(LocalizationManager.CurrentLanguage == "English (United States)"){
			GUI.Label(new Rect(75, 230, 100, 100), "SPEAR", skin.customStyles[0]);
		}
		else {
			GUI.Label(new Rect(65, 230, 100, 100), "THƯƠNG", skin.customStyles[0]);
		}

		if(GUI.Button(new Rect(308, 120, 100, 100), string.Empty, skin.customStyles[2].name)){
			PlayerPrefs.SetInt("ChosenWeapon", 1);
			if(LocalizationManager.CurrentLanguage == "English (United States)"){
				weaponname = "WEAPON: ROCK";
				dame = "DAMAGE: HIGH";
				speed = "SPEED: LOW";
			}
			else {
				weaponname = "VŨ KHÍ: ĐÁ";
				dame = "SÁT THƯƠNG: CAO";
				speed = "TỐC ĐỘ: THẤP";
			}
			weaponSelect.Play ();
		}
		if(LocalizationManager.CurrentLanguage == "English (United States)"){
			GUI.Label(new Rect(335, 235, 100, 100), "ROCK", skin.customStyles[0]);
		}
		else {
			GUI.Label(new Rect(345, 235, 100, 100), "ĐÁ", skin.customStyles[0]);
		}

		if(GUI.Button(new Rect(555, 120, 100, 100), string.Empty, skin.customStyles[3].name)){
			PlayerPrefs.SetInt("ChosenWeapon", 2);
			if(LocalizationManager.CurrentLanguage == "English (United States)"){
				weaponname = "WEAPON: BOW";
				dame = "DAMAGE: LOW";
				speed = "SPEED: HIGH";
			}
			else {
				weaponname = "VŨ KHÍ: CUNG";
				dame = "SÁT THƯƠNG: THẤP";
				speed = "TỐC ĐỘ: CAO";
			}
			weaponSelect.Play ();
		}
		if(LocalizationManager.CurrentLanguage == "English (United States)"){
			GUI.Label(new Rect(585, 230, 100, 100), "BOW", skin.customStyles[0]);
		}
		else {
			GUI.Label(new Rect(585, 230, 100, 100), "CUNG", skin.customStyles[0]);
		}
		// Before any selection the three fields are null, and string concatenation treats null as
		// empty, so only the separators are drawn.
		GUI.Label (new Rect (100, 280, 500, 50), weaponname + "  " + dame + "  " + speed, skin.customStyles[6]);
		if(LocalizationManager.CurrentLanguage == "English (United States)"){
			// Both branches play the same sound and load the same scene; only the button text
			// differs.
			if (GUI.Button (new Rect (255, 330, 205, 40), "CONTINUE", skin.customStyles[5])) {
				buttonPress.Play ();
				Application.LoadLevel ("Loading");
			}
		}
		else if (GUI.Button (new Rect (255, 330, 205, 40), "TIẾP TỤC", skin.customStyles[5])) {
				buttonPress.Play ();
				Application.LoadLevel ("Loading");
		}
	}
}
