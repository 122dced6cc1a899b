/*
 * Plays three tracks in sequence: intro on Start, fight after PlayFightMusic, ending after
 * PlayEndingMusic. Each call stops the track before it.
 */
using UnityEngine;

public class StageBossMusic : MonoBehaviour 
{
    AudioSource[] audios;
    AudioSource intro;
    AudioSource fight;
    AudioSource ending;
    BossController controller;

	// Use this for initialization
	void Start () 
    {
        // Needs at least three AudioSources, ordered intro, fight, ending.
        audios = gameObject.GetComponents<AudioSource>();
        intro = audios[0];
        fight = audios[1];
        ending = audios[2];
        controller = GameObject.Find("Boss").GetComponent<BossController>();
        intro.Play();
      
	}
	
	// Update is called once per frame
	void Update () 
    {
	    
	}

    public void PlayFightMusic()
    {
        intro.Stop();
        fight.Play();
    }

    public void PlayEndingMusic()
    {
        fight.Stop();
        ending.Play();
    }

}
