/*
 * Loads the weapon table rows named bow into a static Weapon list when the object wakes.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleSQL;

public class BowStat : MonoBehaviour {
	public SimpleSQLManager dbManager;
	public static List<Weapon> weapon;
		
	void Awake()
	{	
		string query = "SELECT * FROM weapon WHERE weapon_name = 'bow'";
		weapon = dbManager.Query<Weapon>(query);
		
	}
}
