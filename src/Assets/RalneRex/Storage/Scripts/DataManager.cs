/*
 * Wraps SimpleSQL queries that load game data rows into typed lists: character, skill, weapon and
 * building stats, creep stats selected by name, wave and boss support rows filtered by a number,
 * and the top high scores. It also inserts a score row. Every method goes through dbManager, which
 * must be assigned before any call.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleSQL;

public class DataManager : MonoBehaviour {
	public SimpleSQLManager dbManager;

	/// <summary>
	/// Returns every row of main_character as a list; callers pick the record they need from it.
	/// </summary>
	public List<Character> getCharacterStat() {
		string query = "SELECT * FROM main_character";
		return dbManager.Query<Character>(query);
	}

	public List<Bashing> getBashingStat() {
		string query = "SELECT * FROM bashing";
		return dbManager.Query<Bashing>(query);
	}

	public List<Bounce> getBounceStat() {
		string query = "SELECT * FROM bounce";
		return dbManager.Query<Bounce>(query);
	}

	public List<Fire> getFireStat() {
		string query = "SELECT * FROM fire";
		return dbManager.Query<Fire>(query);
	}

	public List<Lightning> getLightningStat() {
		string query = "SELECT * FROM lightning";
		return dbManager.Query<Lightning>(query);
	}

	public List<Poison> getPoisonStat() {
		string query = "SELECT * FROM poison";
		return dbManager.Query<Poison> (query);
	}

	public List<MultiShoot> getMultishootStat() {
		string query = "SELECT * FROM multi_shot";
		return dbManager.Query<MultiShoot> (query);
	}

	/// <summary>
	/// Each creep getter filters the creep table by a fixed name literal, so a name with no
	/// matching row yields an empty list rather than an error.
	/// </summary>
	public List<Enemy> getLightZombieStat() {
		string query = "SELECT * FROM creep WHERE name = 'LightZombie'";
		return dbManager.Query<Enemy>(query);
	}

	public List<Enemy> getLightZombie2Stat() {
		string query = "SELECT * FROM creep WHERE name = 'LightZombie2'";
		return dbManager.Query<Enemy>(query);
	}

	public List<Enemy> getFastZombieStat() {
		string query = "SELECT * FROM creep WHERE name = 'FastZombie'";
		return dbManager.Query<Enemy>(query);
	}

	public List<Enemy> getFastZombie2Stat() {
		string query = "SELECT * FROM creep WHERE name = 'FastZombie2'";
		return dbManager.Query<Enemy>(query);
	}

	public List<Enemy> getCupidonStat() {
		string query = "SELECT * FROM creep WHERE name = 'Cupidon'";
		return dbManager.Query<Enemy>(query);
	}

	public List<Enemy> getCupidon2Stat() {
		string query = "SELECT * FROM creep WHERE name = 'Cupidon2'";
		return dbManager.Query<Enemy>(query);
	}

	public List<Enemy> getCupidon3Stat() {
		string query = "SELECT * FROM creep WHERE name = 'Cupidon3'";
		return dbManager.Query<Enemy>(query);
	}

	public List<Enemy> getCupidon4Stat() {
		string query = "SELECT * FROM creep WHERE name = 'Cupidon4'";
		return dbManager.Query<Enemy>(query);
	}

	public List<Enemy> getMedusaZStat() {
		string query = "SELECT * FROM creep WHERE name = 'MedusaZ'";
		return dbManager.Query<Enemy>(query);
	}

	public List<Enemy> getMedusaZ2Stat() {
		string query = "SELECT * FROM creep WHERE name = 'MedusaZ2'";
		return dbManager.Query<Enemy>(query);
	}

	public List<Enemy> getHeavyZombieStat() {
		string query = "SELECT * FROM creep WHERE name = 'HeavyZombie'";
		return dbManager.Query<Enemy>(query);
	}

	public List<Enemy> getEvilZStat() {
		string query = "SELECT * FROM creep WHERE name = 'EvilZ'";
		return dbManager.Query<Enemy>(query);
	}

	public List<Enemy> getEvilZ2Stat() {
		string query = "SELECT * FROM creep WHERE name = 'EvilZ2'";
		return dbManager.Query<Enemy>(query);
	}

	public List<Enemy> getTankerZombieStat() {
		string query = "SELECT * FROM creep WHERE name = 'TankerZombie'";
		return dbManager.Query<Enemy>(query);
	}

	public List<Enemy> getDZombieStat() {
		string query = "SELECT * FROM creep WHERE name = 'DZombie'";
		return dbManager.Query<Enemy>(query);
	}

	/// <summary>
	/// The question mark is a bound parameter filled with level, so the value is never spliced into
	/// the SQL text.
	/// </summary>
	public List<Stage> getWaveStat(int level) {
		string query = "SELECT * FROM level WHERE level = ?";
		return dbManager.Query<Stage> (query, level);
	}

	/// <summary>
	/// Selects the call_support rows for one wave, binding the value the same way as getWaveStat.
	/// </summary>
	public List<StageBoss> getBossSupport(int wave) {
		string query = "SELECT * FROM call_support WHERE wave = ?";
		return dbManager.Query<StageBoss> (query, wave);
	}

	public List<Temple> getTempleStat() {
		string query = "SELECT * FROM building";
		return dbManager.Query<Temple> (query);
	}

	/// <summary>
	/// Weapon rows are matched on exact lowercase name literals such as 'bow'.
	/// </summary>
	public List<Weapon> getBowStat() {
		string query = "SELECT * FROM weapon WHERE weapon_name = 'bow'";
		return dbManager.Query<Weapon> (query);
	}

	public List<Weapon> getRockStat() {
		string query = "SELECT * FROM weapon WHERE weapon_name = 'rock'";
		return dbManager.Query<Weapon> (query);
	}

	public List<Weapon> getSpearStat() {
		string query = "SELECT * FROM weapon WHERE weapon_name = 'spear'";
		return dbManager.Query<Weapon> (query);
	}

	/// <summary>
	/// Looks up level_gain_point rows for the given level through a bound parameter.
	/// </summary>
	public List<UpgradePoint> getPoint(int level) {
		string query = "SELECT * FROM level_gain_point WHERE level = ?";
		return dbManager.Query<UpgradePoint> (query, level);
	}

	/// <summary>
	/// Each call adds one new HighScore row; nothing here removes older or duplicate scores.
	/// </summary>
	public void SavePoint(int point) {
		string query = "INSERT INTO HighScore(Score) VALUES(?)";
		dbManager.Execute (query, point);
	}

	/// <summary>
	/// Sorting descending with a limit of 3 keeps the three highest scores, e.g. stored scores 50,
	/// 90, 70 and 20 return 90, 70 and 50; fewer rows come back when the table holds fewer.
	/// </summary>
	public List<HScore> getHighScore() {
		string query = "SELECT * FROM HIGHSCORE ORDER BY Score DESC LIMIT 3";
		return dbManager.Query<HScore> (query);
	}
}
