/*
 * Spawns boss support enemies from rows of StageBoss data. A CallSupportWaveN call loads group N
 * from DataManager and sets the first row's prefab, count and timings. The Spawn coroutine,
 * started once in Start and never stopped, works from those fields. For each row it spawns size
 * enemies spaced spawnWait apart, waits waveWait, then moves to the next row. After the last row
 * it sets size to 0, so the loop idles until another group is called; any call replaces the list
 * and restarts at row 0.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using SimpleSQL;

public class BossCallSupport : MonoBehaviour {
	GameObject enemy ;
	public int size;
	public int currentWave;
	public float spawnWait;
	public float waveWait;
	private int waveCount = 0;
	/// <summary>
	/// Counts enemies spawned in the current row; a row advances only when this equals a nonzero
	/// size.
	/// </summary>
	private int enemiesCount = 0;
	public int enemiesInStage;
	public SimpleSQLManager dbManager;
	List<StageBoss> bossSupport;
	private int bossSupportWave;
	DataManager data;
	GameControl control;

	void Awake(){
		data = GameObject.Find ("DataManager").GetComponent<DataManager> ();
		control = GameObject.Find ("GameControl").GetComponent<GameControl> ();
		bossSupport = new List<StageBoss> ();

	}
	// Use this for initialization
	void Start () {
		StartCoroutine (Spawn ());

	}
	public void CallSupportWave1(){
		// Loads group 1 and copies row 0's prefab, count and timings into the fields Spawn reads.
		// The other three methods do the same for groups 2 to 4.
		bossSupport = data.getBossSupport (1);
		currentWave = 0;
		enemy = Resources.Load ("Prefabs/Enemy/" + bossSupport [currentWave].creep_name) as GameObject;
		size = bossSupport [currentWave].size;
		spawnWait = bossSupport [currentWave].time_per_unit;
		waveWait = bossSupport [currentWave].time_per_wave;

	}
	public void CallSupportWave2(){
		bossSupport = data.getBossSupport (2);
		currentWave = 0;
		enemy = Resources.Load ("Prefabs/Enemy/" + bossSupport [currentWave].creep_name) as GameObject;
		size = bossSupport [currentWave].size;
		spawnWait = bossSupport [currentWave].time_per_unit;
		waveWait = bossSupport [currentWave].time_per_wave;

	}
	public void CallSupportWave3(){
		bossSupport = data.getBossSupport (3);
		currentWave = 0;
		enemy = Resources.Load ("Prefabs/Enemy/" + bossSupport [currentWave].creep_name) as GameObject;
		size = bossSupport [currentWave].size;
		spawnWait = bossSupport [currentWave].time_per_unit;
		waveWait = bossSupport [currentWave].time_per_wave;

	}
	public void CallSupportWave4(){
		bossSupport = data.getBossSupport (4);
		currentWave = 0;
		enemy = Resources.Load ("Prefabs/Enemy/" + bossSupport [currentWave].creep_name) as GameObject;
		size = bossSupport [currentWave].size;
		spawnWait = bossSupport [currentWave].time_per_unit;
		waveWait = bossSupport [currentWave].time_per_wave;
		Debug.Log ("enemy: " + enemy.name);
		Debug.Log ("size: " + size);
		Debug.Log ("spawn wait: " + spawnWait);
		Debug.Log ("wave wait: " + waveWait);
		Debug.Log (bossSupport.Count);

	}

	IEnumerator Spawn(){
		while (true) {
			// While size is 0 nothing spawns, and the loop only waits waveWait before checking
			// again.
			for(int i = 0; i < size; i ++){
				Quaternion spawnRotation = Quaternion.identity;
				Vector3 spawnPosition;
				// These flying creep types get a random height in [-1.5, 1]; all others spawn at
				// the spawner's own position.
				if (bossSupport [currentWave].creep_name == "Cupidon" || bossSupport [currentWave].creep_name == "Cupidon2"
					|| bossSupport [currentWave].creep_name == "Cupidon3" || bossSupport [currentWave].creep_name == "EvilZ"
					|| bossSupport [currentWave].creep_name == "Cupidon4" || bossSupport [currentWave].creep_name == "EvilZ2"
					|| bossSupport [currentWave].creep_name == "DZombie") {
					spawnPosition = new Vector3 (this.transform.position.x, UnityEngine.Random.Range (-1.5f, 1f), this.transform.position.z);

				}else{
					spawnPosition = this.transform.position;
				}
				Instantiate (enemy, spawnPosition, spawnRotation);
				enemiesCount ++;
				yield return new WaitForSeconds (spawnWait);
			}
			yield return new WaitForSeconds (waveWait);
			Debug.Log ("current wave: " + currentWave);
			// Example: two rows, with row 0 of size 3. Three spawns happen, then the wave wait,
			// then row 1 is loaded. After row 1, currentWave equals Count - 1, so size drops to 0
			// and currentWave resets.
			if (currentWave < bossSupport.Count - 1) {
				if (enemiesCount == size && size != 0) {	
					currentWave++;
					enemiesCount = 0;
					enemy = Resources.Load ("Prefabs/Enemy/" + bossSupport [currentWave].creep_name) as GameObject;
					size = bossSupport [currentWave].size;
					spawnWait = bossSupport [currentWave].time_per_unit;
					waveWait = bossSupport [currentWave].time_per_wave;
				}
			}else{
				size = 0;
				currentWave = 0;
				enemiesCount = 0;
			}
								
		}
	}


}
