/*
 * Spawns a level's enemy waves from the wave rows DataManager returns for this scene. Awake loads
 * the first wave's prefab, count and timings, and reports the sum of all wave sizes to
 * GameControl. The Spawn coroutine waits startWait, creates size enemies spaced by spawnWait,
 * waits waveWait, then moves to the next row. After the last row, size is set to zero, so the loop
 * only keeps waiting.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using SimpleSQL;

public class SpawnEnemy : MonoBehaviour {
	
	private GameObject enemy;
	public int size;
	public int currentWave;
	public float spawnWait;
	public float startWait;
	public float waveWait;
	
	private int waveCount;
	private int enemiesCount;
	public int enemiesInStage;
	
	public SimpleSQLManager dbManager;
	private List<Stage> stageStat;
	private GameControl control;
	private DataManager data;

	
	void Awake () {
		data = GameObject.Find("DataManager").GetComponent<DataManager>();
		control = GameObject.Find("GameControl").GetComponent<GameControl>();
		
		// The scene index minus one is the level index, so scene 3 asks for level 2's waves.
		int level = Application.loadedLevel - 1;
		UnityEngine.Debug.Log("Level: "+level);
		stageStat = data.getWaveStat(level);
		
		// Overrides any value set in the Inspector.
		startWait = 3f;
		
		currentWave = 0;
		
		enemy = Resources.Load("Prefabs/Enemy/" + stageStat[currentWave].creep_name) as GameObject;
		size = stageStat[currentWave].size;
		spawnWait = stageStat[currentWave].time_per_unit;
		waveWait = stageStat[currentWave].time_next_wave;

		//count total creeps in stage
		foreach(Stage s in stageStat)
		{
			enemiesInStage+=s.size;
		}
		control.SetEnemyInStage(enemiesInStage);
	}
	
	void Start (){
		StartCoroutine(Spawn());
	}
	
	void Update () {
	
	}
	
	IEnumerator Spawn ()
	{
		yield return new WaitForSeconds (startWait);
		while (true) {	
			
			for (int i=0; i<size; i++)
			{		
				Quaternion spawnRotation = Quaternion.identity;
				Vector3 spawnPosition;
				// These creeps start at a random height between -1.5 and 1.0 at the spawner's x
				// and z; all others spawn exactly at the spawner.
				if(stageStat[currentWave].creep_name == "Cupidon" || stageStat[currentWave].creep_name == "Cupidon2" || stageStat[currentWave].creep_name == "Cupidon3" ||
				   stageStat[currentWave].creep_name == "EvilZ" || stageStat[currentWave].creep_name == "Cupidon4" ||
				   stageStat[currentWave].creep_name == "EvilZ2" || stageStat[currentWave].creep_name == "DZombie")
				{spawnPosition = new Vector3 (transform.position.x, Random.Range(-1.5f, 1.0f), transform.position.z);}
				else
				{spawnPosition = transform.position;}

				Instantiate (enemy, spawnPosition, spawnRotation);
				enemiesCount++;

				yield return new WaitForSeconds (spawnWait);
			}
			
			yield return new WaitForSeconds (waveWait);

			// enemiesCount reaches size once the for loop above finishes, which advances the wave
			// and resets the counter.
			if(enemiesCount == size)
			{
				if(currentWave < stageStat.Count)
				{currentWave++;}
				
				enemiesCount = 0;
			}

			if(currentWave < stageStat.Count)
			{
				enemy = Resources.Load("Prefabs/Enemy/" + stageStat[currentWave].creep_name) as GameObject;
				size = stageStat[currentWave].size;
				spawnWait = stageStat[currentWave].time_per_unit;
				waveWait = stageStat[currentWave].time_next_wave;

			}
			else
			{size = 0;}

		}
	}
}
