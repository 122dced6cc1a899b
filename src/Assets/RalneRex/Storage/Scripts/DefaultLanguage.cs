/*
 * Sets the localization language at Awake from an inspector index into a fixed list: 0 selects
 * English (United States), 1 selects Vietnamese, and other values throw.
 */
using UnityEngine;
using System.Collections.Generic;
using I2.Loc;

public class DefaultLanguage : MonoBehaviour {

    public List<string> Language;
    public int languageIndex; 

    // Use this for initialization
	void Awake () {
        Language = new List<string>();
        Language.Add("English (United States)");
        Language.Add("Vietnamese");
        LocalizationManager.CurrentLanguage = Language[languageIndex];
        Debug.Log("--CurrentLanguage--" + LocalizationManager.CurrentLanguage);
	}
}
