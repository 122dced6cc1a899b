/*
 * Loads the weapon table rows named rock into a static Weapon list when the object wakes.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleSQL;

public class RockStat : MonoBehaviour {
	public SimpleSQLManager dbManager;
	public static List<Weapon> weapon;
		
	void Awake()
	{	
		string query = "SELECT * FROM weapon WHERE weapon_name = 'rock'";
		weapon = dbManager.Query<Weapon>(query);
		
	}
}
