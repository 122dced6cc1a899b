/*
 * Loads every building table row into a static Temple list when the object wakes.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleSQL;

public class TempleStat : MonoBehaviour {

	public SimpleSQLManager dbManager;
	public static List<Temple> temple;
		
	void Awake()
	{	
		string query = "SELECT * FROM building";
		temple = dbManager.Query<Temple>(query);
	}
}
