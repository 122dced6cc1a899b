using UnityEngine;
using System.Collections.Generic;
using SimpleSQL;

public class DataManager : MonoBehaviour {
	public SimpleSQLManager dbManager;

	public List<Character> getCharacterStat() {
		string query = "SELECT * FROM main_character";
		List<Character> listQuery = dbManager.Query<Character>(query);
		return listQuery;
	}

	public List<Bashing> getBashingStat() {
		string query = "SELECT * FROM bashing";
		List<Bashing> listQuery = dbManager.Query<Bashing>(query);
		return listQuery;
	}

	public List<Bounce> getBounceStat() {
		string query = "SELECT * FROM bounce";
		List<Bounce> listQuery = dbManager.Query<Bounce>(query);
		return listQuery;
	}

	public List<Fire> getFireStat() {
		string query = "SELECT * FROM fire";
		List<Fire> listQuery = dbManager.Query<Fire>(query);
		return listQuery;
	}

	public List<Lightning> getLightningStat() {
		string query = "SELECT * FROM lightning";
		List<Lightning> listQuery = dbManager.Query<Lightning>(query);
		return listQuery;
	}

	public List<Poison> getPoisonStat() {
		string query = "SELECT * FROM poison";
		List<Poison> listQuery = dbManager.Query<Poison> (query);
		return listQuery;
	}

	public List<MultiShoot> getMultishootStat() {
		string query = "SELECT * FROM multi_shot";
		List<MultiShoot> listQuery = dbManager.Query<MultiShoot> (query);
		return listQuery;
	}

	public List<Enemy> getLightZombieStat() {
		string query = "SELECT * FROM creep WHERE name = 'LightZombie'";
		List<Enemy> listQuery = dbManager.Query<Enemy>(query);
		return listQuery;
	}

	public List<Enemy> getLightZombie2Stat() {
		string query = "SELECT * FROM creep WHERE name = 'LightZombie2'";
		List<Enemy> listQuery = dbManager.Query<Enemy>(query);
		return listQuery;
	}

	public List<Enemy> getFastZombieStat() {
		string query = "SELECT * FROM creep WHERE name = 'FastZombie'";
		List<Enemy> listQuery = dbManager.Query<Enemy>(query);
		return listQuery;
	}

	public List<Enemy> getFastZombie2Stat() {
		string query = "SELECT * FROM creep WHERE name = 'FastZombie2'";
		List<Enemy> listQuery = dbManager.Query<Enemy>(query);
		return listQuery;
	}

	public List<Enemy> getCupidonStat() {
		string query = "SELECT * FROM creep WHERE name = 'Cupidon'";
		List<Enemy> listQuery = dbManager.Query<Enemy>(query);
		return listQuery;
	}

	public List<Enemy> getCupidon2Stat() {
		string query = "SELECT * FROM creep WHERE name = 'Cupidon2'";
		List<Enemy> listQuery = dbManager.Query<Enemy>(query);
		return listQuery;
	}

	public List<Enemy> getCupidon3Stat() {
		string query = "SELECT * FROM creep WHERE name = 'Cupidon3'";
		List<Enemy> listQuery = dbManager.Query<Enemy>(query);
		return listQuery;
	}

	public List<Enemy> getCupidon4Stat() {
		string query = "SELECT * FROM creep WHERE name = 'Cupidon4'";
		List<Enemy> listQuery = dbManager.Query<Enemy>(query);
		return listQuery;
	}

	public List<Enemy> getMedusaZStat() {
		string query = "SELECT * FROM creep WHERE name = 'MedusaZ'";
		List<Enemy> listQuery = dbManager.Query<Enemy>(query);
		return listQuery;
	}

	public List<Enemy> getMedusaZ2Stat() {
		string query = "SELECT * FROM creep WHERE name = 'MedusaZ2'";
		List<Enemy> listQuery = dbManager.Query<Enemy>(query);
		return listQuery;
	}

	public List<Enemy> getHeavyZombieStat() {
		string query = "SELECT * FROM creep WHERE name = 'HeavyZombie'";
		List<Enemy> listQuery = dbManager.Query<Enemy>(query);
		return listQuery;
	}

	public List<Enemy> getEvilZStat() {
		string query = "SELECT * FROM creep WHERE name = 'EvilZ'";
		List<Enemy> listQuery = dbManager.Query<Enemy>(query);
		return listQuery;
	}

	public List<Enemy> getEvilZ2Stat() {
		string query = "SELECT * FROM creep WHERE name = 'EvilZ2'";
		List<Enemy> listQuery = dbManager.Query<Enemy>(query);
		return listQuery;
	}

	public List<Enemy> getTankerZombieStat() {
		string query = "SELECT * FROM creep WHERE name = 'TankerZombie'";
		List<Enemy> listQuery = dbManager.Query<Enemy>(query);
		return listQuery;
	}

	public List<Enemy> getDZombieStat() {
		string query = "SELECT * FROM creep WHERE name = 'DZombie'";
		List<Enemy> listQuery = dbManager.Query<Enemy>(query);
		return listQuery;
	}

	public List<Stage> getWaveStat(int level) {
		string query = "SELECT * FROM level WHERE level = ?";
		List<Stage> listQuery = dbManager.Query<Stage> (query, level);
		return listQuery;
	}

	public List<StageBoss> getBossSupport(int wave) {
		string query = "SELECT * FROM call_support WHERE wave = ?";
		List<StageBoss> listQuery = dbManager.Query<StageBoss> (query, wave);
		return listQuery;
	}

	public List<Temple> getTempleStat() {
		string query = "SELECT * FROM building";
		List<Temple> listQuery = dbManager.Query<Temple> (query);
		return listQuery;
	}

	public List<Weapon> getBowStat() {
		string query = "SELECT * FROM weapon WHERE weapon_name = 'bow'";
		List<Weapon> listQuery = dbManager.Query<Weapon> (query);
		return listQuery;
	}

	public List<Weapon> getRockStat() {
		string query = "SELECT * FROM weapon WHERE weapon_name = 'rock'";
		List<Weapon> listQuery = dbManager.Query<Weapon> (query);
		return listQuery;
	}

	public List<Weapon> getSpearStat() {
		string query = "SELECT * FROM weapon WHERE weapon_name = 'spear'";
		List<Weapon> listQuery = dbManager.Query<Weapon> (query);
		return listQuery;
	}

	public List<UpgradePoint> getPoint(int level) {
		string query = "SELECT * FROM level_gain_point WHERE level = ?";
		List<UpgradePoint> listQuery = dbManager.Query<UpgradePoint> (query, level);
		return listQuery;
	}

	public void SavePoint(int point) {
		string query = "INSERT INTO HighScore(Score) VALUES(?)";
		dbManager.Execute (query, point);
	}

	public List<HScore> getHighScore() {
		string query = "SELECT * FROM HIGHSCORE ORDER BY Score DESC LIMIT 3";
		List<HScore> listQuery = dbManager.Query<HScore> (query);
		return listQuery;
	}
}
